/*
 * Lookup table for CardTypeConfigItem rows bound to Config/CardTypeConfig.csv. Rows are kept in an
 * id-keyed dictionary for GetItem and in a list for list and Count.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/CardTypeConfig.csv")]
public static class CardTypeConfig
{
    private static Dictionary<int, CardTypeConfigItem> _itemDict;
    private static List<CardTypeConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<CardTypeConfigItem> list { get { return _itemList; } }

    public static CardTypeConfigItem GetItem(int id)
    {
        CardTypeConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error CardTypeConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class CardTypeConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// index is a string column, separate from the integer id that GetItem looks up.
    /// </summary>
    public string index { get; private set; }
    public string name { get; private set; }
    public string picture { get; private set; }
}
