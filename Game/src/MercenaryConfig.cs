/*
 * Serves MercenaryConfig rows from the tagged CSV by id, or as one list. Rows are read-only
 * through their properties, but the list and the card array can be changed in place.
 */
using UnityEngine;
using System.Collections.Generic;
using Framework.Config;

[ConfigAttribute(path = "Config/MercenaryConfig.csv")]
public static class MercenaryConfig
{
    static Dictionary<int, MercenaryConfigItem> _itemDict;
    static List<MercenaryConfigItem> _itemList;

    public static int Count { get { return _itemList.Count; } }

    public static List<MercenaryConfigItem> list
    {
        get { return _itemList; }
    }

    public static MercenaryConfigItem GetItem(int id)
    {
        MercenaryConfigItem ret;
        if (!_itemDict.TryGetValue(id, out ret))
        {
            UnityEngine.Debug.LogErrorFormat("find error MercenaryConfig{0}", id);
            return null;
        }
        return ret;
    }

}

public class MercenaryConfigItem
{
    public int id { get; private set; }
    /// <summary>
    /// card is the same array object on every read, so edits to its elements persist in the shared
    /// row.
    /// </summary>
    public int[] card { get; private set; }
    /// <summary>
    /// goldcost, upgradeCost and price are independent int columns. Nothing here derives one from
    /// another.
    /// </summary>
    public int goldcost { get; private set; }
    public int upgradeCost { get; private set; }
    public int buildingNeed { get; private set; }
    public int mercenaryNeed { get; private set; }
    public int price { get; private set; }
    public string picture { get; private set; }
    public string pictureSmall { get; private set; }
}
