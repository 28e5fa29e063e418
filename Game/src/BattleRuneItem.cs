/*
 * Displays one battle rune. Init loads the icon from the rune's config entry, then Refresh
 * switches between the ready and cooling-down visuals as the rune's CoolDown changes. A
 * TipsTrigger on the same object shows rune tips with the rune's id and level. A click asks the
 * battle model to use the rune, but only when it is not cold and not an enemy's.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BattleRuneItem : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
{
	public Image icon;

	public UIFrameAnim turnToCold;

	public UIFrameAnim turnToNormal;

	public Text textCoolDown;

	public bool isEnemy;

	public BattleRune rune;

	private float pressTime;

	private bool isCold;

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
				SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTipsRune>(base.transform, rune.RuneId, rune.Level);
			}
			else
			{
				SingletonTemplate<PanelManager>.inst.ClosePanel<PanelTipsRune>();
			}
		};
	}

	public void Init(BattleRune rune)
	{
		this.rune = rune;
		RuneConfigItem item = RuneConfig.GetItem(rune.RuneId);
		if (item == null)
		{
			return;
		}
		icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(item.skillpicture);
		Refresh(rune, isInit: true);
	}

	public void Refresh(BattleRune rune, bool isInit = false)
	{
		// Only edges change the visuals. For example, CoolDown going 0 to 2 enters here and hides
		// the icon. Going 2 to 1 matches neither branch and only updates the text. Going 1 to 0
		// takes the next branch.
		if (!isCold && rune.CoolDown > 0)
		{
			turnToCold.gameObject.SetActive(true);
			turnToNormal.gameObject.SetActive(false);
			if (!isInit)
			{
				turnToCold.Play();
			}
			isCold = true;
			icon.gameObject.SetActive(false);
		}
		else if (isCold && rune.CoolDown == 0)
		{
			turnToCold.gameObject.SetActive(false);
			turnToNormal.gameObject.SetActive(true);
			if (!isInit)
			{
				turnToNormal.Play();
			}
			isCold = false;
			icon.gameObject.SetActive(true);
		}
		textCoolDown.gameObject.SetActive(rune.CoolDown > 0);
		textCoolDown.text = rune.CoolDown.ToString();
		this.rune = rune;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		if (!isCold && !isEnemy)
		{
			SingletonTemplate<ModelBattle>.inst.C2SUseBattleRune(rune.RuneId);
		}
	}
}
