/*
 * Serves HerogrowConfig rows from the tagged CSV by id through GetItem, or in order through list
 * and Count.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/HerogrowConfig.csv")]
public static class HerogrowConfig
{
    static Dictionary<int, HerogrowConfigItem> _itemDict;
    static List<HerogrowConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<HerogrowConfigItem> list
    {
        get { return _itemList; }
    }

    public static HerogrowConfigItem GetItem(int id)
    {
        HerogrowConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error HerogrowConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class HerogrowConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// choupai and mp are separate int arrays returned by reference, and their lengths are not tied
    /// to each other here.
    /// </summary>
    public int[] choupai { get; private set; }
    public int[] mp { get; private set; }
}
