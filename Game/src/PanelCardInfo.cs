/*
 * Shows a card's details (type background, art, cost, element, description and upgraded form) plus
 * optional lock info and an unlock entry. OnOpen takes a RectTransform and the card id, then
 * optionally an element, lock text and lock config, in that order. OnUnlockClick passes the lock
 * config to the card unlock panel and closes this one.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;
using GameConfig;

public class PanelCardInfo : UIPanel 
{
    public Image background;
    public RawImage icon;
    public Image imgCost;
    public Text textCost;
    public Text textName;
    public Text textDescribe;
    public Image imgType;
    public Text textType;
    public Image imgProperty;
    public Text textProperty;
    public Text textUp;
    public Text textLockInfo;
    public Text textUnlockCost;
    private RectTransform _root;
    private RectTransform _parent;
    private CardlockConfigItem _cardLockCfg;

    protected override void Awake()
    {
        base.Awake();
        _root = transform.Find("Root") as RectTransform;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // If the first argument is not a RectTransform, or the card id has no config, OnOpen
        // returns early and the widgets keep their previous content.
        if (!(param[0] is RectTransform))
        {
            return;
        }
        _parent = (RectTransform)param[0];
        int cardId = (int)param[1];
        CardConfigItem cfg = CardConfig.GetItem(cardId);
        if (cfg == null)
        {
            return;
        }

        CardTypeConfigItem cardTypeCfg = CardTypeConfig.GetItem(cfg.type);
        background.sprite = ResourceManager.inst.LoadAsset<Sprite>(cardTypeCfg.picture);
        icon.texture = ResourceManager.inst.LoadAsset<Texture>(cfg.picture);
        textCost.text = cfg.cost.ToString();

        int nature = cfg.nature;
        // Optional arguments are read by position, so passing a lock config at index 4 requires
        // the element and the lock text at indexes 2 and 3.
        if (param.Length > 2)
        {
            nature = (int)param[2];
        }
        string lockInfo = null;
        if (param.Length > 3)
        {
            lockInfo = (string)param[3];
        }
        if (param.Length > 4)
        {
            _cardLockCfg = (CardlockConfigItem)param[4];
        }

        textLockInfo.text = lockInfo;
        // The lock row shows only when a lock config is set, whatever lockInfo holds.
        textLockInfo.transform.parent.gameObject.SetActive(_cardLockCfg != null);
        textName.text = cfg.name;
        textDescribe.text = CardUtil.GetCardDesc(cfg);
        textType.text = cardTypeCfg.name;

        ElementConfigItem elementCfg = ElementConfig.GetItem(nature);
        // The element sprite path is built from the element number, and the element config also
        // supplies the cost icon.
        imgProperty.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Common/card_nature_" + nature + ".png");
        textProperty.text = elementCfg.name;
        imgCost.sprite = ResourceManager.inst.LoadAsset<Sprite>(elementCfg.picture);

        // An upgrade value of 0 means the card has no upgraded form, so the upgrade row is hidden;
        // otherwise the row shows the upgraded card's name.
        if (cfg.upgrade == 0)
        {
            textUp.transform.parent.gameObject.SetActive(false);
        }
        else
        {
            textUp.transform.parent.gameObject.SetActive(true);
            CardConfigItem upgradeCfg = CardConfig.GetItem(cfg.upgrade);
            textUp.text = upgradeCfg.name;
        }
        if (_cardLockCfg != null)
        {
            textUnlockCost.text = _cardLockCfg.unlockneed.ToString();
        }
    }

    public void OnUnlockClick()
    {
        // The lock config is passed as PanelCardUnlock's only argument, which that panel reads as
        // its CardlockConfigItem.
        PanelManager.inst.OpenPanel<PanelCardUnlock>(_cardLockCfg);
        OnClose();
    }
}
