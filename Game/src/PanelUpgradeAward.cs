/*
 * Shows the cards offered on an adventure level-up and sends the player's pick, or an offering
 * request, to ModelAdventure. Each list entry is a UIUpgradeAward that displays one card, shows
 * card info while its tips trigger is on, and reports its card id back through a callback. The
 * panel closes as soon as a card is picked. For an offering it waits for the model's event before
 * opening the offering panel and closing.
 */
using System;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class UIUpgradeAward : MonoBehaviour
{
    public Button btnPickUp;
    public CardItem item;
    public TipsTrigger trigger;

    private Action<int> _callback;
    private int _cardId;

    private void Awake()
    {
        btnPickUp.onClick.AddListener(OnBtnPickUpClick);
        if (trigger != null)
        {
            // The info panel is anchored on the card item and shows the id stored by Init.
            trigger.triggerEvent += (isOn) =>
            {
                if (isOn)
                {
                    PanelManager.inst.OpenPanel<PanelCardInfo>(item.transform, _cardId);
                }
                else
                {
                    PanelManager.inst.ClosePanel<PanelCardInfo>();
                }
            };
        }
    }

    public void Init(int cardId, Action<int> callback)
    {
        _cardId = cardId;
        item.Init(_cardId, 1, true);
        _callback = callback;
    }

    private void OnBtnPickUpClick()
    {
        _callback?.Invoke(_cardId);
    }
}

public class PanelUpgradeAward : UIPanel
{
    public Button btnOffering;
    public UIList uiList;

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelAdventure.inst.onAdventureOffering += OnAdventureOffering;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelAdventure.inst.onAdventureOffering -= OnAdventureOffering;
    }

    void OnAdventureOffering(int offeringId)
    {
        PanelManager.inst.OpenPanel<PanelOffering>(offeringId);
        OnClose();
    }

    protected override void Awake()
    {
        base.Awake();
        btnOffering.onClick.AddListener(OnBtnOfferingClick);
    }

    private void OnBtnOfferingClick()
    {
        ModelAdventure.inst.C2SAdventureOffering();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // param[0] must be an UpgradeChoice; the list creates one entry per card id in it.
        var choice = param[0] as UpgradeChoice;
        uiList.Refresh(choice.Cards.Count, (index, go) =>
        {
            go.GetComponent<UIUpgradeAward>().Init(choice.Cards[index], OnItemClick);
        });

        AudioManager.inst.Play("levelUp");
    }

    private void OnItemClick(int cardId)
    {
        ModelAdventure.inst.C2SAdventureUpgradeAward(cardId);
        OnClose();
    }
}
