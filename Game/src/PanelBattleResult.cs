/*
 * Shows a battle win or loss banner that fades out and closes itself. OnOpen takes a BattleResult
 * in param[0] and an optional Action in param[1]. From the result it sets the background, the
 * score visibility and the sound, then starts tweens whose end closes the panel and runs the
 * callback.
 */
using System;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelBattleResult : UIPanel
{
    public GameObject mask;
    public RawImage back;
    public Text textScore;
    public CanvasGroup root;

    private Action _callback;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        BattleResult info = (BattleResult)param[0];

        // _callback is replaced only when a second parameter is passed, so one set by an earlier
        // opening stays in the field otherwise.
        if (param.Length == 2)
        {
            _callback = param[1] as Action;
        }

        string path = info.IsWin ? "UI/Textures/Result/battleV.png" : "UI/Textures/Result/battleF.png";
        back.texture = ResourceManager.inst.LoadAsset<Texture>(path);
        if (info.Type == (int)GameConst.BattleType.BTArena)
        {
            textScore.text = info.Score.ToString();
            textScore.gameObject.SetActive(info.IsWin);
        }
        else if (info.Type == (int)GameConst.BattleType.BTRaffle)
        {
            textScore.gameObject.SetActive(false);
        }
        mask.SetActive(!info.IsWin);

        (root.transform as RectTransform).DOAnchorPosY(100, 1.5f);
        // The fade starts 3 s after opening and lasts 1.5 s, so the panel closes about 4.5 s in.
        // The 1.5 s slide to y 100 has finished well before then.
        DOTween.To(() => root.alpha, v => root.alpha = v, 0, 1.5f).SetDelay(3).onComplete =
            () => {
                root.DOKill();
                OnClose();
                _callback?.Invoke();
            };
        back.SetNativeSize();

        if (info.IsWin)
        {
            SingletonBehaviour<AudioManager>.inst.Play("BattleWin");
        }
        else
        {
            SingletonBehaviour<AudioManager>.inst.Play("BattleLost");
        }
    }
}
