/*
 * Shows the prefab for the current guide step and swaps it whenever the guide model signals the
 * next step. Refresh destroys the previous step object, loads the prefab named after the current
 * guide id, and applies that step's width/height match to the panel's canvas scaler.
 */
using UnityEngine;
using Framework.UI;
using Framework;

public class PanelGuide : UIPanel
{
    private UIGuideStep _guideStep;

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelGuide>.inst.onNextStep += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelGuide>.inst.onNextStep -= Refresh;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();
    }

    private void Refresh() {
        if(_guideStep != null) Destroy(_guideStep.gameObject);
        int curId = SingletonTemplate<ModelGuide>.inst.data.CurGuideId;
        _guideStep = SingletonTemplate<ResourceManager>.inst.InstantiateGameObject<UIGuideStep>(string.Format("Guide/{0}.prefab", curId));
        if(_guideStep != null) {
            // false keeps the prefab's local layout rather than its world position.
            _guideStep.transform.SetParent(transform, false);
            _guideStep.Init(curId);
            _canvasScaler.matchWidthOrHeight = _guideStep.matchWidthOrHeight; 
        }
    }
}
