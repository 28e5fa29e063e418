/*
 * Serves MonsterRaceConfig rows from the tagged CSV, each with only an id and a name, by id or as
 * a list.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/MonsterRaceConfig.csv")]
public static class MonsterRaceConfig
{
    static Dictionary<int, MonsterRaceConfigItem> _itemDict;
    static List<MonsterRaceConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MonsterRaceConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// A missing id logs an error and returns null. An existing id returns the same shared instance
    /// on every call.
    /// </summary>
    public static MonsterRaceConfigItem GetItem(int id)
    {
        MonsterRaceConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MonsterRaceConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MonsterRaceConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
}
