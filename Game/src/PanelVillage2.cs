/*
 * Village hub that wires six buttons. Five of them open their panels directly. The rank button
 * only sends a request; PanelRank opens when ModelRank's onRankUpdate delivers the response, and
 * the message is passed to it. That listener is attached in AddListeners and removed in
 * RemoveListeners.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PanelVillage2 : UIPanel
{
    public Button btnArena;
    
    public Button btnHeroGround;
    
    public Button btnRank;

    public Button btnDungeon;
    
    public Button btnLadder;

    public Button btnShop;

    protected override void Awake()
    {
        base.Awake();
        btnArena.onClick.AddListener(OnBtnArenaClick);
        btnHeroGround.onClick.AddListener(OnBtnHeroGroundClick);
        btnRank.onClick.AddListener(OnBtnRankClick);
        btnDungeon.onClick.AddListener(OnBtnDungeonClick);
        btnLadder.onClick.AddListener(OnBtnLadderClick);
        btnShop.onClick.AddListener(OnBtnShopClick);
    }

    private void OnBtnShopClick()
    {
        PanelManager.inst.OpenPanel<PanelShop>();        
    }

    private void OnBtnLadderClick()
    {
        PanelManager.inst.OpenPanel<PanelLadder>();        
    }

    private void OnBtnArenaClick()
    {
        PanelManager.inst.OpenPanel<PanelArenaSignUp>();
    }

    private void OnBtnHeroGroundClick()
    {
        PanelManager.inst.OpenPanel<PanelHeroGround>();
    }

    /// <summary>
    /// Opens nothing itself; the panel opens later in OnRankUpdate.
    /// </summary>
    private void OnBtnRankClick()
    {
        ModelRank.inst.C2SRequestRank();
    }

    private void OnBtnDungeonClick()
    {
        PanelManager.inst.OpenPanel<PanelDungeon>();
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelRank.inst.onRankUpdate += OnRankUpdate;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelRank.inst.onRankUpdate -= OnRankUpdate;
    }
    
    /// <summary>
    /// The server response is passed as the panel's first param.
    /// </summary>
    private void OnRankUpdate(S2CRequestRank msg)
    {
        PanelManager.inst.OpenPanel<PanelRank>(msg);
    }

    /// <summary>
    /// Adds nothing beyond the base open.
    /// </summary>
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
    }
}
