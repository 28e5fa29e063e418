/*
 * Lookup over token rows from Config/TokenConfig.csv: a dictionary keyed by id for GetItem and a
 * list for ordered access. Both fields start null, and Count, list and GetItem dereference them,
 * so they must be filled before first use.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/TokenConfig.csv")]
public static class TokenConfig
{
    static Dictionary<int, TokenConfigItem> _itemDict;
    static List<TokenConfigItem> _itemList;
    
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
    public static List<TokenConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// An unknown id logs an error and returns null rather than throwing, so callers must check the
    /// result.
    /// </summary>
    public static TokenConfigItem GetItem(int id)
    {
        TokenConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error TokenConfig{0}", id);
            return null;
        }
        return res;
    }
}

public class TokenConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public int enjoyHP { get; private set; }
    public int enjoyDamge { get; private set; }
    public float[] Var { get; private set; }
    public string[] VarType { get; private set; }
    public string race { get; private set; }
    public int isFeature { get; private set; }
    public int hideNumber { get; private set; }
    public string picture { get; private set; }
}
