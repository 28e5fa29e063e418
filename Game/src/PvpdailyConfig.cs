/*
 * Returns PvpdailyConfig rows from the tagged CSV by id, or in full through list and Count.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/PvpdailyConfig.csv")]
public static class PvpdailyConfig
{
    static Dictionary<int, PvpdailyConfigItem> _itemDict;
    static List<PvpdailyConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<PvpdailyConfigItem> list
    {
        get { return _itemList; }
    }

    public static PvpdailyConfigItem GetItem(int id)
    {
        PvpdailyConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error PvpdailyConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class PvpdailyConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// rank is an int array while reward is a single int. This differs from PvpmonthConfigItem,
    /// where reward is also an array.
    /// </summary>
    public int[] rank { get; private set; }
    public int reward { get; private set; }
}
