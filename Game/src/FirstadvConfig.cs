/*
 * Keeps the FirstadvConfig table read from its tagged CSV and returns rows by id or as a whole
 * list. Both paths fail with NullReferenceException if used before the backing fields are filled.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/FirstadvConfig.csv")]
public static class FirstadvConfig
{
    static Dictionary<int, FirstadvConfigItem> _itemDict;
    static List<FirstadvConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<FirstadvConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// Any id that is not a dictionary key yields null plus a logged error, never an exception.
    /// </summary>
    public static FirstadvConfigItem GetItem(int id)
    {
        FirstadvConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error FirstadvConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class FirstadvConfigItem
{
    public int id { get; private set; }
    public int acardid { get; private set; }
    public int para1 { get; private set; }
    /// <summary>
    /// para2, para3 and para6 are arrays while para1, para4 and para5 are single ints, so code
    /// reading the para columns must treat each one by its own type.
    /// </summary>
    public int[] para2 { get; private set; }
    public int[] para3 { get; private set; }
    public int para4 { get; private set; }
    public int para5 { get; private set; }
    public int[] para6 { get; private set; }
}
