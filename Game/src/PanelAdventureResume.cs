/*
 * Offers a revive after an adventure defeat and shows how much resurgence medicine the player has.
 * Either button sends a resume request to the adventure model. The reply arrives through the
 * onAdventureResume event, which is subscribed only while the panel's listeners are registered. A
 * true reply re-enters the adventure state and a false one opens the defeat panel.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelAdventureResume : Framework.UI.UIPanel
{
    public Text textCount;
    public Button btnConfirm;
    public Button btnGiveUp;

    protected override void Awake()
    {
        base.Awake();

        btnConfirm.onClick.AddListener(OnBtnConfirmClick);
        btnGiveUp.onClick.AddListener(OnBtnGiveUpClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();

        SingletonTemplate<ModelAdventure>.inst.onAdventureResume += OnAdventureResume;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();

        SingletonTemplate<ModelAdventure>.inst.onAdventureResume -= OnAdventureResume;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        textCount.text = SingletonTemplate<ModelPlayer>.inst.info.ResurgenceMedicine.ToString();
    }

    // 确认复活（服用复活药剂）
    private void OnBtnConfirmClick()
    {
        // With zero medicine the request is stopped here with a top message, so the server only
        // sees a revive request when at least one is held.
        if(SingletonTemplate<ModelPlayer>.inst.info.ResurgenceMedicine == 0)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("复活药剂不足");
            return;
        }
        SingletonTemplate<ModelAdventure>.inst.C2SAdventureResume(true);
    }

    // 放弃复活
    private void OnBtnGiveUpClick()
    {
        SingletonTemplate<ModelAdventure>.inst.C2SAdventureResume(false);
    }

    // 回到冒险的选择层界面
    private void OnAdventureResume(bool result)
    {
        if(result)
        {
            GameStateManager.inst.EnterState(GameState.Adventure);
        }
        else
        {
            // 弹出失败面板
            PanelManager.inst.OpenPanel<PanelAdventureFail>();
        }
    }
}
