/*
 * Main village hub. Awake wires the buttons, and OnOpen fills currencies, name, building gold, red
 * points and which village panel is open. The listener pairs keep those views current as
 * ModelPlayer, ModelMail and ModelGuide raise updates. Most buttons just open another panel, while
 * the task and adventure buttons first check the running adventure to choose between resuming it
 * and opening a selection panel. RefreshRedPoint is reached from several events and from
 * RefreshCoin, so the red dots follow coin, sign-in, month card and mail changes.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelMain : UIPanel
{
    public CoinAnim goldAnim;

    public Button btnSetting;
    public Button btnMonthCard;
    public Button btnTask;
    public Button btnAdventure;
    public Text textDiamond;
    public Text textGold;
    public Text textMedicine;    //归元丹
    public Text textTickets;
    public Text textName;

    public Button btnCharge;
    public Button btnGold;
    public Button btnAddGold;
    public Text textReceiveGold;
    public Button btnSignIn;
    public Button btnProfession;

    public Button btnRuneStone;
    public Button btnEmployee;
    public Button btnCollection;
    public Button btnRuneBox;
    public Button btnMail;
    public Button btnMission;

    public Button btnDown;
    public Button btnUp;

    public Image imgAdventureBtn;
    public Image imgTaskBtn;

    public GameObject signInRedPoint;
    public GameObject monthCardRedPoint;
    public GameObject goldRedPoint;
    public GameObject mailRedPoint;

    public TipsTrigger goldTips;

    protected override void Awake()
    {
        base.Awake();

        btnSetting.onClick.AddListener(OnBtnSettingClick);
        btnTask.onClick.AddListener(OnBtnTaskClick);
        btnAdventure.onClick.AddListener(OnBtnAdventureClick);
        btnProfession.onClick.AddListener(OnBtnProfessionClick);
        btnRuneStone.onClick.AddListener(OnBtnRuneStoneClick);
        btnEmployee.onClick.AddListener(OnBtnEmployeeClick);
        btnDown.onClick.AddListener(OnBtnDownClick);
        btnUp.onClick.AddListener(OnBtnUpClick);
        btnCollection.onClick.AddListener(OnBtnCollectionClick);
        btnRuneBox.onClick.AddListener(OnBtnRuneBoxClick);

        btnCharge.onClick.AddListener(OnBtnChargeClick);
        btnGold.onClick.AddListener(OnBtnGoldClick);
        btnAddGold.onClick.AddListener(OnBtnAddGoldClick);
        btnMonthCard.onClick.AddListener(OnBtnMonthCardClick);
        btnSignIn.onClick.AddListener(OnBtnSignInClick);
        btnMail.onClick.AddListener(OnBtnMailClick);
        btnMission.onClick.AddListener(OnBtnMissionClick);

        // While the tip is active, PanelTipsGold opens anchored at the trigger's transform; it
        // closes when the trigger is released.
        goldTips.triggerEvent += (isTrigger) =>
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsGold>(goldTips.transform);
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsGold>();
            }
        };
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.onCoinUpdate += RefreshCoin;
        ModelPlayer.inst.onNameChange += RefreshName;
        ModelPlayer.inst.onBuildingUpdate += RefreshReceiveGold;
        ModelGuide.inst.onGuideFinished += OnGuideFinished;
        ModelPlayer.inst.onSignInUpdate += RefreshRedPoint;
        ModelPlayer.inst.onMonthCardUpdate += RefreshRedPoint;
        ModelMail.inst.onDeleteAllMail += RefreshRedPoint;
        ModelMail.inst.onReceivedAllMail += RefreshRedPoint;
    }

    /// <summary>
    /// Must remove exactly the handlers AddListeners added, or the models would keep invoking this
    /// panel's handlers.
    /// </summary>
    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.onCoinUpdate -= RefreshCoin;
        ModelPlayer.inst.onNameChange -= RefreshName;
        ModelPlayer.inst.onBuildingUpdate -= RefreshReceiveGold;
        ModelGuide.inst.onGuideFinished -= OnGuideFinished;
        ModelPlayer.inst.onSignInUpdate -= RefreshRedPoint;
        ModelPlayer.inst.onMonthCardUpdate -= RefreshRedPoint;
        ModelMail.inst.onDeleteAllMail -= RefreshRedPoint;
        ModelMail.inst.onReceivedAllMail -= RefreshRedPoint;
    }

    private void OnBtnMailClick()
    {
        PanelManager.inst.OpenPanel<PanelMail>();
    }

    private void OnBtnMissionClick()
    {
        PanelManager.inst.OpenPanel<PanelMission>();
    }

    private void OnGuideFinished()
    {
        // Sign-in and month card buttons are hidden while the guide runs (see OnOpen) and shown
        // once it finishes.
        btnSignIn.gameObject.SetActive(true);
        btnMonthCard.gameObject.SetActive(true);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        RefreshCoin();
        RefreshName();
        // The first argument must be a boxed bool: true opens village 1, false opens village 2.
        RefreshVillage((bool)param[0]);
        RefreshReceiveGold();
        RefreshRedPoint();
        btnSignIn.gameObject.SetActive(!ModelGuide.inst.IsInGuide());
        btnMonthCard.gameObject.SetActive(!ModelGuide.inst.IsInGuide());

        AdventureInfo info = ModelAdventure.inst.adventureInfo;
        // For a paused adventure, a task adventure swaps the task button sprite; any other swaps
        // the adventure button sprite.
        if(info != null && info.IsPause)
        {
            if(info.IsTask)
            {
                imgTaskBtn.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Village/backtask.png");
            }
            else
            {
                imgAdventureBtn.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Village/backadv.png");
            }
        }
    }

    void OnBtnSignInClick()
    {
        PanelManager.inst.OpenPanel<PanelSignIn>();
    }

    void OnBtnMonthCardClick()
    {
        PanelManager.inst.OpenPanel<PanelMonthCard>();
    }

    private void OnBtnAddGoldClick()
    {
        PanelManager.inst.OpenPanel<PanelGetGold>();
    }

    void OnBtnGoldClick()
    {
        // The coin animation plays only when the receive request reports success.
        if (ModelPlayer.inst.C2SReceiveGold())
        {
            goldAnim.Play();
        }
    }

    void OnBtnChargeClick()
    {
        PanelManager.inst.OpenPanel<PanelCharge>();
    }

    void RefreshName()
    {
        textName.text = ModelPlayer.inst.info.Name;
    }

    void RefreshReceiveGold()
    {
        textReceiveGold.text = ModelPlayer.inst.GetBuildingGold().ToString();
        // Disabling the Button component stops clicks but leaves it visible; RefreshCoin applies
        // the same rule of building gold above 0.
        btnGold.enabled = ModelPlayer.inst.GetBuildingGold() > 0;
    }

    void RefreshVillage(bool isVillage1)
    {
        // Exactly one village panel stays open. The down button shows on village 1 and leads to
        // village 2, and the up button does the reverse.
        if (isVillage1)
        {
            PanelManager.inst.OpenPanel<PanelVillage1>();
            PanelManager.inst.ClosePanel<PanelVillage2>();
        }
        else
        {
            PanelManager.inst.OpenPanel<PanelVillage2>();
            PanelManager.inst.ClosePanel<PanelVillage1>();
        }

        btnDown.gameObject.SetActive(isVillage1);
        btnUp.gameObject.SetActive(!isVillage1);
    }

    void RefreshCoin()
    {
        // Reads the current PlayerInfo on each call, so it can be hooked straight to onCoinUpdate.
        PlayerInfo info = ModelPlayer.inst.info;
        textDiamond.text = info.Diamond.ToString();
        textGold.text = info.Gold.ToString();
        btnGold.enabled = ModelPlayer.inst.GetBuildingGold() > 0;
        textMedicine.text = info.ResurgenceMedicine.ToString();
        textTickets.text = info.ArenaTickets.ToString();

        RefreshRedPoint();
    }

    void OnBtnSettingClick()
    {
        PanelManager.inst.OpenPanel<PanelGameSetting>(PanelGameSetting.SettingType.Main);
    }
    //委托
    void OnBtnTaskClick()
    {
        // An active task adventure is resumed by entering Adventure state. Otherwise, existing
        // task adventures open PanelTaskMain and none opens PanelTask.
        AdventureInfo adventureInfo = ModelAdventure.inst.adventureInfo;
        if (adventureInfo != null && adventureInfo.IsTask)
        {
            GameStateManager.inst.EnterState(GameState.Adventure);
        }
        else if (ModelTask.inst.data.TaskAdventures.Count > 0)
        {
            PanelManager.inst.OpenPanel<PanelTaskMain>();
        }
        else
        {
            PanelManager.inst.OpenPanel<PanelTask>();
        }
    }

    //冒险按钮
    void OnBtnAdventureClick()
    {
        AdventureInfo info = ModelAdventure.inst.adventureInfo;
        // A task adventure only shows a message; any other adventure, paused or not, is entered
        // directly; with none, PanelAdventure opens.
        if (info != null)
        {
            if (info.IsTask)
            {
                ModelMessage.inst.ShowTopMessage("当前正在进行通缉任务");
                return;
            }
            else
            {
                GameStateManager.inst.EnterState(GameState.Adventure);
            }
        }
        else
        {
            PanelManager.inst.OpenPanel<PanelAdventure>();
        }
    }

    void OnBtnProfessionClick()
    {
        PanelManager.inst.OpenPanel<PanelHeroInfo>();
    }

    void OnBtnRuneStoneClick()
    {
        PanelManager.inst.OpenPanel<PanelRuneStone>();
    }

    void OnBtnEmployeeClick()
    {
        PanelManager.inst.OpenPanel<PanelEmployee>();
    }

    void OnBtnDownClick()
    {
        // Both village switch buttons play the same sound before swapping.
        Framework.SingletonBehaviour<AudioManager>.inst.Play("mainturn");
        this.RefreshVillage(false);
    }

    private void OnBtnUpClick()
    {
        Framework.SingletonBehaviour<AudioManager>.inst.Play("mainturn");
        this.RefreshVillage(true);
    }

    void OnBtnCollectionClick()
    {
        PanelManager.inst.OpenPanel<PanelCollection>();
    }

    //万宝楼
    void OnBtnRuneBoxClick()
    {
        PanelManager.inst.OpenPanel<PanelRuneBox>();
    }

    void RefreshRedPoint()
    {
        // Each dot mirrors one model check; gold uses the same above-zero building gold test as
        // the gold button.
        signInRedPoint.SetActive(ModelPlayer.inst.CanSignIn());
        monthCardRedPoint.SetActive(ModelPlayer.inst.CanReceiveMonthCard());
        goldRedPoint.SetActive(ModelPlayer.inst.GetBuildingGold() > 0);
        mailRedPoint.SetActive(ModelMail.inst.CanReceive());
    }
}
