/*
 * Gives access to OptionsConfig rows from the tagged CSV by id through GetItem, or all together
 * through list and Count.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/OptionsConfig.csv")]
public static class OptionsConfig
{
    static Dictionary<int, OptionsConfigItem> _itemDict;
    static List<OptionsConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<OptionsConfigItem> list
    {
        get { return _itemList; }
    }

    public static OptionsConfigItem GetItem(int id)
    {
        OptionsConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error OptionsConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class OptionsConfigItem
{
    public int id { get; private set; }
    public string name1 { get; private set; }
    public string describe { get; private set; }
    /// <summary>
    /// param is an int array handed out by reference. Its length is whatever the row holds, so
    /// check it before indexing.
    /// </summary>
    public int[] param { get; private set; }
}
