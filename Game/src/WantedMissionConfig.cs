/*
 * Static table of wanted-mission rows loaded from the CSV named in its ConfigAttribute; rows can
 * be fetched by id or walked as a list, both backed by fields that must be set before use.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/WantedMissionConfig.csv")]
public static class WantedMissionConfig
{
    static Dictionary<int, WantedMissionConfigItem> _itemDict;
    static List<WantedMissionConfigItem> _itemList;
    
    /// <summary>
    /// 元素个数
    /// </summary>
    public static int Count
    {
        get { return _itemList.Count; }
    }
    
    /// <summary>
    ///  获取元素表
    /// </summary>
    public static List<WantedMissionConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// Missing ids return null after logging "find error WantedMissionConfig" followed by the id,
    /// e.g. "find error WantedMissionConfig7" for id 7.
    /// </summary>
    public static WantedMissionConfigItem GetItem(int id)
    {
        WantedMissionConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error WantedMissionConfig{0}", id);
            return null;
        }
        return res;
    }
}

public class WantedMissionConfigItem
{
    public int id { get; private set; }
    public string ytpe { get; private set; }
    public int condition { get; private set; }
    public int count { get; private set; }
}
