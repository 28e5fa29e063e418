/*
 * Shows a mercenary's unlock details and cost for the id given as the first open parameter, and
 * sends an unlock request for that id when the button is pressed. The panel closes itself when the
 * player model reports an employee update.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelEmployeeUnlock : UIPanel
{
    public Text textName;
    public Image icon;
    public Text textDesc;
    public Button btnUnlock;
    public Text textCost;

    int _id;

    protected override void Awake()
    {
        base.Awake();
        btnUnlock.onClick.AddListener(OnBtnUnlockClick);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelPlayer>.inst.onEmployeeUpdate += OnClose;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelPlayer>.inst.onEmployeeUpdate -= OnClose;
    }

    private void OnBtnUnlockClick()
    {
        SingletonTemplate<ModelPlayer>.inst.C2SUnlockEmployee(_id);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        _id = (int)param[0];

        var merConfigItem = MercenaryConfig.GetItem(_id);
        // An unknown id returns early, leaving the texts and icon from the previous opening in
        // place.
        if (merConfigItem == null)
        {
            return;
        }

        // The name and description come from the card config of the first card listed for the
        // mercenary.
        CardConfigItem cardConfig = CardConfig.GetItem(merConfigItem.card[0]);

        textName.text = cardConfig.name;
        icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(merConfigItem.picture);
        textDesc.text = CardUtil.GetCardDesc(cardConfig);
        textCost.text = merConfigItem.goldcost.ToString();
    }
}
