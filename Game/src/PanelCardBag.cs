/*
 * Shows the adventure's main card list, its equip slots and its item slots, and lets the player
 * move cards between them through ModelAdventure.C2SEquipCard. While listeners are added, the
 * panel redraws all three lists on each onUpdateInfo, so a click only sends a request and the view
 * changes when the model reports new info. Clicking a main-deck card of type 202 or 204 asks to
 * equip it if the matching slots have room, and clicking a card in either slot list asks to take
 * it off.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelCardBag : UIPanel
{
    public UIList cardList;
    public UIList itemList;
    public UIList equipList;
    public Text textCard;
    public Text textItem;
    public Text textEquip;

    public Button btnClose;

    protected override void Awake()
    {
        base.Awake();
        btnClose.onClick.AddListener(OnClose);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        // Redraws on every model update until RemoveListeners takes the handler off again.
        SingletonTemplate<ModelAdventure>.inst.onUpdateInfo += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelAdventure>.inst.onUpdateInfo -= Refresh;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Draws once on open, since no update may arrive until something changes.
        Refresh();
        SingletonBehaviour<AudioManager>.inst.Play("open");
    }

    void Refresh()
    {
        RefreshCardList();
        RefreshEquip();
        RefreshItem();
    }

    void RefreshCardList()
    {
        var adventureInfo = SingletonTemplate<ModelAdventure>.inst.adventureInfo;
        var cardInfos = adventureInfo.CardInfos;
        cardList.Refresh(cardInfos.Count, delegate (int index, GameObject child)
        {
            var info = cardInfos[index];
            var item = child.GetComponent<CardItem>();
            item.Init(info.CardId, info.Count, true);
            item.isClickShowTips = true;
            // Cards of any type other than 202 and 204 send no request from this handler.
            item.onClick = delegate (int cardId)
            {
                var cardConfig = CardConfig.GetItem(cardId);
                if (cardConfig.type == 202)
                {
                    // Full slots send nothing: with 3 of 3 equips used, the click is ignored
                    // without a message.
                    if (adventureInfo.Equips.Count < adventureInfo.EquipCount)
                    {
                        SingletonTemplate<ModelAdventure>.inst.C2SEquipCard(cardId, true);
                    }
                }
                else if (cardConfig.type == 204)
                {
                    if (adventureInfo.Items.Count < adventureInfo.ItemCount)
                    {
                        SingletonTemplate<ModelAdventure>.inst.C2SEquipCard(cardId, true);
                    }
                }
            };
        });
        // The header count comes from ModelAdventure.GetCardCount, not from the number of rows
        // drawn.
        textCard.text = string.Format("主牌组({0})", SingletonTemplate<ModelAdventure>.inst.GetCardCount());
    }

    void RefreshEquip()
    {
        var equipCount = SingletonTemplate<ModelAdventure>.inst.adventureInfo.EquipCount;
        var equips = SingletonTemplate<ModelAdventure>.inst.adventureInfo.Equips;
        textEquip.text = string.Format("装备栏({0}/{1})", equips.Count, equipCount);
        // Each equip is drawn with count 1; the entry's own count is not read.
        equipList.Foreach<CardItem>(equips.Count, delegate (int index, CardItem item)
        {
            item.Init(equips[index].CardId, 1, true);
            item.onClick = delegate (int cardId)
            {
                // Passing false asks the model to unequip the card, which returns it to the main
                // list on the next update.
                SingletonTemplate<ModelAdventure>.inst.C2SEquipCard(cardId, false);
            };
        });
    }

    void RefreshItem()
    {
        var itemCount = SingletonTemplate<ModelAdventure>.inst.adventureInfo.ItemCount;
        var items = SingletonTemplate<ModelAdventure>.inst.adventureInfo.Items;
        textItem.text = string.Format("道具栏({0}/{1})", items.Count, itemCount);
        // Items use the same unequip request as equips, with count 1 per slot.
        itemList.Foreach<CardItem>(items.Count, delegate (int index, CardItem item)
        {
            item.Init(items[index].CardId, 1, true);
            item.onClick = delegate (int cardId)
            {
                SingletonTemplate<ModelAdventure>.inst.C2SEquipCard(cardId, false);
            };
        });
    }
}
