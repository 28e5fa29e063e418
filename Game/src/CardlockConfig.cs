/*
 * Lookup table for CardlockConfigItem rows bound to Config/CardlockConfig.csv. GetItem searches an
 * id-keyed dictionary, and list and Count expose the row list itself, so edits through list reach
 * every reader.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/CardlockConfig.csv")]
public static class CardlockConfig
{
    private static Dictionary<int, CardlockConfigItem> _itemDict;
    private static List<CardlockConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<CardlockConfigItem> list { get { return _itemList; } }

    public static CardlockConfigItem GetItem(int id)
    {
        CardlockConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error CardlockConfig{0}", id);
            return null;
        }
        return val;
    }
}

public class CardlockConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// unlockCard is stored as a string alongside the integer cardId; GetItem keys on id, not on
    /// cardId.
    /// </summary>
    public string unlockCard { get; private set; }
    public int cardId { get; private set; }
    public string desc { get; private set; }
    public int hero { get; private set; }
    public int heroWin { get; private set; }
    public int heroDmglevel { get; private set; }
    public int heroHplevel { get; private set; }
    public int unlockneed { get; private set; }
}
