/*
 * Static lookup table for ACardConfigItem rows, tied by its Config attribute to
 * Config/ACardConfig.csv. Rows are held twice: in a dictionary keyed by id for GetItem, and in a
 * list for ordered access through list and Count.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/ACardConfig.csv")]
public static class ACardConfig
{
    private static Dictionary<int, ACardConfigItem> _itemDict;
    private static List<ACardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    /// <summary>
    /// Returns the stored list itself, not a copy, so any change a caller makes to it is seen by
    /// every later reader.
    /// </summary>
    public static List<ACardConfigItem> list { get { return _itemList; } }

    public static ACardConfigItem GetItem(int id)
    {
        ACardConfigItem val;
        // A missing id logs an error and yields null rather than throwing, so callers need a null
        // check before reading fields.
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error ACardConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class ACardConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public int cost { get; private set; }
    public int costInce { get; private set; }
    public int onlyone { get; private set; }
    public int maxHPdec { get; private set; }
    public string hint { get; private set; }
    public string anim { get; private set; }
    public int[] options { get; private set; }
    public int typewindows { get; private set; }
    public int usetimes { get; private set; }
    public string bigpicture { get; private set; }
}
