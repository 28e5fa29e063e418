/*
 * Displays one battle skill. Init loads its icon and cost from the skill's config entry. Refresh
 * tracks the cold state from CoolDown and drives the cold and normal frame animations. A click
 * sends a use request to the battle model unless the item is cold, an enemy's, or locked through
 * SetLock. Tips open through the TipsTrigger, or from Update once a 0.4-second countdown started
 * by OnPointerDown runs out.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattleSkillItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public Image icon;

	public Text textCost;

	public UIFrameAnim turnToCold;

	public UIFrameAnim turnToNormal;

	public Text textCoolDown;

	public bool isEnemy;

	public Material grayMat;

	public BattleSkill skill;

	private float pressTime;

	private bool isCold;

	private bool _isLock;

	private void Awake()
	{
		turnToNormal.onFinished += delegate
		{
			turnToNormal.gameObject.SetActive(false);
		};
		GetComponent<TipsTrigger>().triggerEvent += delegate(bool isOn)
		{
			if (isOn)
			{
				SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSkill>(icon.transform as RectTransform, skill.SkillId);
			}
			else
			{
				SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsSkill>();
			}
		};
	}

	public void Init(BattleSkill skill)
	{
		SkillConfigItem item = SkillConfig.GetItem(skill.SkillId);
		if (item == null)
		{
			return;
		}
		icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.picture);
		// The cost badge (the text's parent) is hidden for skills whose cost is 0 or less.
		textCost.transform.parent.gameObject.SetActive(item.cost > 0);
		textCost.text = item.cost.ToString();
		// With isInit true, the cold or normal objects are set without playing their animation.
		Refresh(skill, isInit: true);
	}

	public void Refresh(BattleSkill skill, bool isInit = false)
	{
		if (!isCold && skill.CoolDown > 0)
		{
			turnToCold.gameObject.SetActive(true);
			turnToNormal.gameObject.SetActive(false);
			if (!isInit)
			{
				turnToCold.Play();
			}
			isCold = true;
			icon.gameObject.SetActive(false);
			textCost.transform.parent.gameObject.SetActive(false);
		}
		else if (isCold && skill.CoolDown == 0)
		{
			turnToCold.gameObject.SetActive(false);
			turnToNormal.gameObject.SetActive(true);
			if (!isInit)
			{
				turnToNormal.Play();
			}
			isCold = false;
			icon.gameObject.SetActive(true);
			// Shown again only for skills that cost something, as in Init.
			textCost.transform.parent.gameObject.SetActive(SkillConfig.GetItem(skill.SkillId).cost > 0);
		}
		else if (skill.SkillId == 1005 && !isInit)
		{
			// For skill id 1005 only, any later Refresh that is not a cooldown edge marks the item
			// cold and swaps in the gray material, so clicks stop sending use requests.
			isCold = true;
			icon.material = grayMat;
		}
		textCoolDown.gameObject.SetActive(skill.CoolDown > 0);
		textCoolDown.text = skill.CoolDown.ToString();
		this.skill = skill;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!isCold && !isEnemy && !_isLock)
		{
			SingletonTemplate<ModelBattle>.inst.C2SUseBattleSkill(skill.SkillId);
		}
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		pressTime = 0.4f;
	}
    public void SetLock(bool isLock)
    {
		_isLock = isLock;
	}
	private void Update()
	{
		if (pressTime <= 0f)
		{
			return;
		}
		// The countdown drops by frame time and opens the panel once, when it first reaches zero.
		// After that the early return keeps it idle.
		pressTime -= Time.deltaTime;
		if (pressTime <= 0f)
		{
			SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsSkill>(icon.transform as RectTransform, skill.SkillId);
		}
	}
}
