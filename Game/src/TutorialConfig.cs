/*
 * Tutorial rows from Config/TutorialConfig.csv, held twice: in _itemDict for lookup by id and in
 * _itemList for access in order. Every member reads these fields directly, so each throws
 * NullReferenceException while they are still null.
 */
using System.Collections.Generic;
using UnityEngine;

[Framework.Config.ConfigAttribute(path = "Config/TutorialConfig.csv")]
public static class TutorialConfig
{
    static Dictionary<int, TutorialConfigItem> _itemDict;
    static List<TutorialConfigItem> _itemList;
    
    /// <summary>
    /// 元素个数
    /// </summary>
    public static int Count
    {
        get { return _itemList.Count; }
    }
    
    /// <summary>
    ///  获取元素表
    /// </summary>
    public static List<TutorialConfigItem> list
    {
        // Returns the live list, not a copy; adding or removing entries through it changes what
        // every caller sees.
        get { return _itemList; }
    }

    public static TutorialConfigItem GetItem(int id)
    {
        TutorialConfigItem res;
        if (!_itemDict.TryGetValue(id, out res))
        {
            Debug.LogErrorFormat("find error TutorialConfig{0}", id);
            return null;
        }
        return res;
    }
}

/// <summary>
/// Setters are private, so outside code cannot change a row once it is created.
/// </summary>
public class TutorialConfigItem
{
    public int id { get; private set; }
    public int backAlpha { get; private set; }
    public int delayTime { get; private set; }
    public int flush { get; private set; }
    public int save { get; private set; }
    public int recycle { get; private set; }
    public int[] butlocation { get; private set; }
    public string buttonname { get; private set; }
    public int[] textlocation { get; private set; }
    public string text { get; private set; }
    public int ifname { get; private set; }
    public int groupld { get; private set; }
}
