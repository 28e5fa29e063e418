/*
 * Shows a skill's icon from SkillConfig and, while its TipsTrigger is on, the PanelTipsSkill tips
 * anchored to this item.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skill twin of AblityItem: icon from SkillConfig, tips from PanelTipsSkill.
/// </summary>
[RequireComponent(typeof(TipsTrigger))]
public class SkillItem : MonoBehaviour
{
	public Image icon;

	private int _id;

	private void Awake()
	{
		GetComponent<TipsTrigger>().triggerEvent += OnTrigger;
	}

	public void Init(int id)
	{
		_id = id;
		SkillConfigItem item = SkillConfig.GetItem(_id);
		// An unknown id leaves the old sprite in place, but _id is already set, so the tips ask
		// for the new id.
		if (item == null)
		{
			return;
		}
		icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
	}

	private void OnTrigger(bool isTrigger)
	{
		if (isTrigger)
		{
			SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSkill>(base.transform as RectTransform, _id);
		}
		else
		{
			SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsSkill>();
		}
	}
}
