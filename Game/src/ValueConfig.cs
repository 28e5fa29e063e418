/*
 * Holds rows of Config/ValueConfig.csv indexed by id, with a list for enumeration; GetItem falls
 * back to null and an error log when an id is missing.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/ValueConfig.csv")]
public static class ValueConfig
{
    static Dictionary<int, ValueConfigItem> _itemDict;
    static List<ValueConfigItem> _itemList;
    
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
    public static List<ValueConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// Lookup by id is a dictionary hit, so it costs the same however many rows the table holds.
    /// </summary>
    public static ValueConfigItem GetItem(int id)
    {
        ValueConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error ValueConfig{0}", id);
            return null;
        }
        return res;
    }
}

public class ValueConfigItem
{
    public int id { get; private set; }
    public int value { get; private set; }
    public float[] value2 { get; private set; }
    public int[] value3 { get; private set; }
    public string text { get; private set; }
}
