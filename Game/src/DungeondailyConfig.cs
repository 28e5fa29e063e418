/*
 * Lookup table for DungeondailyConfigItem rows bound to Config/DungeondailyConfig.csv. GetItem
 * finds a row by id, logging and returning null when it is absent.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DungeondailyConfig.csv")]
public static class DungeondailyConfig
{
    private static Dictionary<int, DungeondailyConfigItem> _itemDict;
    private static List<DungeondailyConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DungeondailyConfigItem> list { get { return _itemList; } }

    public static DungeondailyConfigItem GetItem(int id)
    {
        DungeondailyConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DungeondailyConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class DungeondailyConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// rank is an int array while reward is a single int, unlike DungeonmonthConfigItem, where both
    /// are arrays.
    /// </summary>
    public int[] rank { get; private set; }
    public int reward { get; private set; }
}
