/*
 * Exposes PvprobotConfig rows from the tagged CSV by id through GetItem, or in full through list
 * and Count. Each row carries scalar stats plus three lists handed out by reference.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/PvprobotConfig.csv")]
public static class PvprobotConfig
{
    static Dictionary<int, PvprobotConfigItem> _itemDict;
    static List<PvprobotConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<PvprobotConfigItem> list
    {
        get { return _itemList; }
    }

    public static PvprobotConfigItem GetItem(int id)
    {
        PvprobotConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error PvprobotConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class PvprobotConfigItem
{
    public int id { get; private set; }
    public int heroid { get; private set; }
    public int heroattack { get; private set; }
    public int herohp { get; private set; }
    /// <summary>
    /// hp and mp are columns separate from heroattack and herohp. Nothing here derives one from
    /// another.
    /// </summary>
    public int hp { get; private set; }
    public int mp { get; private set; }
    public int equip { get; private set; }
    public int bagmax { get; private set; }
    public int drawncard { get; private set; }
    /// <summary>
    /// cardlist and equiplist are int arrays, but runelist is a string array, so rune entries must
    /// be converted before any int-based use.
    /// </summary>
    public int[] cardlist { get; private set; }
    public int[] equiplist { get; private set; }
    public string[] runelist { get; private set; }
    public string name { get; private set; }
}
