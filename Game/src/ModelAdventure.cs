/*
 * Client-side state for one adventure run and for per-level progress, kept in step with the server
 * through message handlers that Init registers and OnDestory removes. The C2S methods only build
 * and send requests, sometimes after a local check. The S2C handlers replace or patch
 * adventureInfo, raise events and switch the game state. Incremental updates are compared by cell
 * Guid and split into removeCellQueue and addCellQueue, and matching entries in cellCacheList are
 * patched. Level progress builds up in _levelInfoMap and drives IsPass and IsUnLock, while
 * adventureInfo is null outside a run and is cleared on a win, a failure or a refused resume.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Framework;
using Framework.UI;

public class ModelAdventure : ModelBase<ModelAdventure> {
    /// <summary>
    /// Raised after S2CUpdateAdventureInfo has filled the cell queues and replaced adventureInfo,
    /// so handlers see the new state.
    /// </summary>
    public event Action onUpdateInfo;

    /// <summary>
    /// Raised before adventureInfo is cleared, so handlers can still read the failed run.
    /// </summary>
    public event Action onAdventureFailed;

    /// <summary>
    /// Carries the Id from the server's offering reply; nothing else in this model changes when it
    /// fires.
    /// </summary>
    public event Action<int> onAdventureOffering;

    /// <summary>
    /// Carries the server's resume result and fires before adventureInfo is cleared or ResumeCount
    /// is incremented.
    /// </summary>
    public event Action<bool> onAdventureResume;

    /// <summary>
    /// Gets the cells that vanish in an update and every cell in S2CResetCells; this class only
    /// enqueues and never dequeues.
    /// </summary>
    public Queue<CellInfo> removeCellQueue = new Queue<CellInfo>();
    /// <summary>
    /// Gets the cells that first appear in an update; as with removeCellQueue, it is only enqueued
    /// here.
    /// </summary>
    public Queue<CellInfo> addCellQueue = new Queue<CellInfo>();

    /// <summary>
    /// Snapshot of the cells, rebuilt when a run is entered or full info arrives; later updates
    /// replace entries in place by matching Guid but never add or remove entries.
    /// </summary>
    public List<CellInfo> cellCacheList = new List<CellInfo>();

    /// <summary>
    /// Set true by S2CUpdateAdventureInfo when the hero's Level rises.
    /// </summary>
    public bool isLevelUp = false;
    /// <summary>
    /// Set true when an update raises Hp, and forced back to false when the same update also raises
    /// Level.
    /// </summary>
    public bool isAddHp = false;
    /// <summary>
    /// Guid from the latest S2CWinBattleCell, or -1 for none; reset to -1 when a run is requested
    /// or entered and when a run fails.
    /// </summary>
    public int coinAnimCellGuid = -1;

    public AdventureInfo adventureInfo {
        get;
        private set;
    }

    public override void Init()
    {
        base.Init();

        // Each handler registered here has a matching unregister call in OnDestory, so adding a
        // message means editing both lists.
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureLevel>(S2CAdventureLevel);
        NetworkManager.inst.RegisterMessageHandler<S2CEnterAdventure>(S2CEnterAdventure);
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureInfo>(S2CAdventureInfo);
        NetworkManager.inst.RegisterMessageHandler<S2CDoOption>(S2CDoOption);
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureFail>(S2CAdventureFail);
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateAdventureInfo>(S2CUpdateAdventureInfo);
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureWin>(S2CAdventureWin);
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureOffering>(S2CAdventureOffering);
        NetworkManager.inst.RegisterMessageHandler<S2CResetCells>(S2CResetCells);
        NetworkManager.inst.RegisterMessageHandler<S2CAdventureResume>(S2CAdventureResume);
        NetworkManager.inst.RegisterMessageHandler<S2CWinBattleCell>(S2CWinBattleCell);
        NetworkManager.inst.RegisterMessageHandler<S2CPauseAdventure>(S2CPauseAdventure);
    }

    public override void OnDestory()
    {
        base.OnDestory();

        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureLevel>(S2CAdventureLevel);
        NetworkManager.inst.UnregisterMessagehandler<S2CEnterAdventure>(S2CEnterAdventure);
        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureInfo>(S2CAdventureInfo);
        NetworkManager.inst.UnregisterMessagehandler<S2CDoOption>(S2CDoOption);
        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureFail>(S2CAdventureFail);
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateAdventureInfo>(S2CUpdateAdventureInfo);
        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureWin>(S2CAdventureWin);
        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureOffering>(S2CAdventureOffering);
        NetworkManager.inst.UnregisterMessagehandler<S2CResetCells>(S2CResetCells);
        NetworkManager.inst.UnregisterMessagehandler<S2CAdventureResume>(S2CAdventureResume);
        NetworkManager.inst.UnregisterMessagehandler<S2CWinBattleCell>(S2CWinBattleCell);
        NetworkManager.inst.UnregisterMessagehandler<S2CPauseAdventure>(S2CPauseAdventure);
    }

    private void S2CPauseAdventure(S2CPauseAdventure msg)
    {
        // The run is kept and only flagged as paused, so adventureInfo is still available after
        // the switch to the main state.
        adventureInfo.IsPause = true;
    
        GameStateManager.inst.EnterState(GameState.Main);
    }

    private void S2CWinBattleCell(S2CWinBattleCell msg)
    {
        coinAnimCellGuid = msg.Guid;
    }

    private void S2CAdventureResume(S2CAdventureResume msg)
    {
        if (onAdventureResume != null) onAdventureResume(msg.Result);

        // On failure both the run and the battle are dropped; ModelBattle.BattleEnd only nulls its
        // battleInfo.
        if (!msg.Result) // 继续战斗失败
        {
            this.adventureInfo = null;
            ModelBattle.inst.BattleEnd();
        }
        else // 继续战斗成功
        {
            // On success the run goes on, and ResumeCount counts the resumes granted so far.
            this.adventureInfo.ResumeCount++;
        }
    }

    public void C2SAdventureResume(bool isResume)
    {
        C2SAdventureResume msg = new C2SAdventureResume();
        msg.IsResume = isResume;
        NetworkManager.inst.Send(msg);
    }

    public void C2SEquipCard(int cardId, bool isEquip)
    {
        var msg = new C2SEquipCard();
        msg.CardId = cardId;
        msg.IsEquip = isEquip;
        NetworkManager.inst.Send(msg);
    }

    private void S2CResetCells(S2CResetCells msg)
    {
        // Queues every current cell for removal and then empties CellInfos; no event is raised.
        foreach (CellInfo cell in adventureInfo.CellInfos)
        {
            removeCellQueue.Enqueue(cell);
        }
        this.adventureInfo.CellInfos.Clear();
    }

    public void C2SUseAbility(int param1 = 0)
    {
        var msg = new C2SUseAbility();
        msg.Param1 = param1;
        NetworkManager.inst.Send(msg);
    }

    public void C2SAdventureOffering()
    {
        var msg = new C2SAdventureOffering();
        NetworkManager.inst.Send(msg);
    }

    private void S2CAdventureOffering(S2CAdventureOffering msg)
    {
        if (onAdventureOffering != null) onAdventureOffering(msg.Id);
    }

    private void S2CAdventureWin(S2CAdventureWin msg)
    {
        // The victory panel and the IsGuide check read adventureInfo, so they must run before it
        // is cleared below.
        PanelManager.inst.OpenPanel<PanelAdventureVictory>(msg.Score, adventureInfo.GotItems);
        // The unlock panel opens only when the message lists monsters and the run is not a guide
        // run.
        if (msg.Monsters.Count > 0 && !adventureInfo.IsGuide)
        {
            PanelManager.inst.OpenPanel<PanelUnlockMonster>(msg.Monsters);
        }
        
        this.adventureInfo = null;
    }
    

    public void C2SAdventureUpgradeAward(int cardId)
    {
        var msg = new C2SAdventureUpgradeAward();
        msg.CardId = cardId;
        NetworkManager.inst.Send(msg);
    }

    public void C2SAdventureDeleteCard(int cellGuid, int cardId)
    {
        var msg = new C2SAdventureDeleteCard();
        msg.CellGuid = cellGuid;
        msg.CardId = cardId;
        NetworkManager.inst.Send(msg);
    }

    public void C2SAdventureUpgradeCard(int cellGuid, int cardId)
    {
        var msg = new C2SAdventureUpgradeCard();
        msg.CellGuid = cellGuid;
        msg.CardId = cardId;
        NetworkManager.inst.Send(msg);
    }

    private void S2CUpdateAdventureInfo(S2CUpdateAdventureInfo msg)
    {
            // Updates that arrive with no active run are ignored entirely, including the flags and
            // the event.
            if (this.adventureInfo != null)
            {
                // First pass: a current cell whose Guid is missing from the new list is queued for
                // removal; with old Guids 1,2,3 and new Guids 2,3,4, cell 1 is queued here.
                foreach (var cellInfo in this.adventureInfo.CellInfos)
                {
                    bool find = false;
                    foreach (var newCellInfo in msg.Info.CellInfos)
                    {
                        if (cellInfo.Guid == newCellInfo.Guid)
                        {
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {
                        this.removeCellQueue.Enqueue(cellInfo);
                    }
                }

                // Second pass: a new cell whose Guid is not in the current list is queued for
                // adding, which is cell 4 in the example; cells present in both lists go to
                // neither queue.
                foreach (var newCellInfo in msg.Info.CellInfos)
                {
                    bool find = false;
                    foreach (var cellInfo in this.adventureInfo.CellInfos)
                    {
                        if (cellInfo.Guid == newCellInfo.Guid)
                        {
                            find = true;
                            break;
                        }
                    }
                    if (!find)
                    {
                        this.addCellQueue.Enqueue(newCellInfo);
                    }
                }
                // Cached cells are swapped for the new objects with the same Guid; in the example,
                // cache entries 2 and 3 are replaced, entry 1 stays and cell 4 is not added.
                for (int i = 0; i < cellCacheList.Count; i++)
                {
                    foreach (var newCellInfo in msg.Info.CellInfos)
                    {
                        if (cellCacheList[i].Guid == newCellInfo.Guid)
                        {
                            cellCacheList[i] = newCellInfo;
                        }
                    }
                }

                // Hp and Level are compared with the old info, so these checks must run before
                // adventureInfo is replaced below; if Level also rose, isAddHp is cleared and only
                // isLevelUp stays set.
                if (this.adventureInfo.HeroInfo.Hp < msg.Info.HeroInfo.Hp)
                {
                    this.isAddHp = true;
                }
                if (this.adventureInfo.HeroInfo.Level < msg.Info.HeroInfo.Level)
                {
                    this.isLevelUp = true;
                    this.isAddHp = false;
                }
                this.adventureInfo = msg.Info;
                if (onUpdateInfo != null) onUpdateInfo();
            }
        
    }

    public void C2SAdventureChooseCard(int cellGuid, int cardGuid)
    {
        var msg = new C2SAdventureChooseCard();
        msg.CellGuid = cellGuid;
        msg.CardGuid = cardGuid;
        NetworkManager.inst.Send(msg);
    }

    public void C2SGiveUpAdventure()
    {
        // Sends nothing and shows a top message unless the guide's CurGuideId equals 99999.
        if (ModelGuide.inst.data.CurGuideId != 99999)
        {
            ModelMessage.inst.ShowTopMessage("新手引导不能退出");
            return;
        }
        var msg = new C2SGiveUpAdventure();
        NetworkManager.inst.Send(msg);
    }

    public void C2SPauseAdventure()
    {
        // Same guide check as C2SGiveUpAdventure.
        if (ModelGuide.inst.data.CurGuideId != 99999)
        {
            ModelMessage.inst.ShowTopMessage("新手引导不能退出");
            return;
        }
        var msg = new C2SPauseAdventure();
        NetworkManager.inst.Send(msg);
    }

    private void S2CAdventureFail(S2CAdventureFail msg)
    {
        // A failure with no active run is ignored, so the event fires at most once for each run.
        if (this.adventureInfo != null)
        {
            if (onAdventureFailed != null) onAdventureFailed();
            
            this.adventureInfo = null;

            this.coinAnimCellGuid = -1;
        }
    }
    /// <summary>
    /// Progress per level Id, merged from S2CAdventureLevel; entries are added or overwritten but
    /// never removed.
    /// </summary>
    private Dictionary<int, AdventureLevelInfo> _levelInfoMap = new Dictionary<int, AdventureLevelInfo>();

    private void S2CAdventureLevel(S2CAdventureLevel msg)
    {
        // Works as an upsert by Id: a known Id is overwritten and a new one is added, while Ids
        // absent from the message keep their old entry.
        foreach (var levelInfo in msg.LevelInfos)
        {
            if (_levelInfoMap.ContainsKey(levelInfo.Id))
            {
                _levelInfoMap[levelInfo.Id] = levelInfo;
            }
            else
            {
                _levelInfoMap.Add(levelInfo.Id, levelInfo);
            }
            
        }
    }

    public void C2SEnterAdventure(int id, int heroId)
    {
        // Nothing is sent, and no feedback is shown, when the area has no config or is still
        // locked.
        var areaCfg = AdvanAreaConfig.GetItem(id);
        if (areaCfg != null && IsUnLock(id))
        {
            var msg = new C2SEnterAdventure();
            msg.Id = id;
            msg.HeroId = heroId;
            NetworkManager.inst.Send(msg);
            // Cleared at send time as well as on the server's reply.
            this.coinAnimCellGuid = -1;
        }
    }

    private void S2CEnterAdventure(S2CEnterAdventure msg)
    {
        // A non-zero ErrorCode only logs, and the previous adventureInfo and game state stay as
        // they were.
        if (msg.ErrorCode != 0)
        {
            UnityEngine.Debug.LogErrorFormat("enter adventure error {0}", msg.ErrorCode);
            return;
        }

        this.coinAnimCellGuid = -1;
        // adventureInfo and the cache are set before the state switch, so they are in place when
        // the adventure state is entered.
        this.adventureInfo = msg.Info;
        this.cellCacheList.Clear();
        this.cellCacheList.AddRange(adventureInfo.CellInfos);
        
        GameStateManager.inst.EnterState(GameState.Adventure);
    }


    private void S2CAdventureInfo(S2CAdventureInfo msg)
    {
        // Replaces the whole run without filling the queues, raising onUpdateInfo or changing the
        // game state; the cache is rebuilt from the new cells.
        this.adventureInfo = msg.Info;
        this.cellCacheList.Clear();
        this.cellCacheList.AddRange(adventureInfo.CellInfos);
    }

    public void C2SDoOption(int guid, int optionIndex)
    {
        var msg = new C2SDoOption();
        msg.Guid = guid;
        msg.OptionIndex = optionIndex;
        NetworkManager.inst.Send(msg);
    }

    private void S2CDoOption(S2CDoOption msg)
    {
        // Only errors are handled here; a successful reply changes nothing in this model.
        if (msg.ErrorCode != 0)
        {
            UnityEngine.Debug.LogErrorFormat("adventure option error {0}", msg.ErrorCode); 
            return;
        }
    }
    
    /// <summary>
    /// Clears the run without raising onAdventureFailed or resetting coinAnimCellGuid.
    /// </summary>
    public void OnAdventureFailed()
    {
        this.adventureInfo = null;
    }
    
    public bool IsOfferingUnlock(XianjiConfigItem cfg)
    {
        // A building value of 0 or less means there is no building requirement. Otherwise the
        // player's building must exist and reach buildingLv: with buildingLv 2, a building at
        // level 1 or no building info gives false, and level 2 or more gives true.
        if (cfg.building > 0)
        {
            var buildingInfo = ModelPlayer.inst.GetBuildingInfo(cfg.building);
            if (buildingInfo == null || buildingInfo.Level < cfg.buildingLv)
            {
                 return false;
            }
        }
        return true;
    }

    public int GetCardCount()
    {
        int count = 0;
        // Sums Count over all card entries, so counts 2 and 3 give 5; it needs an active run.
        foreach (var cardInfo in adventureInfo.CardInfos)
        {
            count += cardInfo.Count;
        }
        return count;
    }

    public AdventureLevelInfo GetLevelInfo(int id)
    {
        // Unknown ids return the default value of AdventureLevelInfo.
        _levelInfoMap.TryGetValue(id, out var info);
        return info;
    }

    public int GetTotalScore()
    {
        int totalScore = 0;
        // Adds up Score over every level recorded so far, giving 0 before any S2CAdventureLevel
        // arrives.
        foreach (var levelInfo in _levelInfoMap.Values)
        {
            totalScore += levelInfo.Score;
        }

        return totalScore;
    }

    public bool IsUnLock(int id)
    {
        // A level is unlocked if it is passed itself, if id - 1 is below 101, or if level id - 1
        // is passed. For example, id 101 gives 100 and is unlocked, while id 105 is unlocked only
        // if IsPass(105) or IsPass(104) holds.
        if (IsPass(id))
        {
            return true;
        }

        int pId = id - 1;
        if (pId < 101)
        {
            return true;
        }

        return IsPass(pId);
    }

    public bool IsPass(int id)
    {
        // A level counts as passed only when it has a record whose Boss equals the area config's
        // levelAmount; with no record the result is false.
        if (_levelInfoMap.TryGetValue(id, out var info))
        {
            var cfg = AdvanAreaConfig.GetItem(id);
            if (info.Boss == cfg.levelAmount)
            {
                return true;
            }
        }
        return false;
    }
}
