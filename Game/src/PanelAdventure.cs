/*
 * Drives the adventure level-select panel, which shows the area config six slots per page. OnOpen
 * resets to the first page and calls RefreshList. RefreshList fills each slot from the config and
 * the model's unlock and progress data, then selects one slot through the handler registered with
 * SetSelectAction. OnChooseLevel stores the chosen level id in _curSelectId and fills the detail
 * texts and the hero challenge rows. The Go button and each hero row send that stored id, with a
 * hero picked in PanelHeroInfo, to C2SEnterAdventure.
 */
using UnityEngine;
using Framework.UI;
using UnityEngine.UI;
using Framework;

public class PanelAdventure : UIPanel
{
	public UISelectorList uiListLevel;
	public Button btnLeft;
	public Button btnRight;
	public Button btnGo;
	public Text textPage;
	public Text textTotalScore;
	public Text textScore;
	public Text textNewresult;
	public Text textPassTitle;
	public GameObject passedObj;
	public UIList heroList;
	public GameObject proCount1;

	/// <summary>
	/// _curPage is zero-based, so the page label shows _curPage + 1, and GetLevelIdByIndex offsets
	/// ids by it.
	/// </summary>
	private int _curPage;
	private int _maxPage;

	/// <summary>
	/// Read when a callback fires, not when it is built, so the request always carries the latest
	/// chosen level.
	/// </summary>
	private int _curSelectId;

	protected override void Awake()
	{
		base.Awake();

		// If any of these references is missing, the method returns before wiring the buttons and
		// before computing _maxPage. The buttons then do nothing and _maxPage stays 0.
		if (uiListLevel == null
			|| btnLeft == null
			|| btnRight == null
			|| textPage == null
			|| textTotalScore == null
			|| textScore == null
			|| textNewresult == null
			|| textPassTitle == null
			|| passedObj == null
			|| btnGo == null
			)
        {
            Debug.LogError("PanelAdventure 组件未绑定");
            return;
        }
        btnLeft.onClick.AddListener(OnBtnLeftClick);
		btnRight.onClick.AddListener(OnBtnRightClick);
		btnGo.onClick.AddListener(OnBtnGoClick);

		// Six levels per page, so 13 areas give 3 pages.
		_maxPage = Mathf.CeilToInt(AdvanAreaConfig.Count / 6f);
	}

	private void OnBtnGoClick()
    {
        // 开始冒险
        SingletonBehaviour<AudioManager>.inst.Play("walk");
		// Hero id 0 opens the hero panel with no preset hero; the chosen id is sent with the
		// selected level.
		PanelManager.inst.OpenPanel<PanelHeroInfo>(0, (System.Action<int>)(id =>
		{
			SingletonBehaviour<AudioManager>.inst.Play("risestart");
			// The hero id comes from PanelHeroInfo's callback; the level id is the one selected
			// when the hero is confirmed.
			SingletonTemplate<ModelAdventure>.inst.C2SEnterAdventure(_curSelectId, id);
		}));
    }
	
	private void OnBtnLeftClick()
    {
        if(_curPage > 0)
        {
            _curPage--;
            RefreshList();
        }
    }

    private void OnBtnRightClick()
    {
        // With _maxPage 3, the page index stops at 2.
        if(_curPage < _maxPage - 1)
        {
            _curPage++;
            RefreshList();
        }
    }

    /// <summary>
    /// Opening always starts again from page 0, so the page shown last time is not kept; param is
    /// not read.
    /// </summary>
    public override void OnOpen(params object[] param)
	{
		base.OnOpen();

		_curPage = 0;
		RefreshList();
		textTotalScore.text = SingletonTemplate<ModelAdventure>.inst.GetTotalScore().ToString();
	}

	private int GetLevelIdByIndex(int index)
    {
        // Level ids start at 101 and run six per page: page 1, index 2 gives 109.
        return 101 + _curPage * 6 + index;
    }

