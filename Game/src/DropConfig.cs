/*
 * Lookup table for DropConfigItem rows bound to Config/DropConfig.csv. GetItem returns the row
 * with the given id, or null after logging an error.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/DropConfig.csv")]
public static class DropConfig
{
    private static Dictionary<int, DropConfigItem> _itemDict;
    private static List<DropConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<DropConfigItem> list { get { return _itemList; } }

    public static DropConfigItem GetItem(int id)
    {
        DropConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error DropConfig{0}", id);
            return null;
        }
        return val;
    }
}

/// <summary>
/// Rows carry level and isBoss as ints alongside gold, exp and a float tiem. GetItem keys only on
/// id, so finding a row by level or isBoss means scanning list.
/// </summary>
public class DropConfigItem
{
    public int id { get; private set; }
    public int level { get; private set; }
    public int isBoss { get; private set; }
    public int gold { get; private set; }
    public int exp { get; private set; }
    public float tiem { get; private set; }
}
