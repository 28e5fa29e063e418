using System;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One rune stone: icon, level and an equipped mark. A null info leaves an empty slot; a click
/// calls onClick with the info, when one is given.
/// </summary>
public class RuneStoneItem : MonoBehaviour, IPointerClickHandler
{
    public Image icon;
    public Text textLevel;
    public GameObject equiped;

    private RuneStoneInfo _info;
    private Action<RuneStoneInfo> _onClick;

    public void Init(RuneStoneInfo info, Action<RuneStoneInfo> onClick)
    {
        _info = info;
        _onClick = onClick;
        icon.gameObject.SetActive(info != null);
        textLevel.gameObject.SetActive(info != null);
        equiped.SetActive(info != null && info.EquipCount > 0);
        if (info == null)
        {
            return;
        }
        icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(RuneConfig.GetItem(info.Id).picture);
        textLevel.text = "Lv" + info.Level;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        _onClick?.Invoke(_info);
    }
}
