/*
 * Shows the mercenary list and a detail view for the chosen one, in one of two modes set by the
 * open parameter. With a callback, the confirm button passes the chosen id back and closes the
 * panel; without one, the upgrade section is shown instead. Selecting a row loads its config into
 * the detail view, and employee updates from the player model rebuild the list and reapply the
 * last selected index. The chosen id is held in _curSelect, where 0 means nothing is chosen.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelEmployee : UIPanel {

	public UISelectorList employeeList;
	/// <summary>
	/// Index into MercenaryConfig.list; starts at -1 and is reapplied after every list rebuild.
	/// </summary>
	private int _curSelectIndex = -1;
	public Text textName;
	public Image icon;
	public Text textCost;
	public Text textLevel;
	public Text textDesc;
	public Text textUpgradeCost;
	public Image imgUpgrade;
	public Material grayMat;

	public GameObject select;
	public GameObject upgrade;
	public Button btnAlone;
	public Button btnSure;
	public Button btnUpgrade;

	private Action<int> _selectCallback;
	private int _curSelect;

	protected override void Awake()
	{
		base.Awake();
		employeeList.SetSelectAction(OnSelectEmployee);
		btnSure.onClick.AddListener( OnBtnSureClick );
		btnUpgrade.onClick.AddListener( OnBtnUpgradeClick );
	}

	private void OnBtnSureClick() {
		_selectCallback?.Invoke(_curSelect);
		OnClose();
	}

	private void OnBtnUpgradeClick() {
		// 0 is the no-selection value set by RefreshEmployee, so no request is sent.
		if (_curSelect == 0) return;
		SingletonTemplate<ModelPlayer>.inst.C2SUpgradeEmployee(_curSelect);
	}

	protected override void AddListeners()
	{
		base.AddListeners();
		SingletonTemplate<ModelPlayer>.inst.onEmployeeUpdate += OnEmployeeUpdate;
	}

	protected override void RemoveListeners()
	{
		base.RemoveListeners();
		SingletonTemplate<ModelPlayer>.inst.onEmployeeUpdate -= OnEmployeeUpdate;
	}

	private void OnEmployeeUpdate() {
		RefreshList();
	}

	public override void OnOpen(params object[] param)
	{
		base.OnOpen(param);

		if (param.Length == 0) {
			_selectCallback = null;
		} else {
			// The first open parameter must be an Action<int>; any other type makes this cast
			// throw.
			_selectCallback = (Action<int>)param[0];
		}
		
		RefreshList();
		// Opens with no mercenary shown, so the standalone button is visible and confirm is
		// hidden.
		RefreshEmployee(null);
	}

	private void OnSelectEmployee(int index) {
		_curSelectIndex = index;
		var cfg = MercenaryConfig.list[_curSelectIndex];
		RefreshEmployee(cfg);
	}

	private void RefreshList() {
		employeeList.Refresh(MercenaryConfig.Count, (index, go)=>{
			var cfg = MercenaryConfig.list[index];
			go.GetComponent<UIEmployeeItem>().Init(cfg.id);
		});
		employeeList.SelectIndex(_curSelectIndex);
	}

	private void RefreshEmployee(MercenaryConfigItem cfg) {
		textName.gameObject.SetActive(cfg != null);
		icon.gameObject.SetActive(cfg != null);
		textCost.transform.parent.gameObject.SetActive(cfg != null);
		textLevel.gameObject.SetActive(cfg != null);
		textDesc.gameObject.SetActive(cfg != null);
		select.SetActive( _selectCallback != null );
		upgrade.SetActive( _selectCallback == null );
		btnAlone.gameObject.SetActive( cfg == null );
		btnSure.gameObject.SetActive( cfg != null );
		textUpgradeCost.gameObject.SetActive(cfg != null);
		_curSelect = cfg == null ? 0 : cfg.id;

		if (cfg != null) {
			var info = SingletonTemplate<ModelPlayer>.inst.GetEmployeeInfo( cfg.id );
			if (info == null) return;
			// The card shown follows the level: level 1 uses card[0], level 3 uses card[2].
			var cardCfg = CardConfig.GetItem(cfg.card[info.Level - 1]);
			textName.text = cardCfg.name;
			icon.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(cfg.picture);
			textDesc.text = CardUtil.GetCardDesc(cardCfg);
			textCost.text = cfg.price.ToString();
			textLevel.text = "Lv" + info.Level;
			textUpgradeCost.text = $"{SingletonTemplate<ModelPlayer>.inst.info.EmployeeCoin}/{cfg.upgradeCost}";

			// With three cards, level 3 is the cap, so the upgrade image is grayed and its button
			// disabled.
			bool isMax = info.Level >= cfg.card.Length;
			textUpgradeCost.gameObject.SetActive(!isMax);
			imgUpgrade.material = isMax ? grayMat : null;
			btnUpgrade.interactable = !isMax;
		}
	}
}
