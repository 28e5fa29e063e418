/*
 * Lets the player choose a gold amount in steps and sends a buy request for it, showing the
 * diamond price alongside. The amount starts at MIN_GOLD on every open, and only the left button
 * lowers it.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelGetGold : UIPanel
{
    const int MIN_GOLD = 10;

    public Text textNumber;
    public Button btnLeft;
    public Button btnRight;
    public Button btn100;
    public Button btn1000;
    public Button btn10000;
    public Button btnBuy;
    public Text textDiamond;

    int _gold;

    protected override void Awake()
    {
        base.Awake();
        btnLeft.onClick.AddListener(OnBtnLeftClick);
        btnRight.onClick.AddListener(OnBtnRightClick);
        btn100.onClick.AddListener(OnBtn100Click);
        btn1000.onClick.AddListener(OnBtn1000Click);
        btn10000.onClick.AddListener(OnBtn10000Click);
        btnBuy.onClick.AddListener(OnBtnBuyClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        _gold = MIN_GOLD;
        Refresh();
    }

    private void Refresh()
    {
        textNumber.text = _gold.ToString();
        // The price is gold divided by MIN_GOLD with integer division, so 1010 gold shows 101.
        textDiamond.text = (_gold / MIN_GOLD).ToString();
    }

    private void OnBtnLeftClick()
    {
        // The amount is lowered only while it is above MIN_GOLD, so this button never takes it
        // below 10; at 10 the click does nothing.
        if (_gold > MIN_GOLD)
        {
            _gold -= MIN_GOLD;
            Refresh();
        }
    }

    private void OnBtnRightClick()
    {
        _gold += MIN_GOLD;
        Refresh();
    }

    private void OnBtn100Click()
    {
        _gold += 100;
        Refresh();
    }

    private void OnBtn1000Click()
    {
        _gold += 1000;
        Refresh();
    }

    private void OnBtn10000Click()
    {
        _gold += 10000;
        Refresh();
    }

    private void OnBtnBuyClick()
    {
        SingletonTemplate<ModelPlayer>.inst.C2SBuyGold(_gold);
    }
}
