/*
 * Lookup table for CardRaceConfigItem rows bound to Config/CardRaceConfig.csv. GetItem finds a row
 * by id, logging and returning null when none matches.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/CardRaceConfig.csv")]
public static class CardRaceConfig
{
    private static Dictionary<int, CardRaceConfigItem> _itemDict;
    private static List<CardRaceConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<CardRaceConfigItem> list { get { return _itemList; } }

    public static CardRaceConfigItem GetItem(int id)
    {
        CardRaceConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error CardRaceConfig{0}", id);
            return null;
        }
        return val;
    }
}

/// <summary>
/// A row holds only an id and a name, both read-only outside the class.
/// </summary>
public class CardRaceConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
}
