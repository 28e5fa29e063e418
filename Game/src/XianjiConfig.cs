/*
 * Static access to the rows of Config/XianjiConfig.csv, by id through GetItem or all at once
 * through list and Count. The item class has only private setters, so outside code can read row
 * values but not change them.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/XianjiConfig.csv")]
public static class XianjiConfig
{
    static Dictionary<int, XianjiConfigItem> _itemDict;
    static List<XianjiConfigItem> _itemList;
    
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
    public static List<XianjiConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// TryGetValue avoids a KeyNotFoundException; on a miss the id is logged through LogErrorFormat
    /// and null comes back.
    /// </summary>
    public static XianjiConfigItem GetItem(int id)
    {
        XianjiConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error XianjiConfig{0}", id);
            return null;
        }
        return res;
    }
}

public class XianjiConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string effect { get; private set; }
    public int moreGet { get; private set; }
    public int type { get; private set; }
    public int evt { get; private set; }
    public int building { get; private set; }
    public int buildingLv { get; private set; }
    public string tips { get; private set; }
    public string picture { get; private set; }
}
