/*
 * Lists the adventure's cards so that one can be removed at a cell, for the cell's price less a
 * building discount. The cell is found by its guid on each refresh, and the panel closes once that
 * cell is gone. Each adventure update rebuilds the price and the list.
 */
using Framework;
using Framework.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using GameConfig;

public class PanelCardDelete : UIPanel 
{
    public Text textTitle;
    public Text textCost;
    public UIList uiList;

    private int _cellGuid;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        this._cellGuid = (int)param[0];
        Refresh();
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelAdventure.inst.onUpdateInfo += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelAdventure.inst.onUpdateInfo -= Refresh;
    }

    /// <summary>
    /// Searches the cells one by one for a matching Guid and returns null when none matches.
    /// </summary>
    private CellInfo GetCellInfo()
    {
        foreach (var item in ModelAdventure.inst.adventureInfo.CellInfos)
        {
            if (item.Guid == _cellGuid)
            {
                return item;
            }
        }
        return null;
    }

    private void Refresh()
    {
        CellInfo cell = GetCellInfo();
        if (cell == null)
        {
            OnClose();
            return;
        }
        AdventureInfo adventure = ModelAdventure.inst.adventureInfo;
        textTitle.text = ACardConfig.GetItem(cell.CellId).hint;

        int price = cell.Price;
        // The building effect is multiplied by the price and the product, truncated to an int, is
        // subtracted: price 75 with 0.1 gives 75 - 7 = 68.
        float deleteCardOff = ModelPlayer.inst.GetBuildingEffect(105);
        price -= (int)(price * deleteCardOff);
        textCost.text = price.ToString();
        // The colour and the click check compare the price shown with the coins.
        textCost.color = price > adventure.Coin ? Color.red : Color.white;

        // Each item's callback keeps the price and adventure from this refresh; a click while the
        // price exceeds the coins sends nothing and shows nothing.
        uiList.Refresh(adventure.CardInfos.Count, (index, go) =>
        {
            go.GetComponent<CardDeleteItem>().Init(adventure.CardInfos[index], (cardInfo) =>
            {
                if (price <= adventure.Coin)
                {
                    ModelAdventure.inst.C2SAdventureDeleteCard(_cellGuid, cardInfo.CardId);
                }
            });
        });
    }
}
