/*
 * Serves PvpmonthConfig rows from the tagged CSV by id through GetItem, or as one list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/PvpmonthConfig.csv")]
public static class PvpmonthConfig
{
    static Dictionary<int, PvpmonthConfigItem> _itemDict;
    static List<PvpmonthConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<PvpmonthConfigItem> list
    {
        get { return _itemList; }
    }

    public static PvpmonthConfigItem GetItem(int id)
    {
        PvpmonthConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error PvpmonthConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class PvpmonthConfigItem
{
    public int id { get; private set; }
    public int[] rank { get; private set; }
    /// <summary>
    /// Both rank and reward are arrays here, so code shared with PvpdailyConfigItem cannot read
    /// reward the same way.
    /// </summary>
    public int[] reward { get; private set; }
}
