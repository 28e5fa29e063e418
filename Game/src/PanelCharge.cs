/*
 * Shows one entry per charge config row, with its amount, price, picture and a buy button that
 * starts payment for that row. The list is built when the panel opens and again whenever the
 * player model raises its first-charge event, so the double marker follows the current
 * first-charge state.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelCharge : UIPanel
{
    public UIList list;

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelPlayer>.inst.onFirstChargeUpdate += OnFirstChargeChange;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelPlayer>.inst.onFirstChargeUpdate -= OnFirstChargeChange;
    }

    private void OnFirstChargeChange()
    {
        Refresh();
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        Refresh();
    }

    private void Refresh()
    {
        var cfgList = ChargeConfig.list;
        list.Refresh(cfgList.Count, (index, go) =>
        {
            var icon = go.transform.Find("Icon").GetComponent<Image>();
            var diamond = go.transform.Find("Text_Diamond").GetComponent<Text>();
            var price = go.transform.Find("Button_Buy/Text_Cost").GetComponent<Text>();
            var btnBuy = go.transform.Find("Button_Buy").GetComponent<Button>();
            var imgDouble = go.transform.Find("Img_Double");

            var cfg = cfgList[index];
            diamond.text = "+" + cfg.xuezuan;
            price.text = "¥" + cfg.price;

            icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.picture);
            icon.SetNativeSize();

            // Earlier handlers are cleared first, so an item that is filled again on a later
            // Refresh keeps a single Pay handler rather than gaining one per refresh.
            btnBuy.onClick.RemoveAllListeners();
            btnBuy.onClick.AddListener(()=> {
                QuickPay.inst.Pay(cfg);
            });

            // The marker is visible only while the player model reports a first charge for this
            // row's id.
            imgDouble.gameObject.SetActive(SingletonTemplate<ModelPlayer>.inst.IsFirstCharge(cfg.id));
        });
    }
}
