/*
 * Serves EventCardConfig rows from the tagged CSV, keyed by id in one collection and kept in order
 * in another. Lookups go through GetItem and full scans go through list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/EventCardConfig.csv")]
public static class EventCardConfig
{
    static Dictionary<int, EventCardConfigItem> _itemDict;
    static List<EventCardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<EventCardConfigItem> list
    {
        get { return _itemList; }
    }

    public static EventCardConfigItem GetItem(int id)
    {
        EventCardConfigItem ret;
        // An unknown id logs "find error EventCardConfig" followed by the id and gives null, so
        // callers must not dereference the result unchecked.
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error EventCardConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class EventCardConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// aCard and aCardstage come back as the same array objects each time. The private setter
    /// blocks reassignment but not changes to their elements.
    /// </summary>
    public int[] aCard { get; private set; }
    public int[] aCardstage { get; private set; }
    public int dropCard { get; private set; }
    public string desc { get; private set; }
}
