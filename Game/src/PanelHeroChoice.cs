/*
 * Shows one toggle per hero config entry and keeps the id of the hero whose toggle is on.
 * Confirming passes that id to the callback given as the first open parameter.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelHeroChoice : UIPanel
{
    public UIList itemList;
    public Button btnConfirm;

    System.Action<int> _callback;

    int _curHero;

    protected override void Awake()
    {
        base.Awake();
        btnConfirm.onClick.AddListener(OnBtnConfirmClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        _callback = (System.Action<int>)param[0];
        itemList.Refresh(HeroConfig.Count, (index, go) =>
        {
            var anim = go.GetComponentInChildren<AnimationPlayer>();
            var cfg = HeroConfig.list[index];
            anim.Play(cfg.anim);

            var toggle = go.GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((bool isOn) =>
            {
                if (isOn)
                {
                    _curHero = cfg.id;
                }
            });
            // Turning the first toggle on fires the handler added just above, which makes the
            // first hero the default choice.
            if (index == 0)
            {
                toggle.isOn = true;
            }

            var text = go.GetComponentInChildren<Text>();
            text.text = cfg.name;
        });
    }

    private void OnBtnConfirmClick()
    {
        // A null callback is skipped, so confirming then does nothing.
        _callback?.Invoke(_curHero);
    }
}
