/*
 * Shows a card detail pop-up beside an anchor. Show fills the name, cost, description, type,
 * element and upgrade target from the card, card type and element configs. It then places the view
 * below the anchor and tweens it upward while scaling and fading it in. Hide deactivates the view
 * and kills its transform and CanvasGroup tweens.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using Framework;

public class HandCardInfo : MonoBehaviour
{
	public Image background;
	public RawImage icon;
	public Image imgCost;
	public Text textCost;
	public Text textName;
	public Text textDescribe;
	public Image imgType;
	public Text textType;
	public Image imgProperty;
	public Text textProperty;
	public Text textUp;

	private float tweenDuration = 0.2f;
	private CardlockConfigItem _cardLockCfg;
	private RectTransform _parent;
	/// <summary>
	/// Fetched from the same GameObject in Awake. Show and Hide both use it.
	/// </summary>
	private CanvasGroup canvasGroup;

	private void Awake()
	{
		canvasGroup = this.GetComponent<CanvasGroup>();
	}

	/// <summary>
	/// param[0] is the anchor RectTransform and param[1] the card id. An optional int in param[2]
	/// replaces the card's own nature when picking the element config and sprites. An unknown card
	/// id returns before anything changes.
	/// </summary>
	public void Show(params object[] param)
	{
		int cardId = (int) param[1];
		CardConfigItem cardConfigItem = CardConfig.GetItem(cardId);
		if (cardConfigItem == null)
		{
			return;
		}

		var cardTypeConfig = CardTypeConfig.GetItem(cardConfigItem.type);
		background.sprite = ResourceManager.inst.LoadAsset<Sprite>(cardTypeConfig.picture);
		icon.texture = ResourceManager.inst.LoadAsset<Texture>(cardConfigItem.picture);
		textCost.text = cardConfigItem.cost.ToString();

		int showNature = cardConfigItem.nature;

		if (param.Length > 2)
		{
			showNature = (int) param[2];
		}

		if (param.Length > 3)
		{
			_ = (string) param[3];
		}

		textName.text = cardConfigItem.name;
		textDescribe.text = CardUtil.GetCardDesc(cardConfigItem);
		textType.text = cardTypeConfig.name;
		ElementConfigItem elementCfg = ElementConfig.GetItem(showNature);
		imgProperty.sprite = ResourceManager.inst.LoadAsset<Sprite>(string.Format("UI/Sprites/Common/card_nature_{0}.png", showNature));
		textProperty.text = elementCfg.name;
		imgCost.sprite = ResourceManager.inst.LoadAsset<Sprite>(elementCfg.picture);
		if (cardConfigItem.upgrade == 0)
		{
			textUp.transform.parent.gameObject.SetActive(false);
		}
		else
		{
			textUp.transform.parent.gameObject.SetActive(true);
			CardConfigItem upCardCfg = CardConfig.GetItem(cardConfigItem.upgrade);
			textUp.text = upCardCfg.name;
		}
		_parent = (RectTransform) param[0];
		// A null or destroyed anchor leaves the contents filled but the view not activated.
		if (!_parent)
		{
			return;
		}

		Vector3 pPos = _parent.position;
		gameObject.SetActive(true);
		RectTransform rt = gameObject.transform as RectTransform;
		// Example: an anchor at y 1 starts the view at y -2 and tweens it to y 4.2 over 0.2
		// seconds, while scale goes from 0.6 to 0.9 and alpha from 0.2 to 1.
		rt.position = new Vector3(pPos.x + 0.7f, pPos.y - 3f, pPos.z);
		rt.DOMoveY(pPos.y + 3.2f, tweenDuration);
		rt.localScale = new Vector3(0.6f, 0.6f, 1.0f);
		rt.DOScale(new Vector3(0.9f, 0.9f, 1.0f), tweenDuration);

		canvasGroup.alpha = 0.2f;
		canvasGroup.DOFade(1.0f, tweenDuration);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		(gameObject.transform as RectTransform).DOKill();
		canvasGroup.DOKill();
	}
}
