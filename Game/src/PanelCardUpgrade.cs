/*
 * Lists the adventure's cards and equips at a cell so that one can be upgraded for the cell's
 * price. OnOpen sets the title from the cell found by guid, then Refresh builds the list. Refresh
 * runs again on each adventure update and closes the panel once the cell is gone.
 */
using Framework;
using Framework.UI;
using System.Collections.Generic;
using UnityEngine;
using GameConfig;
using UnityEngine.UI;

public class PanelCardUpgrade : UIPanel 
{
    public Text textTitle;
    public UIList uiList;
    private int _guid;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        this._guid = (int)param[0];
        CellInfo cell = GetCellInfo();
        if (cell == null)
        {
            OnClose();
            return;
        }
        textTitle.text = ACardConfig.GetItem(cell.CellId).hint;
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

    private CellInfo GetCellInfo()
    {
        foreach (var item in ModelAdventure.inst.adventureInfo.CellInfos)
        {
            if (item.Guid == this._guid)
            {
                return item;
            }
        }
        return null;
    }

    private void Refresh()
    {
        AdventureInfo adventure = ModelAdventure.inst.adventureInfo;

        CellInfo cell = GetCellInfo();
        if (cell == null)
        {
            OnClose();
            return;
        }

        // Cards come first, then equips: with 5 cards and 2 equips the list has 7 items, and index
        // 5 is the first equip.
        List<CardInfo> cards = new List<CardInfo>(adventure.CardInfos.Count + adventure.Equips.Count);
        cards.AddRange(adventure.CardInfos);
        cards.AddRange(adventure.Equips);

        this.uiList.Refresh(cards.Count, (index, go) =>{
            CardItem item = go.GetComponent<CardItem>();
            CardInfo cardInfo = cards[index];
            item.Init(cardInfo.CardId, cardInfo.Count, true);
            item.isShowUpgrade = true;
            item.isClickShowTips = true;
            // An item can be upgraded only when its config names an upgraded form; the others are
            // greyed out and get no click handler or upgrade info.
            bool canUpgrade = CanUpgrade(cardInfo);
            item.SetGray(!canUpgrade);
            if (canUpgrade)
            {
                // Affordability is fixed when the list is refreshed. The callback plays the sound
                // in both cases but sends the request only when the coins covered the price.
                bool isEnough = cell.Price <= adventure.Coin;
                item.SetUpgradeInfo(cell.Price,isEnough,(cardId)=> {
                    AudioManager.inst.Play("upgrade");
                    if (isEnough)
                    {
                        ModelAdventure.inst.C2SAdventureUpgradeCard(cell.Guid, cardId);
                    }else{
                        ModelMessage.inst.ShowTopMessage("硬币不足");
                    }
                });
            }else{
                item.onClick = null;
                item.SetUpgradeInfo(0,false,null);
            }
        });
    }

    private bool CanUpgrade(CardInfo card)
    {
        CardConfigItem cfg = CardConfig.GetItem(card.CardId);
        if (cfg.upgrade == 0)
        {
            return false;
        }
        return true;
    }
}
