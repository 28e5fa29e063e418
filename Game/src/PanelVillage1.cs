/*
 * Draws each village building as locked, or as unlocked at its level, and routes clicks to the
 * unlock or info panel; the village panel itself opens the miner and gift panels. A ViewBuilding
 * reads its config once in Start and subscribes to ModelPlayer updates for its building id. It
 * unsubscribes in OnDestroy, so each change to that building redraws it while the view exists.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ViewBuilding : MonoBehaviour, IPointerClickHandler
{
    public int buildingId;
    public Text textLevel;
    public RawImage lockImg;
    public Text textName;

    private UIFrameAnim _anim;
    private BuildingConfigItem _cfg;

    public void Start()
    {
        _anim = GetComponentInChildren<UIFrameAnim>();
        _cfg = BuildingConfig.GetItem(buildingId);
        Refresh(ModelPlayer.inst.GetBuildingInfo(buildingId));
        ModelPlayer.inst.AddBuildingListener(buildingId, Refresh);
    }

    private void OnDestroy()
    {
        ModelPlayer.inst.RemoveBuildingListener(buildingId, Refresh);
    }

    /// <summary>
    /// Does nothing without a config row; a null info means the building is not owned yet and shows
    /// the lock image.
    /// </summary>
    private void Refresh(BuildingInfo info)
    {
        if (_cfg == null)
        {
            return;
        }
        if (info != null)
        {
            _anim.Play();
            _anim.gameObject.SetActive(true);
            textLevel.gameObject.SetActive(true);
            textLevel.text = "Lv" + info.Level;
            lockImg.gameObject.SetActive(false);
        }
        else
        {
            lockImg.gameObject.SetActive(true);
            _anim.gameObject.SetActive(false);
            textLevel.gameObject.SetActive(false);
        }
        textName.text = _cfg.name;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Unlock state comes from IsBuildingUnlock, not from the info passed to Refresh.
        if (!ModelPlayer.inst.IsBuildingUnlock(buildingId))
        {
            PanelManager.inst.OpenPanel<PanelBuildingUnlock>(buildingId);
            return;
        }
        PanelManager.inst.OpenPanel<PanelBuildingInfo>(buildingId);
    }
}

public class PanelVillage1 : UIPanel
{
    public Button btnMiner;
    public Button btnGift;

    protected override void Awake()
    {
        base.Awake();
        btnMiner.onClick.AddListener(() =>
        {
            PanelManager.inst.OpenPanel<PanelMiner>();
        });

        btnGift.onClick.AddListener(() =>
        {
            // With no gifts the button does nothing.
            if (ModelPlayer.inst.info.Gifts.Count > 0)
            {
                PanelManager.inst.OpenPanel<PanelGift>();
            }
        });
    }
}
