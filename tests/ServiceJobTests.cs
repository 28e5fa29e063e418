/*
 * Plays the game's later features as a player would, one test per job, against a scripted server.
 * Each test logs in with Login or LoginWith, which can push extra server state before the main
 * screen opens. It then registers answers with server.Reply, keyed by request type and built from
 * the request, clicks panels by path and checks two things: the request the client sent (Received)
 * and what the UI and models show once the answer lands. Until runs frames until a condition
 * holds. A "#n" suffix on a path picks a later sibling of that name, and a bare name picks the
 * first.
 */
using System;
using System.IO;
using System.Linq;
using Framework.UI;
using Google.Protobuf;
using ProtosGen;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md from J19 on, played from the main screen as a player plays it.
/// </summary>
public class ServiceJobTests : GameTest
{
    /// <summary>
    /// Logs in as Login does on a scene booted with the given GM flag; the state pushed before
    /// Begin, ending with a finished guide, is what the main screen opens on.
    /// </summary>
    void LoginWith(bool enableGM, params IMessage[] state)
    {
        // The flag decides whether F2 can open the GM panel: J36 and J37 boot with it on, and the
        // other tests boot with it off.
        Boot(enableGM);
        // Waiting for both the begin button and the guide data means the login's own answer has
        // been handled, so the state pushed next lands after it.
        Until(() => InputDriver.Find("PanelLogin/btnBegin") != null && ModelGuide.inst.data != null, "the login's answer");
        // The finished-guide message is appended after the caller's messages so it goes out last.
        // Seeing its id in the model then marks the whole batch as handled, and the guide id 99999
        // keeps the guide from taking over the main screen.
        foreach (var msg in state.Append(new S2CGuideData { Data = new GuideData { CurGuideId = 99999 } }))
            server.Send(msg);
        Until(() => ModelGuide.inst.data.CurGuideId == 99999, "the pushed state");
        // Begin is called only once the pushed state is in the models, so the main screen opens
        // already showing it.
        Begin();
    }

    /// <summary>
    /// Runs frames until the game logs text, as QuickPay logs the SDK's answers.
    /// </summary>
    void UntilLogged(string text)
    {
        bool seen = false;
        // The match is on the whole message, so callers pass the exact text, such as the failure
        // text followed by the config id. The |= keeps seen true once a matching line has been
        // logged, even if more lines follow in the same frame.
        Action<LogType, string> log = (type, msg) => seen |= msg == text;
        Engine.Logged += log;
        try
        {
            Until(() => seen, "the log " + text);
        }
        finally
        {
            // Removing the handler in finally also runs when Until gives up and throws, so a stale
            // handler never outlives the call.
            Engine.Logged -= log;
        }
    }

    /// <summary>
    /// Builds a battle with two sides: hero 101 at index 0, whose turn it is, and monster 201 at
    /// index 1. Only the type varies, and it is stored as an int, which is why the tests compare
    /// ModelBattle's type against a cast enum.
    /// </summary>
    static S2CEnterBattle Battle(GameConst.BattleType type)
    {
        return new S2CEnterBattle { Info = new BattleInfo { Type = (int)type, Turn = 1, Players = {
            new BattlePlayer { HeroId = 101, Hp = 60, HpMax = 60, Mp = 3, MpMax = 3, Level = 1, Deal = 3, IsInTurn = true },
            new BattlePlayer { Index = 1, MonsterId = 201, Hp = 40, HpMax = 40, Mp = 2, MpMax = 2, Level = 1, Deal = 2 } } } };
    }

    /// <summary>
    /// Builds a stored hero in which only hp varies, so hp is how the tests tell entries apart on
    /// screen. It serves both as the projection in J19's Select and as a direct call.
    /// </summary>
    static GroundHero Ground(int hp)
    {
        return new GroundHero { HeroId = 101, Hp = hp, Mp = 3, Level = 2, AdventureId = 101, HandCards = { new CardInfo { CardId = 100001, Count = 4 } } };
    }

