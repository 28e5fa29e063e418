/*
 * Displays one offering config as a card. Init stores the config, swaps between the locked and
 * unlocked backgrounds and loads the icon from the config's picture path. It colours the effect
 * text a cyan tint when evt is 1 and red otherwise. Select toggles the highlight.
 */
using Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIViewOfferingItem : MonoBehaviour
{
    public GameObject back;
    public GameObject backLock;
    public Image icon;
    public Text textName;
    public Text textEffect;
    public GameObject lockObj;
    public GameObject selectObj;

    public XianjiConfigItem cfg;

    public void Init(XianjiConfigItem cfg, bool isUnlock)
    {
        this.cfg = cfg;
        lockObj.SetActive(!isUnlock);
        backLock.SetActive(!isUnlock);
        back.SetActive(isUnlock);
        icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.picture);
        textName.text = cfg.name;
        textEffect.text = cfg.effect;
        textEffect.color = cfg.evt == 1 ? new Color(0.3254717f, 1f, 0.97f) : Color.red;
    }

    public void Select(bool select)
    {
        selectObj.SetActive(select);
    }
}
