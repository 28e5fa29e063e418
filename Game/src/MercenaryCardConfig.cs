/*
 * Exposes MercenaryCardConfig rows read from the tagged CSV, keyed by id through GetItem and in
 * full through list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/MercenaryCardConfig.csv")]
public static class MercenaryCardConfig
{
    static Dictionary<int, MercenaryCardConfigItem> _itemDict;
    static List<MercenaryCardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MercenaryCardConfigItem> list
    {
        get { return _itemList; }
    }

    public static MercenaryCardConfigItem GetItem(int id)
    {
        MercenaryCardConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MercenaryCardConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MercenaryCardConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// randomcard is the only data column besides id. The array is returned by reference, so its
    /// contents can be changed by any caller.
    /// </summary>
    public int[] randomcard { get; private set; }
}
