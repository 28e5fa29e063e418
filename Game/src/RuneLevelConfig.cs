/*
 * Serves RuneLevelConfig rows from the tagged CSV by id through GetItem, or in full through list.
 * Each row has a runeRarity string, composeExp, maxLevel and nineteen numbered cost columns.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/RuneLevelConfig.csv")]
public static class RuneLevelConfig
{
    static Dictionary<int, RuneLevelConfigItem> _itemDict;
    static List<RuneLevelConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<RuneLevelConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// On a miss, the result is null with an error logged.
    /// </summary>
    public static RuneLevelConfigItem GetItem(int id)
    {
        RuneLevelConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error RuneLevelConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class RuneLevelConfigItem
{
    public int id { get; private set; }
    public string runeRarity { get; private set; }
    public int composeExp { get; private set; }
    public int maxLevel { get; private set; }
    /// <summary>
    /// cost1 through cost19 are nineteen separate properties, with no indexer to choose one by
    /// number. For a computed n, code must switch over them, and any n below 1 or above 19 has no
    /// property. maxLevel is a separate column, and nothing here ties it to how many of these costs
    /// are used.
    /// </summary>
    public int cost1 { get; private set; }
    public int cost2 { get; private set; }
    public int cost3 { get; private set; }
    public int cost4 { get; private set; }
    public int cost5 { get; private set; }
    public int cost6 { get; private set; }
    public int cost7 { get; private set; }
    public int cost8 { get; private set; }
    public int cost9 { get; private set; }
    public int cost10 { get; private set; }
    public int cost11 { get; private set; }
    public int cost12 { get; private set; }
    public int cost13 { get; private set; }
    public int cost14 { get; private set; }
    public int cost15 { get; private set; }
    public int cost16 { get; private set; }
    public int cost17 { get; private set; }
    public int cost18 { get; private set; }
    public int cost19 { get; private set; }
}
