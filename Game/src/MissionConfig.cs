/*
 * Keeps the MissionConfig table from the tagged CSV for lookup by id and for full scans. GetItem
 * reports unknown ids by logging and returning null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/MissionConfig.csv")]
public static class MissionConfig
{
    static Dictionary<int, MissionConfigItem> _itemDict;
    static List<MissionConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MissionConfigItem> list
    {
        get { return _itemList; }
    }

    public static MissionConfigItem GetItem(int id)
    {
        MissionConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MissionConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MissionConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// number and numberWeight are separate arrays. Nothing here checks that their lengths match,
    /// so index them together only after comparing lengths.
    /// </summary>
    public int[] number { get; private set; }
    public int[] numberWeight { get; private set; }
    public int[] gold { get; private set; }
    public int weight { get; private set; }
    /// <summary>
    /// isboss is stored as an int, not a bool, so tests must compare it with a value.
    /// </summary>
    public int isboss { get; private set; }
    public string desc { get; private set; }
}
