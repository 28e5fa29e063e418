/*
 * Lookup table for CoinConfigItem rows bound to Config/CoinConfig.csv. GetItem searches an
 * id-keyed dictionary, and list and Count expose the stored list.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/CoinConfig.csv")]
public static class CoinConfig
{
    private static Dictionary<int, CoinConfigItem> _itemDict;
    private static List<CoinConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<CoinConfigItem> list { get { return _itemList; } }

    public static CoinConfigItem GetItem(int id)
    {
        CoinConfigItem val;
        // Unknown ids are logged and give null, so callers check the result before reading name or
        // desc.
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error CoinConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class CoinConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
}
