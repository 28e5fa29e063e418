/*
 * Gives id-based and list-based access to the HerochallenceConfig rows read from the tagged CSV.
 * GetItem returns null and logs on unknown ids.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/HerochallenceConfig.csv")]
public static class HerochallenceConfig
{
    static Dictionary<int, HerochallenceConfigItem> _itemDict;
    static List<HerochallenceConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<HerochallenceConfigItem> list
    {
        get { return _itemList; }
    }

    public static HerochallenceConfigItem GetItem(int id)
    {
        HerochallenceConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error HerochallenceConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class HerochallenceConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    /// <summary>
    /// classChallenceid and classChallencepicture are separate arrays. Nothing here requires their
    /// lengths to match, so check both before indexing them together.
    /// </summary>
    public int[] classChallenceid { get; private set; }
    public string[] classChallencepicture { get; private set; }
}
