/*
 * Lookup table for DeckConfigItem rows bound to Config/DeckConfig.csv. GetItem finds a row by id,
 * logging and returning null on a miss.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DeckConfig.csv")]
public static class DeckConfig
{
    private static Dictionary<int, DeckConfigItem> _itemDict;
    private static List<DeckConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DeckConfigItem> list { get { return _itemList; } }

    public static DeckConfigItem GetItem(int id)
    {
        DeckConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DeckConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class DeckConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// cardId and amount are two independent arrays in one row; this class does not check their
    /// lengths against each other.
    /// </summary>
    public int[] cardId { get; private set; }
    public int[] amount { get; private set; }
    public int haveOnstart { get; private set; }
    public int haveOnstartamount { get; private set; }
}
