/*
 * A panel with two buttons: delete opens the hero ground panel, and expand sends an expand request
 * to the hero ground model. Both then close this panel.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroGroundExpand : UIPanel
{
    public Button btnDelete;
    public Button btnExpand;

    protected override void Awake()
    {
        base.Awake();
        btnDelete.onClick.AddListener(OnBtnDeleteClick);
        btnExpand.onClick.AddListener(OnBtnExpandClick);
    }

    private void OnBtnDeleteClick()
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelHeroGround>();
        OnClose();
    }

    private void OnBtnExpandClick()
    {
        SingletonTemplate<ModelHeroGround>.inst.C2SExpandHeroGround();
        OnClose();
    }
}
