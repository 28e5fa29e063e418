/*
 * Shows an ability's icon from its config entry. Through the required TipsTrigger, it opens an
 * ability tips panel anchored on this item while the trigger is on, and closes the panel when it
 * goes off.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(TipsTrigger))]
public class AblityItem : MonoBehaviour
{
	public Image icon;

	private int _id;

	private TipsTrigger _trigger;

	private void Awake()
	{
		_trigger = GetComponent<TipsTrigger>();
		_trigger.triggerEvent += OnTrigger;
	}

	public void Init(int id)
	{
		_id = id;
		AbilityConfigItem item = AbilityConfig.GetItem(_id);
		if (item == null)
		{
			// For an unknown id the old sprite stays, but _id is already set, so the tips panel
			// still opens with that id.
			return;
		}
		icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
	}

	private void OnTrigger(bool isTrigger)
	{
		if (isTrigger)
		{
			SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsAbility>(base.transform as RectTransform, _id);
		}
		else
		{
			SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsAbility>();
		}
	}
}
