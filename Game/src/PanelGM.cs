/*
 * A developer panel that sends test commands to the server, changes some game state locally and
 * opens itself by keyboard or touch. Awake binds each button to one handler. Most handlers build a
 * C2S request, set at most one field from an input field or a fixed bool, and pass it to
 * NetworkManager.Send. Others act on the client: logout, disconnect, entering the battle test
 * state and advancing the guide. Visibility rests on root: OnOpen hides it and picks the adventure
 * or battle section, the close button hides it, and Update toggles it with F2 or shows it on a
 * two-finger spread tracked in distance across frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Framework.UI;
using Framework;

/// <summary>
/// Developer panel. Most buttons send one GM request; it opens with F2 or with a two-finger spread.
/// </summary>
public class PanelGM : UIPanel
{
    /// <summary>
    /// Awake uses each of these buttons without a null check, so one left unassigned throws and
    /// stops the listeners after it from being added.
    /// </summary>
    public Button btnGM;
    public Button btnClose;
    public Button btnOneKey;
    public Button btnBattleTest;
	public Button btnUnlockAllAdventure;
	public Button btnAddAllRuneStones;
    public Button btnDungeonOneKey;
    public Button btnLadderCooldown;
    public Button btnLadderOneKey;
    public Button btnDisconnect;
    public Button btnLogout;
    public Button btnBuyMonthCard;

    /// <summary>
    /// Its active state is whether the panel is open: OnOpen and the close button hide it, F2
    /// toggles it, and the spread gesture shows it.
    /// </summary>
    public GameObject root;

    [Header("adventure")]
    public GameObject adventrue;
    public InputField inputFieldAdventureExp;
	public InputField inputFieldAdventureHp;
	public InputField inputFieldAdventureMp;
	public Button btnAddAdventureExp;
	public Button btnAddAdventureHp;
	public Button btnAddAdventureMp;
	public Button btnAdventureWin;
    public Button btnAddEquipCount;
    public Button btnAddItemCount;
    public Button btnRefreshCell;
    public Button btnAddCoin;

    [Header("battle")]
    public GameObject battle;
    public Button btnWin;
    public Button btnLose;
    
    /// <summary>
    /// Starting distance in pixels of the current two-finger touch, kept across frames; 0 means no
    /// start has been recorded.
    /// </summary>
    private float distance;
    /// <summary>
    /// A two-finger spread must grow by more than this many pixels from its starting distance to
    /// open the panel.
    /// </summary>
    private float disOffset = 300f;

    [Header("Guide")]
    public InputField guideInput;
    public Button btnSaveGuide;

    [Header("Guide")]
    public InputField buildingGoldInput;
    public Button btnBuildingGold;

    protected override void Awake()
    {
        base.Awake();
        // The GM button is destroyed at start, so OnBtnGMClick is never connected here.
        Destroy(btnGM.gameObject);
        btnClose.onClick.AddListener(OnBtnCloseClick);
        btnOneKey.onClick.AddListener(OnBtnOneKeyClick);
        btnBattleTest.onClick.AddListener(OnBtnBattleTestClick);
        btnUnlockAllAdventure.onClick.AddListener(OnBtnUnlockAllAdventureClick);
		btnAddAllRuneStones.onClick.AddListener(OnBtnAddAllRuneStonesClick);
        btnDungeonOneKey.onClick.AddListener(OnBtnDungeonOneKeyClick);
        btnLadderCooldown.onClick.AddListener(OnBtnLadderCooldownClick);
        btnLadderOneKey.onClick.AddListener(OnBtnLadderOneKey);
        btnDisconnect.onClick.AddListener(OnBtnDisconnectClick);
        btnLogout.onClick.AddListener(OnBtnLogoutClick);
        btnBuyMonthCard.onClick.AddListener(OnBtnBuyMonthCard);

        btnAddAdventureExp.onClick.AddListener(OnBtnAddAdventureExpClick);
		btnAddAdventureHp.onClick.AddListener(OnBtnAddAdventureHpClick);
		btnAddAdventureMp.onClick.AddListener(OnBtnAddAdventureMpClick);
		btnAdventureWin.onClick.AddListener(OnBtnAdventureWinClick);
        btnAddEquipCount.onClick.AddListener(OnBtnAddEquipCountClick);
        btnAddItemCount.onClick.AddListener(OnBtnAddItemCountClick);
        btnRefreshCell.onClick.AddListener(OnBtnRefreshCellClick);
        btnAddCoin.onClick.AddListener(OnBtnAddCoinClick);

        btnWin.onClick.AddListener(OnButtonWinClick);
        btnLose.onClick.AddListener(OnButtonLoseClick);

        btnSaveGuide.onClick.AddListener(OnBtnSaveGuideClick);

        btnBuildingGold.onClick.AddListener(OnBtnBuildingGoldClick);
    }

    /// <summary>
    /// Like the other handlers that read no input, this sends the request with no field set, so
    /// each click sends an identical message.
    /// </summary>
    private void OnBtnAddCoinClick() {
        C2SAddAdventureCoin req = new C2SAddAdventureCoin();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnBuyMonthCard() {
        C2SGMBuyMonthCard req = new C2SGMBuyMonthCard();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnBuildingGoldClick() {
        C2SGMAddBuildingGoldTime req = new C2SGMAddBuildingGoldTime();
        // int.Parse throws on empty or non-numeric input; the same applies to the other numeric
        // fields.
        req.Second = int.Parse(buildingGoldInput.text);
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    /// <summary>
    /// Unlike the numeric fields, the id is not sent to the server; it goes to ModelGuide on the
    /// client.
    /// </summary>
    private void OnBtnSaveGuideClick() {
        int id = int.Parse(guideInput.text);
        var cfg = TutorialConfig.GetItem(id);
        // Unknown tutorial ids are ignored rather than sent on.
        if( cfg == null ) return;
        // For example, input "5" with a TutorialConfig item for 5 calls Next(5); input "5" with no
        // such item does nothing.
        SingletonTemplate<ModelGuide>.inst.Next( id );
    }

    private void OnBtnLogoutClick() {
        SingletonTemplate<ModelLogin>.inst.ReturnLogin();
    }

    private void OnBtnDisconnectClick() {
        SingletonBehaviour<NetworkManager>.inst.Disconnect();
    }

    private void OnBtnLadderOneKey() {
        C2SGMLadderOneKey req = new C2SGMLadderOneKey();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnLadderCooldownClick() {
        C2SGMClearLadderCooldown req = new C2SGMClearLadderCooldown();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnDungeonOneKeyClick() {
        C2SGMDungeonOneKey req = new C2SGMDungeonOneKey();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnAddEquipCountClick() {
        C2SGMAddEquipCount req = new C2SGMAddEquipCount();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnRefreshCellClick() {
        C2SGMRefreshCell req = new C2SGMRefreshCell();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnAddItemCountClick() {
        C2SGMAddItemCount req = new C2SGMAddItemCount();
        SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnAdventureWinClick() {
		C2SGMAdventureWin req = new C2SGMAdventureWin();
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

    /// <summary>
    /// Win and lose share C2SGMBattleEnd and differ only in IsWin.
    /// </summary>
    private void OnButtonWinClick() {
		C2SGMBattleEnd req = new C2SGMBattleEnd();
		req.IsWin = true;
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

    private void OnButtonLoseClick() {
		C2SGMBattleEnd req = new C2SGMBattleEnd();
		req.IsWin = false;
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

    private void OnBtnAddAdventureExpClick() {
		C2SAddAdventureExp req = new C2SAddAdventureExp();
		// int.Parse takes a leading sign, so "100" sends 100 and "-50" sends -50.
		req.Exp = int.Parse(inputFieldAdventureExp.text);
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

	private void OnBtnAddAdventureHpClick() {
		C2SAddAdventureHp req = new C2SAddAdventureHp();
		req.Hp = int.Parse(inputFieldAdventureHp.text);
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

	private void OnBtnAddAdventureMpClick() {
		C2SAddAdventureMp req = new C2SAddAdventureMp();
		req.Mp = int.Parse(inputFieldAdventureMp.text);
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Only the section matching the current game state ("Adventure" or "Battle") is shown; the
        // root starts hidden.
        root.SetActive(false);
        adventrue.SetActive(GameStateManager.inst.currentState == GameState.Adventure);
        battle.SetActive(GameStateManager.inst.currentState == GameState.Battle);
    }

    /// <summary>
    /// This only shows root, and nothing in Awake binds it to a click.
    /// </summary>
    private void OnBtnGMClick()
    {
        root.SetActive(true);
    }

    private void OnBtnCloseClick()
    {
        root.SetActive(false);
    }

    private void OnBtnOneKeyClick()
    {
        C2SGMOneKey req = new C2SGMOneKey();
		SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

    private void OnBtnBattleTestClick()
    {
        // This changes the local game state directly and sends no request.
        GameStateManager.inst.EnterState(GameState.BattleTest);
    }

    private void OnBtnUnlockAllAdventureClick()
    {
        C2SGMUnlockAllAdventure req = new C2SGMUnlockAllAdventure();
		SingletonBehaviour<NetworkManager>.inst.Send( req );
    }

	private void OnBtnAddAllRuneStonesClick()
	{
		C2SAddAllRuneStones req = new C2SAddAllRuneStones();
		SingletonBehaviour<NetworkManager>.inst.Send( req );
	}

    /// <summary>
    /// The F2 check comes before the root check, so F2 can close the panel as well as open it.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.F2))
        {
            root.SetActive(!root.activeSelf);
        }
        // While the panel is open only F2 is handled, and the gesture tracking stops.
        if (root.activeSelf)
            return;
        if (Input.touchCount == 2)
        {
            Vector2 t1 = Input.GetTouch(0).position;
            Vector2 t2 = Input.GetTouch(1).position;
            // The distance is in screen pixels, the unit used by touch positions.
            float dis = Vector2.Distance(t1,t2);
            // A distance of 0 means no gesture yet, so the first two-finger frame records the
            // starting distance.
            if (distance == 0)
            {
                distance = dis;
            }
            else
            {
                // Example: a start of 200 px and a later 520 px give 320, above 300, so the panel
                // opens; 480 px gives 280 and does not. Bringing the fingers together gives a
                // negative difference and never opens it.
                if (dis - distance > disOffset)
                {
                     // Once root is active, later frames return early, so distance keeps this
                     // start value; if both fingers stay down after the panel is closed, the
                     // spread is still measured from it.
                     root.SetActive(true);
                }
            }
        }
        else
        {
            // Any touch count other than two resets the gesture.
            distance = 0;
        }
    }

}
