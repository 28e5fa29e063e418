/*
 * Lookup table for DungeonmonthConfigItem rows bound to Config/DungeonmonthConfig.csv. GetItem
 * finds a row by id, logging and returning null when it is absent.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DungeonmonthConfig.csv")]
public static class DungeonmonthConfig
{
    private static Dictionary<int, DungeonmonthConfigItem> _itemDict;
    private static List<DungeonmonthConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DungeonmonthConfigItem> list { get { return _itemList; } }

    public static DungeonmonthConfigItem GetItem(int id)
    {
        DungeonmonthConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DungeonmonthConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class DungeonmonthConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// rank and reward are both int arrays; the class does not relate their lengths.
    /// </summary>
    public int[] rank { get; private set; }
    public int[] reward { get; private set; }
}
