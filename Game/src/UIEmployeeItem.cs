/*
 * Displays one mercenary slot and its lock state, and opens the unlock panel for the stored id
 * from its add button. A mercenary the player lacks stays locked unless its required building is
 * unlocked and, when mercenaryNeed is above zero, that required mercenary is owned; unowned slots
 * cannot be selected.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class UIEmployeeItem : MonoBehaviour {

	public Image icon;
	public Button btnAdd;
	public GameObject lockObj;
	public UISelectorItem selectorItem;

	private int _id;

	private void Awake()
	{
		btnAdd.onClick.AddListener( OnBtnAddClick );
	}

	private void OnBtnAddClick() {
		SingletonTemplate<PanelManager>.inst.OpenPanel<PanelEmployeeUnlock>(_id);
	}

	public void Init(int id) {
		_id = id;
		var cfg = MercenaryConfig.GetItem(_id);

		icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.pictureSmall);

		if (SingletonTemplate<ModelPlayer>.inst.GetEmployeeInfo( _id ) == null) {
			bool buildingUnlock = SingletonTemplate<ModelPlayer>.inst.IsBuildingUnlock(cfg.buildingNeed);
			if (buildingUnlock && cfg.mercenaryNeed > 0) {
				buildingUnlock = SingletonTemplate<ModelPlayer>.inst.GetEmployeeInfo(cfg.mercenaryNeed) != null;
			}

			lockObj.SetActive(!buildingUnlock);
			btnAdd.gameObject.SetActive(buildingUnlock);
			selectorItem.trigger.enabled = false;
		} else {
			lockObj.SetActive(false);
			btnAdd.gameObject.SetActive(false);
			selectorItem.trigger.enabled = true;
		}
	}
}