    private void RefreshList()
    {
        textPage.text = string.Format("{0}/{1}", _curPage + 1, _maxPage);
        // Registered again on every refresh, before the slots are filled and SelectIndex is
        // called.
        uiListLevel.SetSelectAction(OnChooseLevel);

        int selectIndex = 0;

        // Slots past the last configured area are hidden.
        uiListLevel.Refresh(6, (index, child) =>
        {
            // If the ids run 101 to 113, page index 2 maps slot 0 to 113. Slots 1 to 5 ask for 114
            // to 118, get null, and are hidden.
            var cfg = AdvanAreaConfig.GetItem(GetLevelIdByIndex(index));
            if (cfg == null)
            {
                child.SetActive(false);
                return;
            }

            var back = child.GetComponent<Image>();
            var imgLock = child.transform.Find("Image_Lock").gameObject;
            var bossList  = back.transform.Find("BossList").GetComponent<UIList>();
            var challengeList = back.transform.Find("ChallengeList").GetComponent<UIList>();
            var textName = back.transform.Find("Text_Name").GetComponent<Text>();
            var trigger = child.GetComponent<TipsTrigger>();

            // Slots are reused on every refresh, so the old handler is cleared first; otherwise
            // each refresh would add another tips opener.
            trigger.ClearEvent();
            trigger.triggerEvent += (isTrigger) =>
                {
                    if (isTrigger)
                        PanelManager.inst.OpenPanel<PanelTipsAdventure>(child.transform, cfg.id);
                    else 
                        PanelManager.inst.ClosePanel<PanelTipsAdventure>();
                };

            // The background is loaded whether or not the level is unlocked.
            back.sprite = ResourceManager.inst.LoadAsset<Sprite>(cfg.pictureicon);

            // Cleared bosses and met class challenges are counted from the front, so the first N
            // icons light up.
            if (SingletonTemplate<ModelAdventure>.inst.IsUnLock(cfg.id))
            {
                var info = SingletonTemplate<ModelAdventure>.inst.GetLevelInfo(cfg.id);
                // With no progress info, both counts are 0 and every icon shows its unfinished
                // sprite.
                int bossCount = info != null ? info.Boss : 0;
                int professionsCount = info != null ? info.Professions.Count : 0;
                // For example, levelAmount 3 and Boss 1 gives one bossdown icon and two
                // bossnotdown icons.
                bossList.Refresh(cfg.levelAmount, (bossIndex, bossChild) =>
                {
                    var img = bossChild.GetComponent<Image>();
                    if (bossIndex < bossCount)
                    {
                        img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/AdventureGo/bossdown.png");
                    }
                    else
                    {
                        img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/AdventureGo/bossnotdown.png");
                    }
                });

                challengeList.Refresh(cfg.classChallence.Length, (challengeIndex, challengeChild) =>
                {
                    var img = challengeChild.GetComponent<Image>();
                    if (challengeIndex < professionsCount)
                    {
                        img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/AdventureGo/extrastar.png");
                    }
                    else
                    {
                        img.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/AdventureGo/extrastar1.png");
                    }
                });
                imgLock.SetActive(false);
                textName.text = cfg.name;
                textName.gameObject.SetActive(true);
                // The last unlocked slot on the page ends up selected by default; if none is
                // unlocked, slot 0 is selected.
                selectIndex = index;
            }
            else
            {
                // A locked slot empties both icon lists, hides the name and shows the lock.
                bossList.Refresh(0);
                challengeList.Refresh(0);
                textName.gameObject.SetActive(false);
                imgLock.SetActive(true);
            }
        });
        // Called after all six slots are built, so selectIndex holds the final choice.
        uiListLevel.SelectIndex(selectIndex);
    }

	private void OnChooseLevel(int index)
    {
		// index is the slot within the current page, turned into a level id with the current page
		// offset.
		_curSelectId = GetLevelIdByIndex(index);

		var cfg = AdvanAreaConfig.GetItem(_curSelectId);
		var info = SingletonTemplate<ModelAdventure>.inst.GetLevelInfo(_curSelectId);
		
		// Go is shown only for an unlocked level.
		btnGo.gameObject.SetActive(SingletonTemplate<ModelAdventure>.inst.IsUnLock(_curSelectId));

		textPassTitle.text = cfg.Title;
		// A level counts as passed only when every boss in it has been beaten.
		if (info != null && cfg.levelAmount == info.Boss)
        {
			textNewresult.gameObject.SetActive(false);
			passedObj.SetActive(true);
			textScore.text = info.Score.ToString();
		}
        else
        {
			passedObj.SetActive(false);
			textScore.text = "0";
			textNewresult.text = cfg.reward.ToString();
			textNewresult.gameObject.SetActive(true);
		}

		// proCount1 is shown only when the level has exactly one class challenge.
		proCount1.SetActive(cfg.classChallence.Length == 1);
		heroList.Refresh(cfg.classChallence.Length, (i, go) =>
		{
			var heroCfg = HeroConfig.GetItem(cfg.classChallence[i]);
			go.transform.Find("Mask/Icon").GetComponent<Image>().sprite = ResourceManager.inst.LoadAsset<Sprite>(heroCfg.smallpicture);

			var finish = go.transform.Find("Finish");
			var gold = go.transform.Find("Gold");
			var textGold = go.transform.Find("Gold/Text_Gold").GetComponent<Text>();
			var lockObj = go.transform.Find("Lock").gameObject;
			// Done means this hero's id is in Professions. The slot stars instead light the first
			// Professions.Count icons.
			bool isFinish = info != null && info.Professions.Contains(heroCfg.id);
			finish.gameObject.SetActive(isFinish);
			gold.gameObject.SetActive(!isFinish);
			textGold.text = cfg.challengeReward.ToString();
			// The row shows a lock when the player has no info for this hero.
			lockObj.SetActive(SingletonTemplate<ModelPlayer>.inst.GetHeroInfo(heroCfg.id) == null);
			// Rows are reused, so old listeners are cleared before adding a new one.
			var button = go.GetOrAddComponent<Button>();
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(() =>
			{
                // 选择星级英雄挑战
                if (!SingletonTemplate<ModelAdventure>.inst.IsUnLock(_curSelectId))
                {
					return;
				}
				if (SingletonTemplate<ModelPlayer>.inst.GetHeroInfo(heroCfg.id) == null)
				{
					return;
				}
				// Unlike Go, this opens the hero panel preset to this challenge hero's id.
				PanelManager.inst.OpenPanel<PanelHeroInfo>(heroCfg.id, (System.Action<int>)(id =>
				{
					SingletonTemplate<ModelAdventure>.inst.C2SEnterAdventure(_curSelectId, id);
				}));
			});
		});
	}
}
