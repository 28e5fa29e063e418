/*
 * Shows the player's rune boxes and opens them through ModelPlayer requests. There is one list
 * entry per configured box, each with the count held. Every open path stores a box id in _boxId
 * before it sends its request. When ModelPlayer raises onOpenRuneBox with the rune ids,
 * OnOpenRuneIds reads that stored id to choose the picture it passes to boxLight. onBoxUpdate
 * redraws the counts.
 */
using System.Collections.Generic;
using Framework.Game;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;
using Framework;

public class PanelRuneBox : UIPanel
{
    public Button btnBuy;

    public Button btnOpen;

    public UIList boxList;

    public BoxLight boxLight;

    /// <summary>
    /// Id of the box last asked to open. It is set just before each open request and read when the
    /// rune ids come back.
    /// </summary>
    private int _boxId;

    protected override void Awake()
    {
        base.Awake();
        btnBuy.onClick.AddListener(OnBtnBuyClick);
        btnOpen.onClick.AddListener(OnBtnOpenClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.onBoxUpdate += RefreshBoxList;
        ModelPlayer.inst.onOpenRuneBox += OnOpenRuneIds;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.onBoxUpdate -= RefreshBoxList;
        ModelPlayer.inst.onOpenRuneBox -= OnOpenRuneIds;
    }

    private void OnBtnBuyClick()
    {
        PanelManager.inst.OpenPanel<PanelRuneBoxBuy>();
    }

    private void OnBtnOpenClick()
    {
        // Open-all remembers the highest id among boxes with a positive count. For boxes {3: 0, 5:
        // 2, 7: 1} it keeps 7. If no box has a count, it stays 0.
        _boxId = 0;
        foreach (var box in ModelPlayer.inst.info.Boxes)
        {
            if (box.Count > 0 && box.Id > _boxId)
            {
                _boxId = box.Id;
            }
        }
        ModelPlayer.inst.C2SOpenAllRuneBox();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        RefreshBoxList();
    }

    private void OnOpenRuneIds(IList<int> ids)
    {
        var boxCfg = PackConfig.GetItem(_boxId);
        boxLight.Begin(ids, boxCfg.pictureLibao);
    }

    private void RefreshBoxList()
    {
        boxList.Refresh(PackConfig.Count, (index, go) =>
        {
            var btn = go.GetComponent<Button>();
            var text = go.GetComponentInChildren<Text>();
            var cfg = PackConfig.list[index];
            var count = ModelPlayer.inst.GetRuneBoxCount(cfg.id);
            text.text = count.ToString();
            text.color = count > 0 ? Color.green : Color.red;
            
            // Entries are reused on every refresh. Without this, each refresh would stack another
            // handler, and one click would send repeated open requests.
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(() =>
            {
                _boxId = cfg.id;
                ModelPlayer.inst.C2SOpenRuneBox(cfg.id);
            });
        });
    }
}
