/*
 * Returns LevelUpConfig rows from the tagged CSV by id, or all of them through list. A missing id
 * gives null with a logged error.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[ConfigAttribute(path = "Config/LevelUpConfig.csv")]
public static class LevelUpConfig
{
    static Dictionary<int, LevelUpConfigItem> _itemDict;
    static List<LevelUpConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<LevelUpConfigItem> list
    {
        get { return _itemList; }
    }

    /// <summary>
    /// Callers must treat a null result as "no such row". No default item is returned.
    /// </summary>
    public static LevelUpConfigItem GetItem(int id)
    {
        LevelUpConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error LevelUpConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class LevelUpConfigItem
{
    public int id { get; private set; }
    public int innerExpneed { get; private set; }
}
