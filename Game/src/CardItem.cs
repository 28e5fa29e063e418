using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A card face: frame by card type, picture, cost on its element gem, name, description and count.
/// A click opens the card tips when isClickShowTips is set, then calls onClick with the card id; a
/// card showing its upgrade opens PanelCardInfoUpgrade instead, whose button runs the callback.
/// </summary>
public class CardItem : MonoBehaviour, IPointerClickHandler
{
    public Image background;
    public RawImage icon;
    public Image imgCost;
    public Text textCost;
    public Text textName;
    public Text textDescribe;
    public Text textCount;
    public Text textPrice;

    public bool isClickShowTips;
    public bool isShowUpgrade;
    public Action<int> onClick;

    private int _cardId;
    private int _nature;
    private string _lockInfo;
    private int _price;
    private bool _isEnough;
    private Action<int> _onUpgrade;

    public void Init(int cardId, int count, bool showCount)
    {
        CardConfigItem cfg = CardConfig.GetItem(cardId);
        Init(cardId, cfg.cost, cfg.nature, count, showCount);
    }

    /// <summary>
    /// Battle cards pass their current cost and element, which may differ from the config.
    /// </summary>
    public void Init(int cardId, int cost, int nature, int count, bool showCount)
    {
        _cardId = cardId;
        _nature = nature;
        CardConfigItem cfg = CardConfig.GetItem(cardId);
        background.sprite = ResourceManager.inst.LoadAsset<Sprite>(CardTypeConfig.GetItem(cfg.type).picture);
        icon.texture = ResourceManager.inst.LoadAsset<Texture>(cfg.picture);
        imgCost.sprite = ResourceManager.inst.LoadAsset<Sprite>(ElementConfig.GetItem(nature).picture);
        textCost.text = cost.ToString();
        textName.text = cfg.name;
        textDescribe.text = CardUtil.GetCardDesc(cfg);
        textCount.text = "x" + count;
        textCount.gameObject.SetActive(showCount);
    }

    public void SetGray(bool isGray)
    {
        background.color = isGray ? Color.gray : Color.white;
        icon.color = background.color;
    }

    /// <summary>
    /// The price shows only with isShowUpgrade and a callback, and is red when coins are short.
    /// The callback becomes onClick, so a null one also clears the click.
    /// </summary>
    public void SetUpgradeInfo(int price, bool isEnough, Action<int> onUpgrade)
    {
        onClick = onUpgrade;
        _price = price;
        _isEnough = isEnough;
        _onUpgrade = onUpgrade;
        textPrice.text = price.ToString();
        textPrice.color = isEnough ? Color.white : Color.red;
        textPrice.gameObject.SetActive(isShowUpgrade && onUpgrade != null);
    }

    public void SetLockInfo(string lockInfo)
    {
        _lockInfo = lockInfo;
    }

    /// <summary>
    /// Hand cards show their description only while they are being chosen.
    /// </summary>
    public void SetEnableCardInfo(bool enable)
    {
        textDescribe.gameObject.SetActive(enable);
    }

    public void ShowCardTips(CardlockConfigItem lockCfg)
    {
        PanelManager.inst.OpenPanel<PanelCardInfo>(transform as RectTransform, _cardId, _nature, _lockInfo, lockCfg);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isShowUpgrade && _onUpgrade != null)
        {
            PanelManager.inst.OpenPanel<PanelCardInfoUpgrade>(transform as RectTransform, _cardId, _price, _isEnough, _onUpgrade);
            return;
        }
        if (isClickShowTips)
        {
            ShowCardTips(null);
        }
        onClick?.Invoke(_cardId);
    }
}
