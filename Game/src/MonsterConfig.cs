/*
 * Holds the MonsterConfig rows read from the tagged CSV and hands them out by id or as the whole
 * list. Each row mixes string, int and int-array columns, all with private setters, so callers
 * read but cannot reassign them. Unknown ids produce a logged error and null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/MonsterConfig.csv")]
public static class MonsterConfig
{
    static Dictionary<int, MonsterConfigItem> _itemDict;
    static List<MonsterConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MonsterConfigItem> list
    {
        get { return _itemList; }
    }

    public static MonsterConfigItem GetItem(int id)
    {
        MonsterConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MonsterConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MonsterConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string subdue { get; private set; }
    public int subdueID { get; private set; }
    /// <summary>
    /// race and mark are int arrays returned by reference. Changing their elements changes the
    /// shared row.
    /// </summary>
    public int[] race { get; private set; }
    public int firstBlood { get; private set; }
    /// <summary>
    /// The uppercase name LEVEL is the property name as declared, and code must use that exact
    /// casing.
    /// </summary>
    public int LEVEL { get; private set; }
    public int cardDraw { get; private set; }
    public int baseHP { get; private set; }
    public int[] mark { get; private set; }
    /// <summary>
    /// equipID and equipAmount are separate arrays whose lengths are not checked against each other
    /// here.
    /// </summary>
    public int[] equipID { get; private set; }
    public int[] equipAmount { get; private set; }
    public string skill { get; private set; }
    public int skillid { get; private set; }
    public int skillCold { get; private set; }
    public int mana { get; private set; }
    /// <summary>
    /// isBoss and iflock are ints rather than bools.
    /// </summary>
    public int isBoss { get; private set; }
    public string desc { get; private set; }
    public string anim { get; private set; }
    public int startcard { get; private set; }
    public int iflock { get; private set; }
}
