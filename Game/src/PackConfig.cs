/*
 * Holds PackConfig rows from the tagged CSV and returns them by id or as the shared list. A
 * missing id is logged and answered with null.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/PackConfig.csv")]
public static class PackConfig
{
    static Dictionary<int, PackConfigItem> _itemDict;
    static List<PackConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<PackConfigItem> list
    {
        get { return _itemList; }
    }

    public static PackConfigItem GetItem(int id)
    {
        PackConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error PackConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class PackConfigItem
{
    public int id { get; private set; }
    public string name { get; private set; }
    public int ke { get; private set; }
    /// <summary>
    /// off is a float while ke is an int.
    /// </summary>
    public float off { get; private set; }
    /// <summary>
    /// desc is a string array here, unlike the single desc string in other tables, so it has to be
    /// joined or indexed before display.
    /// </summary>
    public string[] desc { get; private set; }
    public string rewardDesc { get; private set; }
    public string picture { get; private set; }
    public string pictureLibao { get; private set; }
}
