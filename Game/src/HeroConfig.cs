/*
 * Exposes the HeroConfig rows from the tagged CSV: GetItem finds one hero row by id, and list and
 * Count cover the whole table. Each row's properties have private setters, so callers only read
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/HeroConfig.csv")]
public static class HeroConfig
{
    /// <summary>
    /// Stays null until filled from outside this class. A GetItem call made before then throws
    /// NullReferenceException at TryGetValue instead of logging.
    /// </summary>
    static Dictionary<int, HeroConfigItem> _itemDict;
    static List<HeroConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<HeroConfigItem> list
    {
        get { return _itemList; }
    }

    public static HeroConfigItem GetItem(int id)
    {
        HeroConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error HeroConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class HeroConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int dmgneed { get; private set; }
    public int hpneed { get; private set; }
    public string desc { get; private set; }
    /// <summary>
    /// growthPath is handed out by reference, so changing its elements alters the row every other
    /// caller sees.
    /// </summary>
    public int[] growthPath { get; private set; }
    public string abillty { get; private set; }
    /// <summary>
    /// Each string such as abillty, skill1 or skill2 sits beside an int column with an ID suffix.
    /// They are separate values, and nothing here checks that they agree.
    /// </summary>
    public int abilltyID { get; private set; }
    public string skill1 { get; private set; }
    public int skill1ID { get; private set; }
    public string skill2 { get; private set; }
    public int skill2ID { get; private set; }
    public string anim { get; private set; }
    public int startcard { get; private set; }
    public string smallpicture { get; private set; }
    public string smallpicturelock { get; private set; }
}
