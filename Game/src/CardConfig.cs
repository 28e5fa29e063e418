/*
 * Lookup table for CardConfigItem rows bound to Config/CardConfig.csv. GetItem searches an
 * id-keyed dictionary and returns null after logging when the id is absent. list and Count give
 * the stored row list by reference. BattleUtil.IsCardExclusive reads this table and, through
 * reflection, its class columns.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/CardConfig.csv")]
public static class CardConfig
{
    private static Dictionary<int, CardConfigItem> _itemDict;
    private static List<CardConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<CardConfigItem> list { get { return _itemList; } }

    public static CardConfigItem GetItem(int id)
    {
        CardConfigItem val;
        // BattleUtil.IsCardExclusive calls GetType on this result without a check, so an unknown
        // card id makes it throw after this error is logged.
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error CardConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class CardConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public float[] var { get; private set; }
    public int isEvil { get; private set; }
    public int type { get; private set; }
    public int nature { get; private set; }
    public int race { get; private set; }
    public int upgrade { get; private set; }
    public int cost { get; private set; }
    public int price { get; private set; }
    public int chooseCardamount { get; private set; }
    public int chooseCardcost { get; private set; }
    public string chooseCardtype { get; private set; }
    public string chooseCardname { get; private set; }
    public string chooseCardrace { get; private set; }
    public string[] chooseName { get; private set; }
    /// <summary>
    /// The fifteen columns class101 to class115 are found by name, as "class" plus a hero id, and
    /// only the value 1 counts as set. Renaming one makes that lookup return false instead of
    /// failing.
    /// </summary>
    public int class101 { get; private set; }
    public int class102 { get; private set; }
    public int class103 { get; private set; }
    public int class104 { get; private set; }
    public int class105 { get; private set; }
    public int class106 { get; private set; }
    public int class107 { get; private set; }
    public int class108 { get; private set; }
    public int class109 { get; private set; }
    public int class110 { get; private set; }
    public int class111 { get; private set; }
    public int class112 { get; private set; }
    public int class113 { get; private set; }
    public int class114 { get; private set; }
    public int class115 { get; private set; }
    public int dungeonWeight { get; private set; }
    public int dungeonPrice { get; private set; }
    public string picture { get; private set; }
}
