/*
 * Holds the ElementConfig rows tagged with their CSV path and looks them up by id. GetItem reads
 * the dictionary, while Count and list read the list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/ElementConfig.csv")]
public static class ElementConfig
{
    static Dictionary<int, ElementConfigItem> _itemDict;
    static List<ElementConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    /// <summary>
    /// Returns the stored List itself, not a copy. Adding or removing rows through it changes Count
    /// but not what GetItem finds, because GetItem reads _itemDict.
    /// </summary>
    public static List<ElementConfigItem> list
    {
        get { return _itemList; }
    }

    public static ElementConfigItem GetItem(int id)
    {
        ElementConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error ElementConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class ElementConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string picture { get; private set; }
}
