/*
 * Lets the player pick a rune box from a selector list, set a purchase count of at least one and
 * send a buy request for that box and count. The select callback is registered before
 * SelectIndex(3) in OnOpen, so that selection loads the config from PackConfig.list and refreshes
 * the name, descriptions and diamond total.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelRuneBoxBuy : UIPanel
{
    public UISelectorList boxList;
    public Text textName;
    public Text[] textDesc;
    public Text textCount;
    public Text textDiamond;
    public Button btnSub;
    public Button btnAdd;
    public Button btnBuy;

    int _count;
    PackConfigItem _cfg;

    protected override void Awake()
    {
        base.Awake();

        btnSub.onClick.AddListener(OnBtnSubClick);
        btnAdd.onClick.AddListener(OnBtnAddClick);
        btnBuy.onClick.AddListener(OnBtnBuyClick);
    }

    void OnBtnSubClick()
    {
        if (_count > 1)
        {
            _count--;
            RefreshCount();
        }
    }

    void OnBtnAddClick()
    {
        _count++;
        RefreshCount();
    }

    void OnBtnBuyClick()
    {
        ModelPlayer.inst.C2SBuyRuneBox(_cfg.id, _count);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        _count = 1;

        boxList.SetSelectAction((index) =>
        {
            _cfg = PackConfig.list[index];
            Refresh();
        });
        boxList.SelectIndex(3);
    }

    void Refresh()
    {
        textName.text = _cfg.name;
        // The loop follows the config's desc array, so textDesc needs at least that many slots.
        for (int i = 0; i < _cfg.desc.Length; ++i)
        {
            textDesc[i].text = _cfg.desc[i];
        }
        RefreshCount();
    }

    void RefreshCount()
    {
        textCount.text = _count.ToString();
        // The total is count times the config's ke value; for example, a count of 3 with ke 50
        // shows 150.
        textDiamond.text = (_count * _cfg.ke).ToString();
    }
}
