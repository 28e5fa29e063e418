/*
 * Keeps the tutorial progress sent by the server and moves it forward step by step. S2CGuideData
 * replaces data. OpenGuide, IsInGuide and Next all read data, so a data message must arrive before
 * any of them is called. Next saves the progress to the server and then raises onNextStep or
 * onGuideFinished.
 */
using System;

using Framework;
using Framework.UI;

public class ModelGuide : ModelBase<ModelGuide>
{
    public GuideData data { get; private set; }

    public event Action onNextStep;
    public event Action onGuideFinished;

    public override void Init()
    {
        base.Init();
        NetworkManager.inst.RegisterMessageHandler<S2CGuideData>(S2CGuideData);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CGuideData>(S2CGuideData);
    }

    private void S2CGuideData(S2CGuideData msg)
    {
        data = msg.Data;
    }

    public void OpenGuide()
    {
        // The panel opens only for a positive id other than 99999, which is the id Next treats as
        // finished.
        if (GameManager.inst.enableGuide && data.CurGuideId > 0 && data.CurGuideId != 99999)
        {
            PanelManager.inst.OpenPanel<PanelGuide>();
        }
    }

    public bool IsInGuide()
    {
        return GameManager.inst.enableGuide && data.CurGuideId != 99999;
    }

    public void Next(int guideId)
    {
        var config = TutorialConfig.GetItem(guideId);
        if (config == null)
        {
            return;
        }

        // The local id takes config.save while the server is sent config.flush, so the two can
        // differ.
        data.CurGuideId = config.save;
        var msg = new C2SSaveGuide();
        msg.GuideId = config.flush;
        NetworkManager.inst.Send(msg);

        // 打开下一个引导
        if (data.CurGuideId == 99999)
        {
            onGuideFinished?.Invoke();
            PanelManager.inst.ClosePanel<PanelGuide>();
        }
        else
        {
            onNextStep?.Invoke();
        }
    }
}
