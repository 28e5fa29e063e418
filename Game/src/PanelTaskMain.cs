/*
 * Shows the current task adventures as a selectable boss list, with the selected adventure's hero,
 * a countdown to the end of the day, and buttons to start, give up or view tips. _curIndex holds
 * the selected adventure's index and is -1 when nothing is selected. OnSelectBoss sets it, and the
 * Go button and RefreshHero read it. When the task model confirms a give-up, this panel swaps back
 * to PanelTask.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTaskMain : UIPanel
{
    public UISelectorList bossList;
    public Text textTime;
    public UIViewHeroInfo heroInfo;
    public Button btnGo;
    public Button btnGiveUp;
    public Button btnTips;
    private int _curIndex= -1;
    protected override void Awake()
    {
        base.Awake();
        btnGo.onClick.AddListener(OnBtnGoClick);
        btnGiveUp.onClick.AddListener(OnBtnGiveUpClick);
        btnTips.onClick.AddListener(OnBtnTipsClick);
        bossList.SetSelectAction(OnSelectBoss);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        ModelPlayer.inst.onHeroUpdate += RefreshHero;
        ModelTask.inst.onTaskGiveUp += OnTaskGiveUp;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelPlayer.inst.onHeroUpdate -= RefreshHero;
        ModelTask.inst.onTaskGiveUp -= OnTaskGiveUp;
    }

    private void OnTaskGiveUp()
    {
        OnClose();
        PanelManager.inst.OpenPanel<PanelTask>();
    }

    private void OnBtnGiveUpClick()
    {
        ModelTask.inst.C2SGiveUpTask();
    }

    private void OnBtnTipsClick()
    {
        PanelManager.inst.OpenPanel<PanelTaskTips>();
    }

    private void OnBtnGoClick()
    {
        // Ignores clicks while nothing valid is selected, for example while _curIndex is still -1.
        if(_curIndex<0 || _curIndex >=ModelTask.inst.data.TaskAdventures.Count)
            return;
        var taskInfo = ModelTask.inst.data.TaskAdventures[_curIndex];
        // A null hero info means the player does not have the adventure's required hero, so no
        // request is sent.
        var heroInfo = ModelPlayer.inst.GetHeroInfo(taskInfo.HeroId);
        if (heroInfo == null)
        {
            ModelMessage.inst.ShowTopMessage("英雄未解锁"); 
            return;
        }
        if (taskInfo.IsFinish)
        {
            ModelMessage.inst.ShowTopMessage("任务已完成");
            return;
        }
        ModelTask.inst.C2SBeginTask(_curIndex);
    }

    private void OnSelectBoss(int index)
    {
        _curIndex = index;
        RefreshHero(0);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // Resets the selection so the loop below picks the first unfinished adventure. With three
        // adventures where only index 0 is finished, _curIndex ends at 1.
        _curIndex = -1;
        var info = ModelTask.inst.data;
        bossList.Foreach<UIViewTaskMainItem>(info.TaskAdventures.Count, (index, item) =>
        {
            var adventure = info.TaskAdventures[index];
            if (_curIndex == -1 && !adventure.IsFinish)
            {
                _curIndex = index;
            }
            item.Init(adventure);
        });
        
        // Every adventure is finished, so nothing is selected and the hero view is refreshed with
        // id 0.
        if (_curIndex == -1)
        {
            heroInfo.RefreshHeroInfo(0);
        }
        else
        {
            bossList.SelectIndex(_curIndex);
        }

        var now = ModelSystem.inst.GetNow();
        var lastTime = ModelSystem.inst.GetDate(info.GiveUpTime);
        // The give-up button is shown only when today's date is later than the date derived from
        // GiveUpTime.
        btnGiveUp.gameObject.SetActive(now.Date > lastTime.Date);
    }

    private void Update()
    {
        var now = ModelSystem.inst.GetNow();
        // Time left until 23:59:59 today, recomputed every frame; at 22:30:00 it shows 01:29:59.
        var sub = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59) - now;
        textTime.text=$"你还有<color=#0000ff>{sub.ToString("hh\\:mm\\:ss")}</color>来完成这些任务";
    }

    /// <summary>
    /// Also called on hero updates; while nothing is selected there is no hero to show.
    /// </summary>
    private void RefreshHero(int heroId)
    {
        // The heroId argument is ignored, because the hero always comes from the selected
        // adventure.
        if(_curIndex<0 || _curIndex >=ModelTask.inst.data.TaskAdventures.Count)
            return;
        var info = ModelTask.inst.data.TaskAdventures[_curIndex];
        heroInfo.RefreshHeroInfo(info.HeroId);
    }
}
