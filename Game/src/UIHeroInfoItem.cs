/*
 * One hero slot in a hero picker. Init reads the hero's state from ModelPlayer and shows either an
 * owned hero with its icon and a selection toggle, or an add button plus a lock button while the
 * hero's building is locked. Turning the toggle on reports the hero id through the callback given
 * to Init.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Framework;
using Framework.UI;

public class UIHeroInfoItem : MonoBehaviour
{
    public Toggle toggle;
    public Button btnAdd;
    public Image icon;
    public Button btnLock;

    private int _heroId;
    private Action<int> _callback;

    private void Awake()
    {
        btnAdd.onClick.AddListener(OnBtnAddClick);
        toggle.onValueChanged.AddListener(OnToggleChange);    
        btnLock.onClick.AddListener(OnBtnLockClick);    
    }

    private void OnBtnLockClick() {
        var buildingId = ModelPlayer.inst.GetHeroBuildingId(_heroId);
        PanelManager.inst.OpenPanel<PanelBuildingUnlock>(buildingId);
    }

    /// <summary>
    /// Only the switch to on reports, so turning the toggle off calls nothing.
    /// </summary>
    private void OnToggleChange(bool isOn)
    {
        if(isOn) {
            _callback?.Invoke(_heroId);
        }
    }

    /// <summary>
    /// info null means the player does not own the hero; the toggle and icon are hidden then, and
    /// btnLock shows only if IsHeroBuildingUnlock returns false.
    /// </summary>
    public void Init(int heroId, Action<int> callback)
    {
        _heroId = heroId;
        _callback = callback;
        //获取英雄状态
        var info = ModelPlayer.inst.GetHeroInfo(_heroId);
        btnAdd.gameObject.SetActive(info == null);
        toggle.gameObject.SetActive(info != null);
        icon.enabled = info != null;
        var heroCfg = HeroConfig.GetItem(_heroId);
        if(info != null) {
            btnLock.gameObject.SetActive(false);
            icon.sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);
        } else {
            btnLock.gameObject.SetActive(!ModelPlayer.inst.IsHeroBuildingUnlock(heroId));
        }
    }


    private void OnBtnAddClick()
    {
        //根据heroId 找到建筑id
        foreach (var buildingCfg in BuildingConfig.list)
        {
            if (buildingCfg.hero2 == _heroId)
            {
                PanelManager.inst.OpenPanel<PanelHeroUnlock>(buildingCfg.id, 1);
            }
        }
    }
}
