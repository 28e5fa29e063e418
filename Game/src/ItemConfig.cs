/*
 * Holds the ItemConfig table from the tagged CSV and returns rows by id or as the shared list. A
 * failed lookup is logged and answered with null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/ItemConfig.csv")]
public static class ItemConfig
{
    static Dictionary<int, ItemConfigItem> _itemDict;
    static List<ItemConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<ItemConfigItem> list
    {
        get { return _itemList; }
    }

    public static ItemConfigItem GetItem(int id)
    {
        ItemConfigItem ret;
        // For example, GetItem(0) with no row 0 logs "find error ItemConfig0" and returns null.
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error ItemConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class ItemConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// heroid and type are plain ints. No check here ties them to rows in any other table.
    /// </summary>
    public int heroid { get; private set; }
    public int type { get; private set; }
    public string desc { get; private set; }
    public int xuezuan { get; private set; }
    public string picture { get; private set; }
}
