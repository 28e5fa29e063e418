/*
 * Provides the HeroIncConfig rows from the tagged CSV by id through GetItem, or all together
 * through list. A missing id logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/HeroIncConfig.csv")]
public static class HeroIncConfig
{
    static Dictionary<int, HeroIncConfigItem> _itemDict;
    static List<HeroIncConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<HeroIncConfigItem> list
    {
        get { return _itemList; }
    }

    public static HeroIncConfigItem GetItem(int id)
    {
        HeroIncConfigItem ret;
        // Unlike indexing the dictionary, which would throw KeyNotFoundException, TryGetValue lets
        // a bad id fall through to the logged-null branch.
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error HeroIncConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class HeroIncConfigItem
{
    public int id { get; private set; }
    public int dmgItemneed { get; private set; }
    /// <summary>
    /// dmgInc, hpInc, tiantiDmg and tiantiHp are floats, while the need and type columns are ints.
    /// Mixing them in arithmetic promotes the result to float.
    /// </summary>
    public float dmgInc { get; private set; }
    public int needtype1 { get; private set; }
    public int hpItemneed { get; private set; }
    public float hpInc { get; private set; }
    public int needtype2 { get; private set; }
    public float tiantiDmg { get; private set; }
    public float tiantiHp { get; private set; }
}
