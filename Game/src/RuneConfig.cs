/*
 * Keeps RuneConfig rows from the tagged CSV, reachable by id through GetItem or in order through
 * list. Each row holds its descriptive strings, three float-array value columns, and one int
 * column per hero number from 101 to 115. A missing id logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/RuneConfig.csv")]
public static class RuneConfig
{
    static Dictionary<int, RuneConfigItem> _itemDict;
    static List<RuneConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<RuneConfigItem> list
    {
        get { return _itemList; }
    }

    public static RuneConfigItem GetItem(int id)
    {
        RuneConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error RuneConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class RuneConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int color { get; private set; }
    public string rarity { get; private set; }
    public int precious { get; private set; }
    public string desc { get; private set; }
    /// <summary>
    /// value0, value1 and value2 are float arrays returned by reference. Nothing here requires
    /// their lengths to match.
    /// </summary>
    public float[] value0 { get; private set; }
    public float[] value1 { get; private set; }
    public float[] value2 { get; private set; }
    public int cold { get; private set; }
    /// <summary>
    /// hero101 through hero115 are fifteen separate properties. No member picks one by a computed
    /// number, so code holding a hero number such as 107 must switch over them or use reflection.
    /// </summary>
    public int hero101 { get; private set; }
    public int hero102 { get; private set; }
    public int hero103 { get; private set; }
    public int hero104 { get; private set; }
    public int hero105 { get; private set; }
    public int hero106 { get; private set; }
    public int hero107 { get; private set; }
    public int hero108 { get; private set; }
    public int hero109 { get; private set; }
    public int hero110 { get; private set; }
    public int hero111 { get; private set; }
    public int hero112 { get; private set; }
    public int hero113 { get; private set; }
    public int hero114 { get; private set; }
    public int hero115 { get; private set; }
    public string picture { get; private set; }
    /// <summary>
    /// exp is a plain int column, unrelated by any code here to the other properties.
    /// </summary>
    public int exp { get; private set; }
    public string skillpicture { get; private set; }
}
