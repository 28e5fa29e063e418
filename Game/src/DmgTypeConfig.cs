/*
 * Lookup table for DmgTypeConfigItem rows bound to Config/DmgTypeConfig.csv. GetItem searches an
 * id-keyed dictionary, and list and Count expose the row list by reference.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DmgTypeConfig.csv")]
public static class DmgTypeConfig
{
    private static Dictionary<int, DmgTypeConfigItem> _itemDict;
    private static List<DmgTypeConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DmgTypeConfigItem> list { get { return _itemList; } }

    public static DmgTypeConfigItem GetItem(int id)
    {
        DmgTypeConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DmgTypeConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class DmgTypeConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// anim is a string array, so one row can name several animations.
    /// </summary>
    public string[] anim { get; private set; }
}
