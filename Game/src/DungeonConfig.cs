/*
 * Lookup table for DungeonConfigItem rows bound to Config/DungeonConfig.csv. GetItem finds a row
 * by id, logging and returning null on a miss.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DungeonConfig.csv")]
public static class DungeonConfig
{
    private static Dictionary<int, DungeonConfigItem> _itemDict;
    private static List<DungeonConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DungeonConfigItem> list { get { return _itemList; } }

    public static DungeonConfigItem GetItem(int id)
    {
        DungeonConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DungeonConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class DungeonConfigItem
{
    public int id { get; private set; }
    public int level { get; private set; }
    /// <summary>
    /// health and damage are floats while the other columns are ints. GetItem keys only on id, so a
    /// lookup by level has to scan list.
    /// </summary>
    public float health { get; private set; }
    public float damage { get; private set; }
    public int point { get; private set; }
    public int exp { get; private set; }
    public int repeat { get; private set; }
}
