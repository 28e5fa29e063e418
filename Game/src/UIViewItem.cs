/*
 * Shows one item as an icon and an optional count, and opens an item tooltip while its TipsTrigger
 * reports a trigger. RequireComponent makes sure a TipsTrigger exists, so Awake can subscribe
 * before Init supplies the item.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework;
using Framework.UI;

[RequireComponent(typeof(TipsTrigger))]
public class UIViewItem : MonoBehaviour
{
    public Image icon;
    public Text textCount;

    TipsTrigger _tipsTrigger;
    ItemInfo _item;
    private void Awake()
    {
        _tipsTrigger = GetComponent<TipsTrigger>();
        if(_tipsTrigger != null)
            _tipsTrigger.triggerEvent += OnTriggerItem;
    }

    public void Init(ItemInfo item)
    {
        _item = item;
        // Type 1 loads the picture named in ItemConfig; types 2 to 5 each load a fixed sprite; any
        // other type keeps the sprite already set.
        if(item.ItemType == 1)
        {
            var itemCfg = ItemConfig.GetItem(item.ItemId);
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(itemCfg.picture);
        } 
        else if(item.ItemType == 2)
        {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
        }
        else if(item.ItemType == 3)
        {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/101.png");
        }
        else if(item.ItemType == 4) 
        {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/105.png");
        } else if(item.ItemType == 5) {
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Coin/108.png");
        }

        // textCount is optional; with it, a count of 5 shows as x5.
        if(textCount != null)
        {
            textCount.text = "x" + item.ItemCount;
        }
    }

    private void OnTriggerItem(bool isTrigger)
    {
        // Tooltips exist only for type 1 items, and nothing happens before Init. A true trigger
        // opens PanelTipsItem anchored on this item's rect, false closes it.
        if(_item != null && _item.ItemType == 1)
        {
            if(isTrigger)
                PanelManager.inst.OpenPanel<PanelTipsItem>(transform as RectTransform, _item.ItemId);
            else
                PanelManager.inst.ClosePanel<PanelTipsItem>();
        }
    }
}
