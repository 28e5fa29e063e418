/*
 * Lookup table for BuildingConfigItem rows bound to Config/BuildingConfig.csv. GetItem reads an
 * id-keyed dictionary, and list and Count expose the row list.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/BuildingConfig.csv")]
public static class BuildingConfig
{
    private static Dictionary<int, BuildingConfigItem> _itemDict;
    private static List<BuildingConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<BuildingConfigItem> list { get { return _itemList; } }

    public static BuildingConfigItem GetItem(int id)
    {
        BuildingConfigItem val;
        // Unknown ids are logged and return null; nothing here throws for a missing building id.
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error BuildingConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class BuildingConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int unlockLevel { get; private set; }
    public int hero1 { get; private set; }
    public int hero2 { get; private set; }
    public int opencost { get; private set; }
    public int xuezuanOpen { get; private set; }
    public int xuezuanLiji { get; private set; }
    public int herocost { get; private set; }
    public int heroXuezuan { get; private set; }
    /// <summary>
    /// Several columns are arrays of int, float or string, so one row carries lists of values.
    /// upEffect and upEffect2 differ in shape, as do var and var2.
    /// </summary>
    public int[] buffCost { get; private set; }
    public string upEffect { get; private set; }
    public float[] var { get; private set; }
    public string[] upEffect2 { get; private set; }
    public int[] var2 { get; private set; }
    public int[] goldGain { get; private set; }
    public int[] goldWarehouse { get; private set; }
    public string anim { get; private set; }
    public string lockpicture { get; private set; }
}