    /// <summary>
    /// Saves the last adventure's hero into a full store, which needs one expansion first. It then
    /// retires that hero from the hero ground and checks the count and the remaining list.
    /// </summary>
    [Fact]
    public void J19_SaveRetireAndExpandHeroGround()
    {
        // A store of five is full; the hero of the last adventure waits to be saved.
        var full = new HeroGroundInfo { Infos = { Enumerable.Range(50, 5).Select(Ground) }, SelectHero = Ground(44) };
        // Range(50, 5) gives five heroes with hp 50 to 54, which fills a store of five. The
        // pending hero has hp 44.
        LoginWith(false, new S2CUpdateHeroGroundInfo { Info = full });
        // The expand answer keeps the same heroes and sets ExpandTimes to 1, which takes the slot
        // count from 5 to 7.
        server.Reply<C2SExpandHeroGround>(_ => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo(full) { ExpandTimes = 1 } } });
        // After saving, the list is the five plus the pending hero as the sixth entry (index 5),
        // and SelectHero is left unset.
        var saved = new HeroGroundInfo { Infos = { full.Infos, full.SelectHero }, ExpandTimes = 1 };
        server.Reply<C2SSaveGroundHero>(_ => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = saved } });
        // The delete answer drops the entry at the requested index. Index 5 leaves the five heroes
        // with hp 50 to 54.
        server.Reply<C2SDeleteHeroGround>(req => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo { Infos = { saved.Infos.Where((h, i) => i != req.Index) }, ExpandTimes = 1 } } });
        // The save panel shows the pending hero's hp, 44. The expected deal is entry 1 of hero
        // 101's choupai list, and the stored hero has Level 2.
        Assert.Equal(("44", HerogrowConfig.GetItem(101).choupai[1].ToString()), (Text("PanelHeroGroundSave/textHp"), Text("PanelHeroGroundSave/textDeal")));
        // With five of five slots used, this first save leads to the expand panel.
        Click("PanelHeroGroundSave/btnSave");
        Click("PanelHeroGroundExpand/btnExpand");
        Received<C2SExpandHeroGround>();
        Until(() => ModelHeroGround.inst.GetGroundCount() == 7, "two more slots");
        Click("PanelHeroGroundSave/btnSave");
        // Only the second save, made after expanding, is checked, and it must carry IsSave.
        Assert.True(Received<C2SSaveGroundHero>().IsSave);
        Until(() => ModelHeroGround.inst.info.SelectHero == null, "the hero saved");
        // The save panel is gone once the model's SelectHero is null.
        Assert.Null(InputDriver.Find("PanelHeroGroundSave"));

        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnHeroGround");
        // "6/7" means six heroes stored out of seven slots.
        Assert.Equal("6/7", Text("PanelHeroGround/textCount"));
        Click("PanelHeroGround/btnRight");
        // After paging right, item#2 is the saved hero with hp 44. Its retirement is sent as index
        // 5, the sixth entry.
        Assert.Equal("44", Text("PanelHeroGround/uiList/item#2/textHp"));
        Click("PanelHeroGround/uiList/item#2/btnRetirement");
        Assert.Equal(5, Received<C2SDeleteHeroGround>().Index);
        Until(() => Text("PanelHeroGround/textCount") == "5/7", "the hero retired");
        // The first item shows hp 50, the first of the original five.
        Assert.Equal("50", Text("PanelHeroGround/uiList/item/textHp"));
    }

    /// <summary>
    /// Signs in for the first day and checks the day mark, the cleared red point and the gold
    /// reward.
    /// </summary>
    [Fact]
    public void J20_DailySignIn()
    {
        LoginWith(false);
        long now = ModelSystem.inst.serverTime;
        // Gold is read before any answer, so the expected total is that gold plus the first day's
        // reward from ValueConfig 10035.
        int gold = player.Gold, reward = ValueConfig.GetItem(10035).value3[0];
        // Days 1 with SignInTime set to now marks today as signed, and Coins raises gold by the
        // reward.
        server.Reply<C2SSignIn>(_ => new IMessage[] { new S2CUpdateSignInInfo { Info = new SignInInfo { Days = 1, SignInTime = now } }, Coins(player.Diamond, gold + reward) });
        Assert.NotNull(Find("PanelMain/btnSignIn/signInRedPoint"));
        Click("PanelMain/btnSignIn");
        // Before signing, the first day has no signInObj mark.
        Assert.Null(InputDriver.Find("PanelSignIn/list/item/signInObj"));
        Assert.Equal(reward.ToString(), Text("PanelSignIn/list/item/textNumber"));
        Click("PanelSignIn/btnSign");
        Received<C2SSignIn>();
        // The sign button turning non-interactable is the sign that the answer was applied.
        Until(() => !Find("PanelSignIn/btnSign").GetComponent<Button>().interactable, "signed today");
        Assert.NotNull(Find("PanelSignIn/list/item/signInObj"));
        // Only the first day gets the mark, and the second day (item#1) stays unmarked.
        Assert.Null(InputDriver.Find("PanelSignIn/list/item#1/signInObj"));
        Assert.Null(InputDriver.Find("PanelMain/btnSignIn/signInRedPoint"));
        Until(() => Text("PanelMain/textGold") == (gold + reward).ToString(), "the reward");
    }

    /// <summary>
    /// A month card whose payment fails sends nothing to the server. A card bought elsewhere and
    /// pushed by the server then shows its days left and can be claimed once, for its daily
    /// diamonds.
    /// </summary>
    [Fact]
    public void J21_MonthCard()
    {
        LoginWith(false);
        long now = ModelSystem.inst.serverTime;
        var cfg = YuekaConfig.GetItem(1);
        // The sent count is kept so the test can show that a failed payment adds no request.
        int diamond = player.Diamond, sent = server.received.Count;
        Click("PanelMain/btnMonthCard");
        Engine.Frame(0.02f);
        Assert.Equal(cfg.price + "￥", Text("PanelMonthCard/card1/price/textPrice"));
        Click("PanelMonthCard/card1/btnOpen");
        // The payment fails, and the test waits for the logged failure text followed by the card's
        // config id.
        UntilLogged("支付失败" + cfg.id);
        Assert.Equal(sent, server.received.Count);
        Assert.NotNull(Find("PanelMonthCard/card1/btnOpen"));
        Assert.Null(InputDriver.Find("PanelMonthCard/card1/btnReceive"));
        Assert.Equal(diamond.ToString(), Text("PanelMain/textDiamond"));

        // A card paid for elsewhere, with 30 days and an hour left and nothing claimed yet.
        long end = now + 30 * 86400 + 3600;
        // The claim answer sets ReceivedTime to now, which leaves the receive button disabled and
        // clears the red point. Coins adds the card's dailyget to the diamonds.
        server.Reply<C2SReceiveMonthCard>(req => new IMessage[] { new S2CUpdateMonthCard { MonthCard = new MonthCard { Id = req.Id, Time = end, ReceivedTime = now } }, Coins(diamond + cfg.dailyget, player.Gold) });
        // The pushed card has no ReceivedTime, so it can be claimed.
        server.Send(new S2CUpdateMonthCard { MonthCard = new MonthCard { Id = 1, Time = end } });
        Until(() => InputDriver.Find("PanelMonthCard/card1/btnOpen") == null, "the card bought");
        // The time left is 30 × 86400 + 3600 = 2,595,600 seconds, and it shows as "30天": the extra
        // hour does not count as a day.
        Assert.Equal("30天", Text("PanelMonthCard/card1/time/textTime"));
        Click("PanelMonthCard/card1/btnReceive");
        Assert.Equal(1, Received<C2SReceiveMonthCard>().Id);
        // The claim's success message must be shown, alongside the diamonds rising by dailyget.
        Assert.Contains("领取成功", TopMessages());
        Until(() => Text("PanelMain/textDiamond") == (diamond + cfg.dailyget).ToString(), "the daily diamonds");
        Assert.False(Find("PanelMonthCard/card1/btnReceive").GetComponent<Button>().interactable);
        Assert.Null(InputDriver.Find("PanelMain/btnMonthCard/monthCardRedPoint"));
    }

    /// <summary>
    /// A failed purchase sends nothing. A first charge made elsewhere is paid double, and its
    /// double mark is then removed.
    /// </summary>
    [Fact]
    public void J22_ChargeUnpaidAndFirstChargeMarks()
    {
        // FirstCharge {1} means config 1 has already had its first charge. So the first item shows
        // no double mark, while item#1 (config 2) does.
        LoginWith(false, new S2CUpdateFirstCharge { FirstCharge = { 1 } });
        int diamond = player.Diamond, sent = server.received.Count;
        var cfg = ChargeConfig.GetItem(2);
        Click("PanelMain/btnCharge");
        // The buy button shows "¥" and the price, and the diamond text shows "+" and xuezuan.
        Assert.Equal(("+" + cfg.xuezuan, "¥" + cfg.price), (Text("PanelCharge/list/item#1/Text_Diamond"), Text("PanelCharge/list/item#1/Button_Buy/Text_Cost")));
        Assert.Null(InputDriver.Find("PanelCharge/list/item/Img_Double"));
        Assert.NotNull(Find("PanelCharge/list/item#1/Img_Double"));
        Click("PanelCharge/list/item#1/Button_Buy");
        UntilLogged("支付失败" + cfg.id);
        Assert.Equal(sent, server.received.Count);
        Assert.Equal(diamond.ToString(), Text("PanelMain/textDiamond"));

        // The server's word on a first payment made elsewhere, paid double.
        server.Send(new S2CChargeSuccess { Diamond = 2 * cfg.xuezuan });
        // With {1, 2} used, item#1 loses its mark, and item#2 keeps it.
        server.Send(new S2CUpdateFirstCharge { FirstCharge = { 1, 2 } });
        Until(() => InputDriver.Find("PanelCharge/list/item#1/Img_Double") == null, "the first charge used");
        // The diamonds rise by 2 × xuezuan, the doubled amount sent in S2CChargeSuccess.
        Assert.Equal((diamond + 2 * cfg.xuezuan).ToString(), Text("PanelMain/textDiamond"));
        Assert.NotNull(Find("PanelCharge/list/item#2/Img_Double"));
    }

    /// <summary>
    /// Reads two mails, claims all attachments, then deletes every mail until the empty view shows.
    /// </summary>
    [Fact]
    public void J23_ReadClaimAndDeleteMail()
    {
        // The ItemType 2 attachment of 100 matches the diamond rise the claim answer applies. The
        // item 501 ×2 is the second icon.
        var gift = new Mail { Title = "Gift", Content = "For you.", Items = { new ItemInfo { ItemType = 2, ItemCount = 100 }, new ItemInfo { ItemType = 1, ItemId = 501, ItemCount = 2 } } };
        // The second mail is already claimed, so selecting it shows btnReceived, while the
        // unclaimed gift does not.
        LoginWith(false, new S2CSendMail { Mails = { gift, new Mail { Title = "News", Content = "Read me.", IsReceived = true } } });
        int diamond = player.Diamond;
        server.Reply<C2SMailReceiveAll>(_ => new IMessage[] { new S2CMailReceiveAll(), Coins(diamond + 100, player.Gold) });
        server.Reply<C2SMailDeleteAll>(_ => new IMessage[] { new S2CMailDeleteAll() });
        Assert.NotNull(Find("PanelMain/btnMail/mailRedPoint"));
        Click("PanelMain/btnMail");
        Assert.Equal(("Gift", "For you."), (Text("PanelMail/tagList/item/Text"), Text("PanelMail/contentGo/textContent")));
        // Attachment counts show as "x" plus the count, in the mail's item order.
        Assert.Equal(new[] { "x100", "x2" }, Find("PanelMail/contentGo/itemList").GetComponentsInChildren<UIViewItem>().Select(i => i.textCount.text));
        Assert.Null(InputDriver.Find("PanelMail/contentGo/btnReceived"));
        Click("PanelMail/tagList/item#1");
        Assert.Equal("Read me.", Text("PanelMail/contentGo/textContent"));
        Assert.NotNull(Find("PanelMail/contentGo/btnReceived"));

        Click("PanelMail/btnReceiveAll");
        Received<C2SMailReceiveAll>();
        Until(() => TopMessages().Contains("领取成功"), "the mail claimed");
        // After claiming all, the selected mail still shows its claimed state and the main
        // screen's red point is gone.
        Assert.NotNull(Find("PanelMail/contentGo/btnReceived"));
        Assert.Null(InputDriver.Find("PanelMain/btnMail/mailRedPoint"));
        Until(() => Text("PanelMain/textDiamond") == (diamond + 100).ToString(), "the mailed diamonds");

        Click("PanelMail/btnDeleteAll");
        Received<C2SMailDeleteAll>();
        // Once the delete-all answer arrives, the empty-mail view appears and btnDeleteAll is
        // hidden.
        Until(() => InputDriver.Find("PanelMail/noMailGo") != null, "no mail left");
        Assert.Null(InputDriver.Find("PanelMail/btnDeleteAll"));
    }

    /// <summary>
    /// Puts miners into both slots, is refused a third, then collects the second slot's box.
    /// </summary>
    [Fact]
    public void J24_SetMinerAndCollect()
    {
        LoginWith(false, new S2CUpdateMinerData { Data = new MinerData { SlotCount = 2 } });
        long now = ModelSystem.inst.serverTime;
        int gold = player.Gold;
        // slots keeps the server's state across answers. Each set adds a slot and lowers the
        // captured gold by that miner's cost, so after two sets gold is the start less cost(101)
        // and cost(102).
        var slots = new MinerData { SlotCount = 2 };
        server.Reply<C2SSetMinerSlot>(req =>
        {
            gold -= MinerConfig.GetItem(req.Id).cost;
            slots.Slots.Add(new MinerSlotData { Id = req.Id, BeginTime = now });
            return new IMessage[] { Coins(player.Diamond, gold), new S2CUpdateMinerData { Data = new MinerData(slots) } };
        });
        // The collect answer reports every slot except the requested one and returns that slot's
        // packid as the box. It leaves slots itself unchanged.
        server.Reply<C2SReceiveMiner>(req => new IMessage[] { new S2CUpdateMinerData { Data = new MinerData { SlotCount = 2, Slots = { slots.Slots.Where((s, i) => i != req.Index) } } }, new S2CReceiveMiner { BoxId = MinerConfig.GetItem(slots.Slots[req.Index].Id).packid } });
        Click("PanelVillage1/btnMiner");
        // An item with no show child is an idle slot. Both slots start idle.
        Assert.Null(InputDriver.Find("PanelMiner/minerList/item/show"));
        Assert.NotNull(InputDriver.Find("PanelMiner/minerList/item#1"));
        Click("PanelMiner/btnSet101");
        Assert.Equal(101, Received<C2SSetMinerSlot>().Id);
        Until(() => InputDriver.Find("PanelMiner/minerList/item/show") != null, "the first miner at work");
        Click("PanelMiner/btnSet102");
        Assert.Equal(102, Received<C2SSetMinerSlot>().Id);
        Until(() => InputDriver.Find("PanelMiner/minerList/item#1/show") != null, "the second miner at work");
        // gold was lowered inside the reply, so this compares against the start less both costs.
        Assert.Equal(gold.ToString(), Text("PanelMain/textGold"));
        Click("PanelMiner/btnSet101");
        // With both slots busy, a third set is refused with the not-enough-slots message.
        Assert.Contains("位置不足", TopMessages());

        Click("PanelMiner/minerList/item#1");
        // Clicking the second slot sends index 1, which collects miner 102's box and leaves the
        // first slot working.
        Assert.Equal(1, Received<C2SReceiveMiner>().Index);
        Until(() => InputDriver.Find("PanelRuneBoxGet") != null, "the dug box");
        Assert.Equal("x1", Text("PanelRuneBoxGet/textCount"));
        Assert.Null(InputDriver.Find("PanelMiner/minerList/item#1/show"));
        Assert.NotNull(InputDriver.Find("PanelMiner/minerList/item/show"));
    }

    /// <summary>
    /// Accepts a wanted task, gives it up, accepts again and starts an adventure for one of its
    /// bosses.
    /// </summary>
    [Fact]
    public void J25_AcceptBeginAndGiveUpWantedTasks()
    {
        LoginWith(false, new S2CUpdateTaskData { Data = new TaskData { Tasks = { new Task { Id = 1, Count = 1 } } } });
        long now = ModelSystem.inst.serverTime;
        var bosses = new[] { new TaskAdventure { MonsterId = 214, HeroId = 101, Reward = new TaskReward { ItemId = 501, Count = 2, Diamond = 20 } }, new TaskAdventure { MonsterId = 205, HeroId = 101, Reward = new TaskReward { ItemId = 503, Count = 2, Diamond = 30 } } };
        // done holds the bosses as finished clones. It answers the first accept, so the board
        // opens with every adventure finished.
        var done = bosses.Select(b => { var d = b.Clone(); d.IsFinish = true; return d; }).ToArray();
        server.Reply<C2SAcceptTask>(_ => new IMessage[] { new S2CUpdateTaskAdventure { TaskAdventures = { done } } });
        // Giving up answers with an empty adventure list and a GiveUpTime of now.
        server.Reply<C2SGiveUpTask>(_ => new IMessage[] { new S2CUpdateTaskAdventure(), new S2CGiveUpTask { GiveUpTime = now } });
        server.Reply<C2SBeginTask>(_ => new IMessage[] { new S2CEnterAdventure { Info = new AdventureInfo { Id = 102, IsTask = true, CurFloor = 1, HeroInfo = new HeroInfo { HeroId = 101, Hp = 60, HpMax = 60, Mp = 3, MpMax = 3, Level = 1 } } } });
        Click("PanelMain/btnTask");
        // Beasts wait for three Bandits tasks done; one is.
        Assert.Equal(WantedMissionConfig.GetItem(1).ytpe, Text("PanelTask/taskList/item/textSelectName"));
        Assert.NotNull(Find("PanelTask/taskList/item#1/lockObj"));
        Click("PanelTask/taskList/item#1");
        // Clicking the locked entry shows the not-yet-open message instead of accepting.
        Assert.Contains("任务尚未开起", TopMessages());
        Click("PanelTask/taskList/item");
        Assert.Equal(1, Received<C2SAcceptTask>().TaskId);
        Until(() => InputDriver.Find("PanelTaskMain") != null, "the task board");
        Assert.Null(InputDriver.Find("PanelTask"));
        // item#1 on the board is the second boss, monster 205.
        Assert.Equal(MonsterConfig.GetItem(205).name, Text("PanelTaskMain/bossList/item#1/textBossName"));
        Click("PanelTaskMain/btnTips");
        Assert.NotNull(Find("PanelTaskTips/textTips"));
        Click("PanelTaskTips/btnClose");
        // With every adventure finished nothing is selected, and a hero update shows no hero.
        server.Send(new S2CUpdateHero { Hero = new PlayerHero { Id = 101, DamageLevel = 2, HealthLevel = 1, RuneStone0 = 1, RuneStone1 = -1, RuneStone2 = -1 } });
        Until(() => ModelPlayer.inst.GetHeroInfo(101).DamageLevel == 2, "the hero update");
        // exceptions holds errors raised during frames, so an empty list shows the hero update
        // caused none while nothing was selected.
        Assert.Empty(exceptions);

        // The next accept answers with the unfinished bosses, so a boss can be chosen and started.
        server.Reply<C2SAcceptTask>(_ => new IMessage[] { new S2CUpdateTaskAdventure { TaskAdventures = { bosses } } });
        Click("PanelTaskMain/btnGiveUp");
        Received<C2SGiveUpTask>();
        Until(() => InputDriver.Find("PanelTask") != null, "the task list again");
        Assert.Null(InputDriver.Find("PanelTaskMain"));
        Click("PanelTask/taskList/item");
        Until(() => InputDriver.Find("PanelTaskMain") != null, "the task board again");
        // The board reopened after giving up has no give-up button.
        Assert.Null(InputDriver.Find("PanelTaskMain/btnGiveUp"));
        Click("PanelTaskMain/bossList/item#1");
        Click("PanelTaskMain/btnGo");
        // Index 1 is the second boss, the one selected.
        Assert.Equal(1, Received<C2SBeginTask>().Index);
        Until(() => GameStateManager.inst.IsInState("Adventure"), "the task's adventure");
        Assert.True(ModelAdventure.inst.adventureInfo.IsTask);
    }

    /// <summary>
    /// Mission and hero-mission progress arrive from the server, one mission finishes with its
    /// panel, and a new mission list replaces the old one.
    /// </summary>
    [Fact]
    public void J26_MissionProgressAndFinish()
    {
        // At login, mission 1 is at 2/5, mission 2 is at 2/3 and hero 101 has 2 missions.
        LoginWith(false, new S2CMissionData { Data = new MissionData { Missions = { new Mission { Id = 1, TargetValue = 5, CurValue = 2, Gold = 100 }, new Mission { Id = 2, TargetValue = 3, CurValue = 2, Gold = 200 } }, HeroMissions = { new HeroMission { HeroId = 101, Count = 2 } } } });
        server.Send(new S2CUpdateMission { Mission = new Mission { Id = 1, TargetValue = 5, CurValue = 3, Gold = 100 } });
        server.Send(new S2CUpdateHeroMission { HeroMission = new HeroMission { HeroId = 101, Count = 3 } });
        // Finishing mission 2 with hero 101 opens the finish panel. Its description is formatted
        // with the target, 3.
        server.Send(new S2CMissionFinish { Mission = new Mission { Id = 2, TargetValue = 3, CurValue = 3, Gold = 200 }, HeroId = 101 });
        Until(() => InputDriver.Find("PanelMissionFinish") != null, "the finished mission");
        var cfg = MissionConfig.GetItem(2);
        Assert.Equal((cfg.name, string.Format(cfg.desc, 3), "200"), (Text("PanelMissionFinish/textMissionName"), Text("PanelMissionFinish/textDesc"), Text("PanelMissionFinish/textGold")));
        Assert.Contains(HeroConfig.GetItem(101).name, Text("PanelMissionFinish/textHeroName"));
        // The earlier updates were applied: mission 1 is at 3 and hero 101's count is 3.
        Assert.Equal((3, 3), (ModelMission.inst.data.Missions[0].CurValue, ModelMission.inst.GetHeroMissionCount(101)));
        server.Send(new S2CUpdateMissions { Missions = { new Mission { Id = 3, TargetValue = 5, Gold = 100 } } });
        // UpdateMissions replaces the whole list, leaving only mission 3.
        Until(() => ModelMission.inst.data.Missions.Count == 1, "the new missions");
        Click("PanelMissionFinish/btnClose");
        Engine.Frame(0.02f);
        Assert.Null(InputDriver.Find("PanelMissionFinish"));
        Click("PanelMain/btnMission");
        // The new mission's unset CurValue shows as a green 0 over its target of 5.
        Assert.Equal((MissionConfig.GetItem(3).name, "<color=#00ff00>0</color>/5"), (Text("PanelMission/missionList/item/textName"), Text("PanelMission/missionList/item/textProcess")));
    }

    /// <summary>
    /// Unlocks a locked card from the collection, paying its diamond cost.
    /// </summary>
    [Fact]
    public void J27_UnlockLockedCard()
    {
        // Strike+ (lock 2) waits for hero 101's third mission.
        LoginWith(false, new S2CCollectionData { Data = new CollectionData { UnlockCardIds = { 100001 } } },
            new S2CMissionData { Data = new MissionData { HeroMissions = { new HeroMission { HeroId = 101, Count = 2 } } } });
        // The lock text pairs hero 101's mission count, 2, with the config's heroWin: "2/" +
        // heroWin.
        var cfg = CardlockConfig.GetItem(2);
        int diamond = player.Diamond;
        // The unlock answer charges unlockneed and adds the card id looked up from the requested
        // lock id.
        server.Reply<C2SCollectionUnlockCard>(req => new IMessage[] { Coins(diamond - cfg.unlockneed, player.Gold), new S2CCollectionAddUnlockCard { CardId = CardlockConfig.GetItem(req.Id).cardId } });
        Click("PanelMain/btnCollection");
        Click("PanelCollection/tagList/tagLockedCard");
        const string card = "PanelCollection/viewLockedCard/cardList/item#1";
        Assert.NotNull(Find(card + "/locked"));
        Assert.Equal("2/" + cfg.heroWin, Text(card + "/textLock"));
        Click(card + "/item");
        Assert.Equal(cfg.unlockneed.ToString(), Text("PanelCardInfo/Root/lock/btnUnlock/textUnlockCost"));
        Click("PanelCardInfo/Root/lock/btnUnlock");
        Assert.Equal(cfg.unlockneed.ToString(), Text("PanelCardUnlock/btnUnlcok/textCost"));
        Click("PanelCardUnlock/btnUnlcok");
        // The request carries lock id 2, the lock of item#1 in the locked-card list.
        Assert.Equal(2, Received<C2SCollectionUnlockCard>().Id);
        Until(() => InputDriver.Find(card + "/locked") == null, "the card unlocked");
        Assert.True(ModelCollection.inst.IsCardUnlock(cfg.cardId));
        // The diamonds fall by unlockneed, both in the model and on the main screen.
        Assert.Equal((diamond - cfg.unlockneed).ToString(), Text("PanelMain/textDiamond"));
    }

    /// <summary>
    /// Buys a hero's item pack, then the daily and resume packs, each of which becomes unavailable
    /// once bought.
    /// </summary>
    [Fact]
    public void J28_ShopHeroItemDailyAndResume()
    {
        LoginWith(false, new S2CShopData { Data = new ShopData() });
        long now = ModelSystem.inst.serverTime;
        int diamond = player.Diamond;
        // shop collects the bought entries. The daily and resume answers copy it, so their data
        // still holds the bought hero.
        var shop = new ShopData();
        server.Reply<C2SBuyShopItem>(req =>
        {
            shop.ItemDatas.Add(new ShopItemData { HeroId = req.HeroId, Time = now });
            // A purchase costs 30 diamonds, records the hero at now and grants item 501 ×9, which
            // opens the item panel.
            return new IMessage[] { Coins(diamond - 30, player.Gold), new S2CShopData { Data = shop }, new S2CGetItem { Items = { new ItemInfo { ItemType = 1, ItemId = 501, ItemCount = 9 } } } };
        });
        server.Reply<C2SBuyShopDaily>(_ => new IMessage[] { new S2CShopData { Data = new ShopData(shop) { LastDailyTime = now } } });
        server.Reply<C2SBuyShopResume>(_ => new IMessage[] { new S2CShopData { Data = new ShopData(shop) { LastDailyTime = now, LastResumeTime = now } } });
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnShop");
        Click("PanelShop/shopList/item#1/btnBuy");
        Assert.Equal(102, Received<C2SBuyShopItem>().HeroId);
        Until(() => InputDriver.Find("PanelItemGet") != null, "the bought items");
        Assert.Equal("x9", Text("PanelItemGet/itemList/item/textCount"));
        // Only the bought hero's button is disabled, and the first entry stays buyable.
        Assert.False(Find("PanelShop/shopList/item#1/btnBuy").GetComponent<Button>().interactable);
        Assert.True(Find("PanelShop/shopList/item/btnBuy").GetComponent<Button>().interactable);
        Assert.Equal((diamond - 30).ToString(), Text("PanelMain/textDiamond"));

        Click("PanelShop/btnDaily");
        Received<C2SBuyShopDaily>();
        // The daily button turns off once LastDailyTime is now. The resume button turns off once
        // LastResumeTime is also set.
        Until(() => !Find("PanelShop/btnDaily").GetComponent<Button>().interactable, "the daily pack bought");
        Click("PanelShop/btnResume");
        Received<C2SBuyShopResume>();
        Assert.Contains("购买成功", TopMessages());
        Until(() => !Find("PanelShop/btnResume").GetComponent<Button>().interactable, "the resume pack bought");
    }

    /// <summary>
    /// A wrong exchange code is refused with a message, and the accepted code grants 50 of item
    /// type 2.
    /// </summary>
    [Fact]
    public void J29_ExchangeCode()
    {
        Login();
        // The answer depends on the code: only the exact accepted string gets items, and any other
        // gets Result 1.
        server.Reply<C2SExchangeRequest>(req => new IMessage[] { req.Code == "GIFT2024"
            ? new S2CExchangeRequest { Items = { new ItemInfo { ItemType = 2, ItemCount = 50 } } } : new S2CExchangeRequest { Result = 1 } });
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnShop");
        Click("PanelShop/btnExchange");
        // Type returns whether the input accepted the text, so each typed value is asserted.
        Assert.True(InputDriver.Type(Find("PanelExchange/input"), "NOPE"));
        Click("PanelExchange/btnExchange");
        Assert.Equal("NOPE", Received<C2SExchangeRequest>().Code);
        Until(() => TopMessages().Contains("兑换码无效"), "the code refused");
        Assert.True(InputDriver.Type(Find("PanelExchange/input"), "GIFT2024"));
        Click("PanelExchange/btnExchange");
        Assert.Equal("GIFT2024", Received<C2SExchangeRequest>().Code);
        Until(() => InputDriver.Find("PanelItemGet") != null, "the exchanged items");
        Assert.Equal("x50", Text("PanelItemGet/itemList/item/textCount"));
    }

    /// <summary>
    /// The rank panel lists the top entries and a separate row for the player.
    /// </summary>
    [Fact]
    public void J30_Rank()
    {
        Login();
        server.Reply<C2SRequestRank>(_ => new IMessage[] { new S2CRequestRank { Top10 = { new RankData { Name = "Aster", Score = 900, Rank = 1 }, new RankData { Name = "player1", Score = 150, Rank = 2 } }, Self = new RankData { Name = "player1", Score = 150, Rank = 2 } } });
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnRank");
        Received<C2SRequestRank>();
        Until(() => InputDriver.Find("PanelRank") != null, "the rank");
        Assert.Equal(("Aster", "900"), (Text("PanelRank/rankList/item/Text_Name"), Text("PanelRank/rankList/item/Text_Score")));
        Assert.Equal("player1", Text("PanelRank/rankList/item#1/Text_Name"));
        // The self row comes from Self: rank 2, score 150.
        Assert.Equal(("2", "150"), (Text("PanelRank/textSelfRank"), Text("PanelRank/textSelfScore")));
    }

    /// <summary>
    /// Picks a stored hero and a dungeon level, then starts a dungeon battle.
    /// </summary>
    [Fact]
    public void J31_DungeonChallenge()
    {
        // CurChallengeTimes is unset, so it shows "0/3". CurrentLevel is 2.
        var dungeon = new DungeonData { MaxChallengeTimes = 3, CurrentLevel = 2, MonsterIds = { 201, 202, 203, 204, 205, 206 }, DungeonExp = 100, TotalDiamond = 120, Rank = 5 };
        LoginWith(false, new S2CDungeonData { Data = dungeon }, new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo { Infos = { Ground(55), Ground(62) } } });
        server.Reply<C2SBeginDungeonBattle>(_ => new IMessage[] { new S2CDungeonData { Data = new DungeonData(dungeon) { CurChallengeTimes = 1 } }, Battle(GameConst.BattleType.Dungeon) });
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnDungeon");
        Assert.Equal(("0/3", "5", "100"), (Text("PanelDungeon/challengeTimes/textChallengeTimes"), Text("PanelDungeon/textRank"), Text("PanelDungeon/textExp")));
        // With CurrentLevel 2, the fourth level (item#3) is locked.
        Assert.NotNull(Find("PanelDungeon/levelList/item#3/lockObj"));
        Click("PanelDungeon/btnSelectHero");
        // Confirming item#1 picks the hero with hp 62, sent as HeroIndex 1.
        Click("PanelHeroGround/uiList/item#1/btnConfirm");
        Assert.Null(InputDriver.Find("PanelHeroGround"));
        Assert.Equal("62", Text("PanelDungeon/textHp"));
        Click("PanelDungeon/levelList/item#2");
        Click("PanelDungeon/btnChallenge");
        var begin = Received<C2SBeginDungeonBattle>();
        // Clicking item#2 sends Level 3, one more than the list index.
        Assert.Equal((1, 3), (begin.HeroIndex, begin.Level));
        Until(() => GameStateManager.inst.IsInState("Battle"), "the dungeon battle");
        Assert.Equal((int)GameConst.BattleType.Dungeon, ModelBattle.inst.battleInfo.Type);
        // The model takes the challenge count of 1 from the answer.
        Assert.Equal(1, ModelDungeon.inst.data.CurChallengeTimes);
    }

    /// <summary>
    /// Opens the ladder, checks its data, refreshes the enemies and challenges the new one.
    /// </summary>
    [Fact]
    public void J32_LadderChallenge()
    {
        var ladder = new LadderData { Rank = 20, Coin = 300, Players = { new LadderPlayer { IsRobot = true, RobotId = 1, Rank = 15 } }, MonthReward = new LadderMonthReward { Rank = 5, Id = 2 } };
        LoginWith(false, new S2CLadderData { Data = ladder }, new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo { Infos = { Ground(55), Ground(62) } } });
        // The rank request answers 18, which replaces the logged-in rank of 20.
        server.Reply<C2SRequestLadderRank>(_ => new IMessage[] { new S2CRequestLadderRank { Rank = 18 } });
        // The refresh copies ladder and adds the new rival after the copied robot, so there are
        // two enemies and the rival is item#1.
        server.Reply<C2SLadderRefreshEnemy>(_ => new IMessage[] { new S2CLadderData { Data = new LadderData(ladder) { Rank = 18, Players = { new LadderPlayer { Name = "Rival", Rank = 10, HeroInfo = new HeroInfo { HeroId = 103, Hp = 70, Mp = 5, Level = 2 } } } } } });
        server.Reply<C2SChallengeLadder>(_ => new IMessage[] { Battle(GameConst.BattleType.Ladder) });
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnLadder");
        Received<C2SRequestLadderRank>();
        Until(() => Text("PanelLadder/textRank") == "18", "the ladder rank");
        Assert.Equal(("300", PvprobotConfig.GetItem(1).name), (Text("PanelLadder/textCoin"), Text("PanelLadder/enemyList/item/textName")));
        // The time text is only checked to be non-empty.
        Assert.NotEqual("", Text("PanelLadder/textTime"));
        Click("PanelLadder/btnMonthReward");
        // The three month-reward texts are item#0 to item#2.
        Assert.Equal(new[] { "200", "100", "50" }, Enumerable.Range(0, 3).Select(i => Text("PanelLadderRewardReceive/list/item#" + i + "/Text")));
        PanelManager.inst.ClosePanel<PanelLadderRewardReceive>();
        Click("PanelLadder/btnSelectHero");
        Click("PanelHeroGround/uiList/item#1/btnConfirm");
        Assert.Equal("62", Text("PanelLadder/textHp"));
        Click("PanelLadder/btnRefresh");
        Received<C2SLadderRefreshEnemy>();
        Until(() => InputDriver.Find("PanelLadder/enemyList/item#1") != null, "the new enemies");
        Assert.Equal("Rival", Text("PanelLadder/enemyList/item#1/textName"));
        Click("PanelLadder/enemyList/item#1/btnChallenge");
        var challenge = Received<C2SChallengeLadder>();
        // HeroIndex 1 is the hp 62 hero and EnemyIndex 1 is the rival.
        Assert.Equal((1, 1), (challenge.HeroIndex, challenge.EnemyIndex));
        Until(() => GameStateManager.inst.IsInState("Battle"), "the ladder battle");
        Assert.Equal((int)GameConst.BattleType.Ladder, ModelBattle.inst.battleInfo.Type);
    }

    /// <summary>
    /// Opening and closing the arena sign-up sends nothing and returns to the village.
    /// </summary>
    [Fact]
    public void J33_ArenaSignUp()
    {
        Login();
        int sent = server.received.Count;
        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnArena");
        Click("PanelArenaSignUp/btnClose");
        Engine.Frame(0.02f);
        Assert.Null(InputDriver.Find("PanelArenaSignUp"));
        Assert.NotNull(Find("PanelVillage2"));
        Assert.Equal(sent, server.received.Count);
    }

    /// <summary>
    /// Turns music and sound off, checks the saved prefs and the volume, then turns music on again.
    /// </summary>
    [Fact]
    public void J34_MusicAndSoundSettings()
    {
        Login();
        var audio = AudioManager.inst;
        Click("PanelMain/btnSetting");
        Assert.True(Find("PanelGameSetting/toggleMusic").GetComponent<Toggle>().isOn);
        Assert.NotNull(Find("PanelGameSetting/version"));
        // Without the GM flag, btnSuicide is absent while version is shown.
        Assert.Null(InputDriver.Find("PanelGameSetting/btnSuicide"));
        Click("PanelGameSetting/toggleMusic");
        Click("PanelGameSetting/toggleSound");
        // The defaults of 1 mean only a stored 0 passes, and the music volume must drop to 0.
        Assert.Equal((0, 0, 0f), (PlayerPrefs.GetInt("bgm", 1), PlayerPrefs.GetInt("sound", 1), audio.bgmSource.volume));
        Assert.False(audio.soundSwitch);
        Click("PanelGameSetting/btnClose");
        Click("PanelMain/btnSetting");
        // The reopened panel shows the saved off state on both toggles.
        Assert.False(Find("PanelGameSetting/toggleMusic").GetComponent<Toggle>().isOn);
        Assert.False(Find("PanelGameSetting/toggleSound").GetComponent<Toggle>().isOn);
        Click("PanelGameSetting/toggleMusic");
        // Here the default is 0, so only a stored 1 passes.
        Assert.Equal(1, PlayerPrefs.GetInt("bgm", 0));
        Assert.True(audio.bgmSource.volume > 0);
    }

    /// <summary>
    /// No screen of the game renames the player: this drives ModelPlayer.C2SChangeName as a
    /// rename screen would.
    /// </summary>
    [Fact]
    public void J35_ChangeName()
    {
        Login();
        string name = player.Name;
        // A name already taken gets ErrorCode 1, and any other name is echoed back.
        server.Reply<C2SChangeName>(req => new IMessage[] { req.Name == "Aster" ? new S2CChangeName { ErrorCode = 1 } : new S2CChangeName { Name = req.Name } });
        ModelPlayer.inst.C2SChangeName("Aster");
        Assert.Equal("Aster", Received<C2SChangeName>().Name);
        Until(() => TopMessages().Contains("名字重复"), "the name refused");
        // After the refusal, the shown name is unchanged.
        Assert.Equal(name, Text("PanelMain/textName"));
        ModelPlayer.inst.C2SChangeName("Bram");
        Assert.Equal("Bram", Received<C2SChangeName>().Name);
        Until(() => Text("PanelMain/textName") == "Bram", "the new name");
        Assert.Equal("Bram", player.Name);
    }

    /// <summary>
    /// With the GM flag on, F2 opens the GM panel, and its buttons send their cheat requests.
    /// </summary>
    [Fact]
    public void J36_GMCheats()
    {
        LoginWith(true);
        long now = ModelSystem.inst.serverTime;
        server.Reply<C2SGMOneKey>(_ => new IMessage[] { Coins(99999, 99999) });
        // The cheat card has no ReceivedTime, so the main screen shows a red point to claim it.
        server.Reply<C2SGMBuyMonthCard>(_ => new IMessage[] { new S2CUpdateMonthCard { MonthCard = new MonthCard { Id = 1, Time = now + 30 * 86400 } } });
        // The GM panel stays hidden until F2 is pressed.
        Assert.Null(InputDriver.Find("PanelGM/root"));
        Assert.Null(InputDriver.Find("PanelGM/btnGM"));
        InputDriver.Key(KeyCode.F2);
        Engine.Frame(0.02f);
        Click("PanelGM/root/btnOneKey");
        Received<C2SGMOneKey>();
        Until(() => Text("PanelMain/textGold") == "99999", "the cheat's coins");
        Click("PanelGM/root/btnBuyMonthCard");
        Received<C2SGMBuyMonthCard>();
        Until(() => InputDriver.Find("PanelMain/btnMonthCard/monthCardRedPoint") != null, "the month card to claim");
        Assert.True(InputDriver.Type(Find("PanelGM/root/buildingGoldInput"), "3600"));
        Click("PanelGM/root/btnBuildingGold");
        // The typed 3600 is sent as the seconds of building gold time.
        Assert.Equal(3600, Received<C2SGMAddBuildingGoldTime>().Second);
        Click("PanelGM/root/btnUnlockAllAdventure");
        // No answer is registered for unlocking all adventures, so only the request is checked.
        Received<C2SGMUnlockAllAdventure>();
        Click("PanelGM/root/btnClose");
        Assert.Null(InputDriver.Find("PanelGM/root"));
    }

    /// <summary>
    /// Fills both sides of the GM battle test, starts it and checks the request, the saved file and
    /// the battle.
    /// </summary>
    [Fact]
    public void J37_BattleTest()
    {
        LoginWith(true);
        server.Reply<C2SBattleTest>(_ => new IMessage[] { Battle(GameConst.BattleType.Test) });
        InputDriver.Key(KeyCode.F2);
        Engine.Frame(0.02f);
        Click("PanelGM/root/btnBattleTest");
        Until(() => InputDriver.Find("PanelBattleTest") != null, "the battle test");
        // Each tuple is a side, a player id and a card id. Self is hero 101 with card 100001, and
        // the enemy is monster 201 with card 100005.
        foreach (var (side, id, card) in new[] { ("self", "101", "100001"), ("enemy", "201", "100005") })
        {
            string view = "PanelBattleTest/" + side + "/";
            // Only self switches isHeroToggle, so its id is read as a hero. The enemy id stays a
            // monster, which is why the enemy is sent with HeroId 0 and MonsterId 201.
            if (side == "self")
                Click(view + "isHeroToggle");
            Assert.True(InputDriver.Type(Find(view + "playerIdField"), id));
            Assert.True(InputDriver.Type(Find(view + "inputHP"), "50"));
            // Only self has a level typed, which is sent as 2.
            if (side == "self")
                Assert.True(InputDriver.Type(Find(view + "inputLevel"), "2"));
            Assert.True(InputDriver.Type(Find(view + "inputCardId"), card));
            Assert.True(InputDriver.Type(Find(view + "inputCardCount"), "3"));
            Click(view + "btnAddCard");
            // Adding a card clears the card id field.
            Assert.Equal("", Find(view + "inputCardId").GetComponent<InputField>().text);
        }
        Click("PanelBattleTest/btnBegin");
        var test = Received<C2SBattleTest>();
        Assert.Equal((101, 0, 50, 2), (test.Self.HeroId, test.Self.MonsterId, test.Self.Hp, test.Self.Level));
        Assert.Equal((0, 201), (test.Enemy.HeroId, test.Enemy.MonsterId));
        // Each side holds exactly one card, since Single throws on any other count.
        Assert.Equal((100001, 3), (test.Self.Cards.Single().CardId, test.Self.Cards.Single().Count));
        Assert.Equal(100005, test.Enemy.Cards.Single().CardId);
        // Beginning the test also saves the setup as Info0.asset under the BattleTestInfo folder
        // in persistentDataPath.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "BattleTestInfo", "Info0.asset")));
        Until(() => GameStateManager.inst.IsInState("Battle"), "the test battle");
        Assert.Equal((int)GameConst.BattleType.Test, ModelBattle.inst.battleInfo.Type);
    }
}
