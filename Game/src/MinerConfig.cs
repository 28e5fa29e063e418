/*
 * Returns MinerConfig rows loaded from the tagged CSV, by id through GetItem or in full through
 * list and Count.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[ConfigAttribute(path = "Config/MinerConfig.csv")]
public static class MinerConfig
{
    static Dictionary<int, MinerConfigItem> _itemDict;
    static List<MinerConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MinerConfigItem> list
    {
        get { return _itemList; }
    }

    public static MinerConfigItem GetItem(int id)
    {
        MinerConfigItem ret;
        // A miss logs "find error MinerConfig" plus the id and returns null. cost, timeneed and
        // packid are only reachable on a non-null row.
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MinerConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MinerConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int cost { get; private set; }
    public int timeneed { get; private set; }
    public string desc { get; private set; }
    public int packid { get; private set; }
}
