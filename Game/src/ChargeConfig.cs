/*
 * Lookup table for ChargeConfigItem rows bound to Config/ChargeConfig.csv. GetItem finds a row by
 * id, and returns null after logging an error when it is absent.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/ChargeConfig.csv")]
public static class ChargeConfig
{
    private static Dictionary<int, ChargeConfigItem> _itemDict;
    private static List<ChargeConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<ChargeConfigItem> list { get { return _itemList; } }

    public static ChargeConfigItem GetItem(int id)
    {
        ChargeConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error ChargeConfig{0}", id);
            return null;
        }
        return val;
    }
}

/// <summary>
/// Each row pairs integer amounts with picture and iosid strings; setters are private, so rows are
/// read-only outside the class.
/// </summary>
public class ChargeConfigItem
{
    public int id { get; private set; }
    public int xuezuan { get; private set; }
    public int price { get; private set; }
    public string picture { get; private set; }
    public string iosid { get; private set; }
}
