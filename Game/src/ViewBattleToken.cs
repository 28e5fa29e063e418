/*
 * Displays one battle token as its icon plus an optional count. Clicks pass the token id to a
 * callback given by the caller. The attached tips trigger opens and closes a token tips panel.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ViewBattleToken : MonoBehaviour, IPointerClickHandler
{
    public Image icon;
    public Text textCount;

    private int _tokenId;
    private Action<int> _onClick;
    private TipsTrigger _trigger;

    private void Awake()
    {
        // Needs a TipsTrigger on the same GameObject, because its event drives OnTrigger.
        _trigger = GetComponent<TipsTrigger>();
        _trigger.triggerEvent += OnTrigger;
    }

    public void Init(int tokenId, int count, Action<int> onClick = null)
    {
        var tokenConfig = TokenConfig.GetItem(tokenId);
        if (tokenConfig == null)
        {
            // An unknown id returns early, so the previous id, callback and icon stay in place.
            return;
        }
        _onClick = onClick;
        _tokenId = tokenId;
        icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(tokenConfig.picture);
        icon.SetNativeSize();
        // A count of zero or below hides the label: 0 shows only the icon, while 3 shows "3".
        if (count > 0)
        {
            textCount.gameObject.SetActive(true);
            textCount.text = count.ToString();
        }
        else
        {
            textCount.gameObject.SetActive(false);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        _onClick?.Invoke(_tokenId);
    }

    private void OnTrigger(bool isTrigger)
    {
        if (isTrigger)
        {
            // The panel is anchored to this token's rect and gets the id most recently set by
            // Init.
            PanelManager.inst.OpenPanel<PanelTipsToken>(transform as RectTransform, _tokenId);
        }
        else
        {
            PanelManager.inst.ClosePanel<PanelTipsToken>();
        }
    }
}
