/*
 * Shows the miner slots and lets the player send slot requests. On open, and again whenever
 * ModelMiner raises onDataUpdate, Refresh rebuilds minerList from ModelMiner data. The two buttons
 * only send C2SSetMinerSlot requests, and the screen changes once the model raises onDataUpdate.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;

using UObject = UnityEngine.Object;

public class PanelMiner : UIPanel
{

    public UIList minerList;
    public Button btnSet101, btnSet102;

    protected override void Awake()
    {
        base.Awake();   
        btnSet101.onClick.AddListener(OnBtnSet101Click);
        btnSet102.onClick.AddListener(OnBtnSet102Click);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelMiner.inst.onDataUpdate += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelMiner.inst.onDataUpdate -= Refresh;
    }

    private void OnBtnSet101Click()
    {
        ModelMiner.inst.C2SSetMinerSlot(101);
    }   

    private void OnBtnSet102Click()
    {
        ModelMiner.inst.C2SSetMinerSlot(102);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);     
        Refresh();        
    }

    /// <summary>
    /// Builds one slot for each unlocked slot; isUnlock is passed along with the slot data.
    /// </summary>
    private void Refresh()
    {
        // Builds SlotCount items, indices 0 upward, each taking its slot from GetMinerSlot and its
        // lock state from IsSlotUnlock, so locked slots get an item too.
        minerList.Foreach<UIViewMinerItem>(ModelMiner.inst.data.SlotCount, (index, item) => {
            var slot = ModelMiner.inst.GetMinerSlot(index);
            var isUnlock = ModelMiner.inst.IsSlotUnlock(index);
            item.Init(slot, isUnlock, index);            
        });
    }
}
