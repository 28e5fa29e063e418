/*
 * Holds PvprewardConfig rows from the tagged CSV for lookup by id or a full scan. An unknown id
 * logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/PvprewardConfig.csv")]
public static class PvprewardConfig
{
    static Dictionary<int, PvprewardConfigItem> _itemDict;
    static List<PvprewardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<PvprewardConfigItem> list
    {
        get { return _itemList; }
    }

    public static PvprewardConfigItem GetItem(int id)
    {
        PvprewardConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error PvprewardConfig{0}", id);
            return null;
        }
        return ret;
    }

}

/// <summary>
/// Declares the same properties as DungeonRewardConfigItem but is a separate type, so an instance
/// of one cannot be passed where the other is expected.
/// </summary>
public class PvprewardConfigItem
{
    public int id { get; private set; }
    public int cost { get; private set; }
    public string rarity { get; private set; }
    public int amount { get; private set; }
    public int canrepeat { get; private set; }
    public int rewardtype { get; private set; }
}
