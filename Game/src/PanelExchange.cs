/*
 * Sends the text typed into the input field to the exchange model as an exchange request when the
 * button is clicked. The text is passed on unchanged, whether or not it is empty.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelExchange : UIPanel
{
    public InputField input;
    public Button btnExchange;

    protected override void Awake()
    {
        base.Awake();
        btnExchange.onClick.AddListener(OnBtnExchangeClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
    }

    private void OnBtnExchangeClick()
    {
        SingletonTemplate<ModelExchange>.inst.C2SExchangeRequest(input.text);
    }
}
