/*
 * Shows the ladder exchange rewards and the coin balance, redrawing on open and whenever
 * ModelLadder raises onLadderUpdate.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

using UObject = UnityEngine.Object;

public class PanelLadderExchange : UIPanel
{    
    public GameObject itemList;
    public Text textCoin;

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelLadder.inst.onLadderUpdate += Refresh;   
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelLadder.inst.onLadderUpdate -= Refresh;   
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);     
        Refresh();  
    }

    void Refresh()
    {
        var rewards = ModelLadder.inst.data.Rewards;
        // Rewards are paired by position with the UIVIewLadderExchangeItem children found under
        // itemList, so there must be at least as many such children as rewards; extra children
        // keep whatever they showed before.
        var items = itemList.GetComponentsInChildren<UIVIewLadderExchangeItem>();
        for(int i = 0; i < rewards.Count; ++i) {
            items[i].Init(rewards[i]);
        }
        textCoin.text = ModelLadder.inst.data.Coin.ToString();   
    }
}
