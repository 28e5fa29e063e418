/*
 * Tip that totals hourly gold gain and warehouse capacity over every building the player owns.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class PanelTipsGold : PanelTipsBase
{
    public Text textHour;

    public Text textCapacity;
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        int hour = 0;
        int capacity = 0;
        foreach (var buildingInfo in ModelPlayer.inst.info.Buildings)
        {
            var cfg = BuildingConfig.GetItem(buildingInfo.Id);
            // Config arrays are indexed by level minus one, so level 1 reads index 0.
            hour += cfg.goldGain[buildingInfo.Level - 1];
            capacity += cfg.goldWarehouse[buildingInfo.Level - 1];
        }

        textHour.text = "每小时金币产出: " + hour;
        textCapacity.text = "最大容纳金币: " + capacity;
    }

}
