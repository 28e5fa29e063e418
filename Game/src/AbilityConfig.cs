/*
 * Lookup table for AbilityConfigItem rows bound to Config/AbilityConfig.csv. Rows are kept in an
 * id-keyed dictionary for GetItem and in a list for list and Count.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/AbilityConfig.csv")]
public static class AbilityConfig
{
    private static Dictionary<int, AbilityConfigItem> _itemDict;
    private static List<AbilityConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<AbilityConfigItem> list { get { return _itemList; } }

    public static AbilityConfigItem GetItem(int id)
    {
        AbilityConfigItem val;
        // An unknown id is logged as an error and returns null rather than throwing, so callers
        // must check the result.
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error AbilityConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class AbilityConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public int cold { get; private set; }
    public string picture { get; private set; }
}
