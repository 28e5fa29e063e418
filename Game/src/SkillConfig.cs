/*
 * Provides SkillConfig rows from the tagged CSV by id through GetItem, or as the shared list. A
 * failed lookup logs an error and returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/SkillConfig.csv")]
public static class SkillConfig
{
    static Dictionary<int, SkillConfigItem> _itemDict;
    static List<SkillConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<SkillConfigItem> list
    {
        get { return _itemList; }
    }

    public static SkillConfigItem GetItem(int id)
    {
        SkillConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error SkillConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class SkillConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int cost { get; private set; }
    public int cold { get; private set; }
    public int time { get; private set; }
    public string desc { get; private set; }
    /// <summary>
    /// var is an int array and varType a string array. Nothing here checks that they have the same
    /// length, so compare lengths before pairing their elements by index.
    /// </summary>
    public int[] var { get; private set; }
    public string[] varType { get; private set; }
    public int priority { get; private set; }
    public string picture { get; private set; }
}
