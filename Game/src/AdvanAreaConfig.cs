/*
 * Lookup table for AdvanAreaConfigItem rows bound to Config/AdvanAreaConfig.csv. GetItem finds a
 * row by id in a dictionary, and logs an error and returns null when it is absent. list and Count
 * expose the stored row list, which callers receive by reference.
 */
using Framework.Config;
using System.Collections.Generic;
using UnityEngine;

[Config(path = "Config/AdvanAreaConfig.csv")]
public static class AdvanAreaConfig
{
    private static Dictionary<int, AdvanAreaConfigItem> _itemDict;
    private static List<AdvanAreaConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<AdvanAreaConfigItem> list { get { return _itemList; } }

    public static AdvanAreaConfigItem GetItem(int id)
    {
        AdvanAreaConfigItem val;
        if (!_itemDict.TryGetValue(id, out val))
        {
            Debug.LogErrorFormat("find error AdvanAreaConfig{0}", id);
            return null;
        }
        return val;
    }
}

/// <summary>
/// One row of area settings; all setters are private, so values are read-only outside the class.
/// </summary>
public class AdvanAreaConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public string unlockNormalmonster { get; private set; }
    public int unlockNormalmonsterid { get; private set; }
    public string unlockBossmonster { get; private set; }
    public int unlockBossmonsterid { get; private set; }
    /// <summary>
    /// Array-valued columns such as unlockMonster and classChallence come back as int arrays, so
    /// one row field can carry several values and callers index into them directly.
    /// </summary>
    public int[] unlockMonster { get; private set; }
    public int wantedItems { get; private set; }
    public int wantedxuezuan { get; private set; }
    public int levelAmount { get; private set; }
    /// <summary>
    /// expMul and the three rune requirements are floats, while most other numeric columns are
    /// ints.
    /// </summary>
    public float expMul { get; private set; }
    public float rune1Require { get; private set; }
    public float rune2Require { get; private set; }
    public float rune3Require { get; private set; }
    public string pictureicon { get; private set; }
    public string pictureBackground { get; private set; }
    public string Back2 { get; private set; }
    public string Back3 { get; private set; }
    public string lifeRate { get; private set; }
    public string Title { get; private set; }
    public int TitleCard { get; private set; }
    public int reward { get; private set; }
    public int[] classChallence { get; private set; }
    public int challengeReward { get; private set; }
    public string sound { get; private set; }
}
