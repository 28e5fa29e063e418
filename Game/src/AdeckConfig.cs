/*
 * Lookup table for AdeckConfigItem rows bound to Config/AdeckConfig.csv. GetItem searches an
 * id-keyed dictionary, while list and Count expose the row list directly.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/AdeckConfig.csv")]
public static class AdeckConfig
{
    private static Dictionary<int, AdeckConfigItem> _itemDict;
    private static List<AdeckConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<AdeckConfigItem> list { get { return _itemList; } }

    public static AdeckConfigItem GetItem(int id)
    {
        AdeckConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error AdeckConfig{0}", id);
            return null;
        }
        return val;
    }
}

/// <summary>
/// Each property has a private setter, so code outside the class can read a row but not change it.
/// </summary>
public class AdeckConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int cardId { get; private set; }
    public int monsterLevel { get; private set; }
    public int isBoss { get; private set; }
}
