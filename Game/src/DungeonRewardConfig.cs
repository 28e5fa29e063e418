/*
 * Loads the DungeonRewardConfig table from the CSV path named in ConfigAttribute and serves its
 * rows by id through GetItem, or all at once through list and Count. All three read static fields
 * that this class never assigns, so those fields must be filled before any of them is first
 * called.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/DungeonRewardConfig.csv")]
public static class DungeonRewardConfig
{
    static Dictionary<int, DungeonRewardConfigItem> _itemDict;
    static List<DungeonRewardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DungeonRewardConfigItem> list
    {
        get { return _itemList; }
    }

    public static DungeonRewardConfigItem GetItem(int id)
    {
        DungeonRewardConfigItem ret;
        // On a miss, GetItem logs an error and returns null rather than throwing. For example,
        // GetItem(7) with no key 7 logs "find error DungeonRewardConfig7", so callers must check
        // for null.
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error DungeonRewardConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class DungeonRewardConfigItem
{
    public int id { get; private set; }
    public int cost { get; private set; }
    public string rarity { get; private set; }
    public int amount { get; private set; }
    public int canrepeat { get; private set; }
    public int rewardtype { get; private set; }
}
