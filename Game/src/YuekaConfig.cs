/*
 * Lookup table for rows of Config/YuekaConfig.csv: GetItem finds a row by id, while list and Count
 * expose every row. All three read static fields that start null, so the table must be loaded
 * first.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/YuekaConfig.csv")]
public static class YuekaConfig
{
    static Dictionary<int, YuekaConfigItem> _itemDict;
    static List<YuekaConfigItem> _itemList;
    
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
    public static List<YuekaConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// A missing id is not fatal: it logs an error and yields null, which the caller has to handle.
    /// </summary>
    public static YuekaConfigItem GetItem(int id)
    {
        YuekaConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error YuekaConfig{0}", id);
            return null;
        }
        return res;
    }
}

public class YuekaConfigItem
{
    public int id { get; private set; }
    public int price { get; private set; }
    public int dailyget { get; private set; }
    public int unlockhero { get; private set; }
    public int getxuezuan { get; private set; }
    public string name { get; private set; }
    public string iosid { get; private set; }
}
