/*
 * Each fact plays one job through the client against a scripted server. Run stores the adventure
 * in the shared field run, and server.Reply handlers answer each client request by calling Next,
 * which edits run and sends a copy. Board then logs in and opens the run's board. The test clicks
 * or drags panel paths and waits with Until for the screen to change. It then checks the texts
 * shown and the requests the server received. Run must be called before any reply fires, because
 * every Next works on run.
 */
using System.Linq;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.StandIn;
using Xunit;

/// <summary>
/// The guide and the adventure jobs of shared/JOBS.md, played as a player plays them.
/// </summary>
public class AdventureJobTests : GameTest
{
    /// <summary>
    /// The run as the server holds it: a run of area 102 with hero 101 on the given cells.
    /// </summary>
    AdventureInfo run;

    /// <summary>
    /// The hero starts at 45 of 60 hp, so a full heal shows as a change. The deck holds 4 of 100001
    /// and 1 of 100011, 5 cards in all. The run has 100 coins, so the costs in the later jobs can
    /// be traced as differences.
    /// </summary>
    void Run(params CellInfo[] cells)
    {
        run = new AdventureInfo
        {
            Id = 102, HeroInfo = new HeroInfo { HeroId = 101, Hp = 45, HpMax = 60, Mp = 3, MpMax = 3, Level = 1, ExpMax = 20 },
            CardInfos = { new CardInfo { CardId = 100001, Count = 4 }, new CardInfo { CardId = 100011, Count = 1 } },
            CellInfos = { cells }, EquipCount = 2, ItemCount = 2, Coin = 100, AbilityInfo = new AbilityInfo { AblilityId = 1 }, CurFloor = 1,
        };
    }

    /// <summary>
    /// Changes the run and sends it back, as the server answers an action.
    /// </summary>
    S2CUpdateAdventureInfo Next(System.Action<AdventureInfo> change)
    {
        // Edits the shared run first, then sends a deep protobuf clone. Later edits therefore
        // never alter a message the client already holds.
        change(run);
        return new S2CUpdateAdventureInfo { Info = run.Clone() };
    }

    /// <summary>
    /// Logs in with the guide at a step (99999: finished), and resumes the run from the main screen
    /// onto its board.
    /// </summary>
    void Board(int guideId = 99999)
    {
        // The guide step is pushed before the run. The Until waits for both models, so the click
        // on btnAdventure finds a run to resume and the intended guide state.
        Login();
        server.Send(new S2CGuideData { Data = new GuideData { CurGuideId = guideId } });
        server.Send(new S2CAdventureInfo { Info = run });
        Until(() => ModelAdventure.inst.adventureInfo != null && ModelGuide.inst.data.CurGuideId == guideId, "the run");
        Click("PanelMain/btnAdventure");
        Until(() => InputDriver.Find("PanelAdventureMain") != null && InputDriver.Find("PanelLoading") == null, "the board");
    }

    int Count(string list)
    {
        var t = Find(list).transform;
        // Only active children are counted, so list items that are hidden do not add to the
        // result.
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void J3_TutorialGuideSteps()
    {
        // The reply makes the saved id the current step, so the guide advances to whatever id the
        // client sends.
        server.Reply<C2SSaveGuide>(req => new IMessage[] { new S2CGuideData { Data = new GuideData { CurGuideId = req.GuideId } } });
        // The login push leaves the guide at its first step.
        Login();
        // The sign-in button stays hidden while the guide is running.
        Assert.Null(InputDriver.Find("PanelMain/btnSignIn"));
        // Each step shows its text; its button saves the step's flush id and shows the next one.
        for (int id = ModelGuide.inst.data.CurGuideId; id != 99999; id = TutorialConfig.GetItem(id).save)
        {
            Until(() => InputDriver.Find("PanelGuide/text") != null && Text("PanelGuide/text") == TutorialConfig.GetItem(id).text, "guide step " + id);
            Click("PanelGuide/btnNext");
            // The request carries the step's flush id. The loop, however, moves on through save
            // and ends when save reaches 99999.
            Assert.Equal(TutorialConfig.GetItem(id).flush, Received<C2SSaveGuide>().GuideId);
            Engine.Frame(0.02f);
        }
        Until(() => ModelGuide.inst.data.CurGuideId == 99999, "the guide finished");
        Assert.Null(InputDriver.Find("PanelGuide"));
        Assert.NotNull(Find("PanelMain/btnSignIn"));
        Assert.NotNull(Find("PanelMain/btnMonthCard"));
    }

    [Fact]
    public void J13_EnterAdventureActOnACellAndUseTheAbility()
    {
        Login();
        // Boss is set to the area's levelAmount, after which the Until below expects IsPass(101)
        // to hold.
        server.Send(new S2CAdventureLevel { LevelInfos = { new AdventureLevelInfo { Id = 101, Boss = AdvanAreaConfig.GetItem(101).levelAmount, Score = 120 } } });
        // Guid 6 with CellId 7 is the campfire; guid 1 holds monster 202.
        Run(new CellInfo { Guid = 1, CellId = 1, MonsterId = 202 }, new CellInfo { Guid = 6, CellId = 7 });
        // The reply copies the requested area id onto the run, so the board shows the area the
        // client asked for.
        server.Reply<C2SEnterAdventure>(req => new IMessage[] { new S2CEnterAdventure { Info = Next(r => r.Id = req.Id).Info } });
        // Resting sets hp to 60 and removes the campfire, which is at index 1.
        server.Reply<C2SDoOption>(_ => new IMessage[] { new S2CDoOption(), Next(r => { r.HeroInfo.Hp = 60; r.CellInfos.RemoveAt(1); }) });
        // A cooldown of 3 is what textAbilityCold must show.
        server.Reply<C2SUseAbility>(_ => new IMessage[] { Next(r => r.AbilityInfo.ColdDown = 3) });
        Until(() => ModelAdventure.inst.IsPass(101), "area 101 cleared");
        // The last open area is selected first; the cleared one is picked instead.
        Click("PanelMain/btnAdventure");
        Click("PanelAdventure/uiListLevel/item#0");
        Assert.Equal((AdvanAreaConfig.GetItem(101).Title, "120"), (Text("PanelAdventure/textPassTitle"), Text("PanelAdventure/textScore")));
        Assert.NotNull(Find("PanelAdventure/passedObj"));
        Click("PanelAdventure/btnGo");
        Click("PanelHeroInfo/btnGo");
        var enter = Received<C2SEnterAdventure>();
        // The area id and the hero id happen to both be 101.
        Assert.Equal((101, 101), (enter.Id, enter.HeroId));
        Until(() => InputDriver.Find("PanelAdventureMain") != null && InputDriver.Find("PanelLoading") == null, "the board");
        Assert.Equal((HeroConfig.GetItem(101).name, "45/60"), (Text("PanelAdventureMain/textHeroName"), Text("PanelAdventureMain/textHp")));
        Assert.Equal(MonsterConfig.GetItem(202).name, Text("PanelAdventureMain/cellList/item#0/Text_Name"));

        // The campfire's options are Rest and Leave; the option's index is sent.
        Click("PanelAdventureMain/cellList/item#1");
        Assert.Equal(ACardConfig.GetItem(7).name, Text("PanelAdventureMain/cellDetail/textCellName"));
        Assert.Equal(OptionsConfig.GetItem(2).name1, Text("PanelAdventureMain/cellDetail/optionList/item#0/Text_Name"));
        Click("PanelAdventureMain/cellDetail/optionList/item#0");
        var option = Received<C2SDoOption>();
        // Guid 6 is the campfire cell, and index 0 is its first option, Rest.
        Assert.Equal((6, 0), (option.Guid, option.OptionIndex));
        Until(() => Text("PanelAdventureMain/textHp") == "60/60", "the rested hero");
        // RemoveAt(1) left only the monster cell.
        Assert.Equal(1, Count("PanelAdventureMain/cellList"));
        Assert.Null(InputDriver.Find("PanelAdventureMain/cellDetail"));

        Click("PanelAdventureMain/btnAbility");
        Received<C2SUseAbility>();
        Until(() => InputDriver.Find("PanelAdventureMain/btnAbility/textAbilityCold") != null, "the ability cooling down");
        Assert.Equal("3", Text("PanelAdventureMain/btnAbility/textAbilityCold"));
        Click("PanelAdventureMain/btnAbility");
        Assert.Contains("技能冷却中", TopMessages());

        // A refresh removes every cell and adds them again with the same guids, and one more.
        server.Send(new S2CResetCells());
        // Run still holds the monster cell. Adding guid 6 back gives two cells, monster first and
        // then campfire.
        server.Send(Next(r => r.CellInfos.Add(new CellInfo { Guid = 6, CellId = 7 })));
        Until(() => Count("PanelAdventureMain/cellList") == 2, "the refreshed board");
        Assert.Equal((MonsterConfig.GetItem(202).name, ACardConfig.GetItem(7).name), (Text("PanelAdventureMain/cellList/item#0/Text_Name"), Text("PanelAdventureMain/cellList/item#1/Text_Name")));
    }

    [Fact]
    public void J14_TakeDeleteAndUpgradeCardsAndEquipFromTheBag()
    {
        // There are three cells: a treasure (guid 2) with cards 21 and 22, an altar (guid 4, price
        // 30) and a forge (guid 5, price 40). Each reply below removes index 0, so the next cell
        // is always item#0.
        Run(new CellInfo { Guid = 2, CellId = 3, Cards = { new CellCard { Guid = 21, CardId = 100005 }, new CellCard { Guid = 22, CardId = 100008 } } },
            new CellInfo { Guid = 4, CellId = 5, Price = 30 }, new CellInfo { Guid = 5, CellId = 6, Price = 40 });
        // Taking a card adds 100008, so the deck goes from 5 to 6.
        server.Reply<C2SAdventureChooseCard>(_ => new IMessage[] { Next(r => { r.CellInfos.RemoveAt(0); r.CardInfos.Add(new CardInfo { CardId = 100008, Count = 1 }); }) });
        // Deleting lowers 100001 from 4 to 3 and coins from 100 to 70.
        server.Reply<C2SAdventureDeleteCard>(_ => new IMessage[] { Next(r => { r.CellInfos.RemoveAt(0); r.CardInfos[0].Count = 3; r.Coin = 70; }) });
        // Upgrading lowers 100001 to 2 and adds 100002. The deck stays at 5 cards, and the coins
        // go from 70 to 30.
        server.Reply<C2SAdventureUpgradeCard>(_ => new IMessage[] { Next(r => { r.CellInfos.Clear(); r.CardInfos[0].Count = 2; r.CardInfos.Add(new CardInfo { CardId = 100002, Count = 1 }); r.Coin = 30; }) });
        // Equipping moves 100011 out of the deck, which sits at index 1, into Equips.
        server.Reply<C2SEquipCard>(_ => new IMessage[] { Next(r => { r.CardInfos.RemoveAt(1); r.Equips.Add(new CardInfo { CardId = 100011, Count = 1 }); }) });
        Board();

        // The treasure offers its cards for free.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal(ACardConfig.GetItem(3).hint, Text("PanelCardChoice/textTitle"));
        Assert.Equal(CardConfig.GetItem(100008).name, Text("PanelCardChoice/uiList/item#1/cardItem/textName"));
        Click("PanelCardChoice/uiList/item#1/btnPickUp");
        var choose = Received<C2SAdventureChooseCard>();
        // Card guid 22 is 100008, shown at item#1.
        Assert.Equal((2, 22), (choose.CellGuid, choose.CardGuid));
        Until(() => InputDriver.Find("PanelCardChoice") == null, "the treasure to close");
        // Traced: 4 + 1 + 1 = 6 cards.
        Assert.Equal("6", Text("PanelAdventureMain/btnBag/textCard"));

        // The altar removes one card of a kind for its price.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal("30", Text("PanelCardDelete/textCost"));
        Click("PanelCardDelete/uiList/item#0/btnDelete");
        var delete = Received<C2SAdventureDeleteCard>();
        // The altar is cell guid 4, and the first kind in the list is 100001.
        Assert.Equal((4, 100001), (delete.CellGuid, delete.CardId));
        Until(() => InputDriver.Find("PanelCardDelete") == null, "the altar to close");
        // Traced: 100 - 30 coins = 70, and 3 + 1 + 1 = 5 cards.
        Assert.Equal(("70", "5"), (Text("PanelAdventureMain/textCoin"), Text("PanelAdventureMain/btnBag/textCard")));

        // The forge upgrades a card that has an upgrade.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal("40", Text("PanelCardUpgrade/uiList/item#0/textPrice"));
        // Recording the count lets the next check prove that picking a card only opens its detail
        // panel and sends nothing.
        int sent = server.received.Count;
        Click("PanelCardUpgrade/uiList/item#0");
        Assert.Equal((CardConfig.GetItem(CardConfig.GetItem(100001).upgrade).name, "40"), (Text("PanelCardInfoUpgrade/textNameUpgrade"), Text("PanelCardInfoUpgrade/btnUpgrade/textCostMoney")));
        Assert.Equal(sent, server.received.Count);
        Click("PanelCardInfoUpgrade/btnUpgrade");
        var upgrade = Received<C2SAdventureUpgradeCard>();
        Assert.Equal((5, 100001), (upgrade.CellGuid, upgrade.CardId));
        Until(() => InputDriver.Find("PanelCardUpgrade") == null, "the forge to close");
        // The upgrade reply clears every cell.
        Assert.Equal(0, Count("PanelAdventureMain/cellList"));

        // A weapon in the deck goes to the equipment bar.
        Click("PanelAdventureMain/btnBag");
        // EquipCount is 2 and nothing is equipped yet.
        Assert.Equal("装备栏(0/2)", Text("PanelCardBag/textEquip"));
        Click("PanelCardBag/cardList/item#1");
        var equip = Received<C2SEquipCard>();
        Assert.Equal((100011, true), (equip.CardId, equip.IsEquip));
        Until(() => Text("PanelCardBag/textEquip") == "装备栏(1/2)", "the equipped weapon");
        Assert.Equal(CardConfig.GetItem(100011).name, Text("PanelCardBag/equipList/item#0/textName"));
        // Traced: 100001 x2, 100008 and 100002 give 4 cards.
        Assert.Equal("主牌组(4)", Text("PanelCardBag/textCard"));
    }

    [Fact]
    public void J15_LevelUpAwardAndOffering()
    {
        Run(new CellInfo { Guid = 1, CellId = 1, MonsterId = 202 });
        // The award reply drops the first choice and adds the picked card to the deck.
        server.Reply<C2SAdventureUpgradeAward>(req => new IMessage[] { Next(r => { r.UpgradeChoice.RemoveAt(0); r.CardInfos.Add(new CardInfo { CardId = req.CardId, Count = 1 }); }) });
        // Offering 2 is the server's pick. The reply clears the remaining choices and raises HpMax
        // from 60 to 70, so the hp shows 45/70.
        server.Reply<C2SAdventureOffering>(_ => new IMessage[] { new S2CAdventureOffering { Id = 2 }, Next(r => { r.UpgradeChoice.Clear(); r.HeroInfo.HpMax += 10; }) });
        Board();
        // Two level ups at once leave two choices, offered in turn.
        server.Send(Next(r => { r.HeroInfo.Level = 3; r.UpgradeChoice.Add(new UpgradeChoice { Cards = { 100002, 100004 } }); r.UpgradeChoice.Add(new UpgradeChoice { Cards = { 100006, 100009 } }); }));
        Until(() => InputDriver.Find("PanelUpgradeAward") != null, "the level up award");
        Assert.Equal("Lv3", Text("PanelAdventureMain/textLevel"));
        // Item#1 of the first choice is 100004.
        Assert.Equal(CardConfig.GetItem(100004).name, Text("PanelUpgradeAward/uiList/item#1/item/textName"));
        Click("PanelUpgradeAward/uiList/item#1/btnPickUp");
        Assert.Equal(100004, Received<C2SAdventureUpgradeAward>().CardId);
        // Once the first choice is removed, the second choice's first card, 100006, takes item#0.
        Until(() => InputDriver.Find("PanelUpgradeAward") != null && Text("PanelUpgradeAward/uiList/item#0/item/textName") == CardConfig.GetItem(100006).name, "the second award");
        // Traced: 5 + 1 = 6 cards.
        Assert.Equal("6", Text("PanelAdventureMain/btnBag/textCard"));

        // The offering takes the second choice's place: the draw lands on the server's pick.
        Click("PanelUpgradeAward/btnOffering");
        Received<C2SAdventureOffering>();
        Until(() => InputDriver.Find("PanelOffering") != null && Text("PanelAdventureMain/textHp") == "45/70", "the offering");
        Assert.Null(InputDriver.Find("PanelUpgradeAward"));
        // Running the engine lets the draw play out before its result text is read.
        Engine.Run(5);
        // The effect comes from XianjiConfig item 2, the same id the server sent.
        Assert.Equal("你获得了<color=#ff0000>" + XianjiConfig.GetItem(2).effect + "</color>的效果", Text("PanelOffering/finish/textOffering"));
        Click("PanelOffering/finish");
        Engine.Frame(0.02f);
        Assert.Null(InputDriver.Find("PanelOffering"));
        Assert.Null(InputDriver.Find("PanelUpgradeAward"));
    }

    [Fact]
    public void J16_PauseAndGiveUpAnAdventure()
    {
        Run(new CellInfo { Guid = 1, CellId = 1, MonsterId = 202 });
        server.Reply<C2SPauseAdventure>(_ => new IMessage[] { new S2CPauseAdventure() });
        server.Reply<C2SGiveUpAdventure>(_ => new IMessage[] { new S2CAdventureFail() });
        // Guide step 3 keeps the guide running, so leaving and giving up are both refused.
        Board(3);
        // Neither is allowed during the guide.
        Click("PanelAdventureMain/btnSetting");
        Click("PanelGameSetting/btnLeave");
        Click("PanelGameSetting/btnGiveup");
        Assert.Contains("新手引导不能退出", TopMessages());
        // Once the guide is finished, the same buttons work.
        server.Send(new S2CGuideData { Data = new GuideData { CurGuideId = 99999 } });
        Until(() => ModelGuide.inst.data.CurGuideId == 99999, "the guide finished");

        Click("PanelGameSetting/btnLeave");
        Received<C2SPauseAdventure>();
        Until(() => InputDriver.Find("PanelMain") != null && InputDriver.Find("PanelLoading") == null, "the main screen");
        Assert.True(ModelAdventure.inst.adventureInfo.IsPause);
        // A single pause request proves the clicks refused during the guide sent nothing.
        Assert.Single(server.received.OfType<C2SPauseAdventure>());

        // The paused run goes on from the main screen, until it is given up.
        Click("PanelMain/btnAdventure");
        Until(() => InputDriver.Find("PanelAdventureMain/cellList/item") != null && InputDriver.Find("PanelLoading") == null, "the board again");
        Click("PanelAdventureMain/btnSetting");
        Click("PanelGameSetting/btnGiveup");
        Received<C2SGiveUpAdventure>();
        // Skipping the first request leaves nothing, so exactly one give-up was sent.
        Assert.Empty(server.received.OfType<C2SGiveUpAdventure>().Skip(1));
        Until(() => InputDriver.Find("PanelAdventureFail") != null, "the defeat");
        // The defeat clears the model's run.
        Assert.Null(ModelAdventure.inst.adventureInfo);
        Click("PanelAdventureFail/btnSure");
        Until(() => InputDriver.Find("PanelMain") != null && InputDriver.Find("PanelLoading") == null, "the main screen");
        Assert.True(GameStateManager.inst.IsInState("Main"));
    }

    /// <summary>
    /// An adventure battle of hero 101, in turn with Strike and Defend in hand, against monster 202.
    /// </summary>
    static S2CEnterBattle Battle()
    {
        // The hero is player 0 and in turn with 3 mp. Its hand holds Strike (guid 1) and Defend
        // (guid 2), and guid 5 waits in the deck. The monster is player 1 with 50 hp.
        var self = new BattlePlayer { HeroId = 101, Hp = 60, HpMax = 60, Mp = 3, MpMax = 3, Level = 1, IsInTurn = true, Deal = 3,
            HandCards = { new BattleHandCard { CardId = 100001, Guid = 1 }, new BattleHandCard { CardId = 100003, Guid = 2 } }, DeckCards = { new BattleHandCard { CardId = 100001, Guid = 5 } } };
        var enemy = new BattlePlayer { Index = 1, MonsterId = 202, Hp = 50, HpMax = 50, Mp = 2, MpMax = 2, Level = 1, Deal = 2 };
        return new S2CEnterBattle { Info = new BattleInfo { Turn = 1, Players = { self, enemy } } };
    }

    static BattleEvent Event(GameConst.EventType type, int intParam, params int[] intArrayParam)
    {
        // The enum is stored as its int, and the params become IntArrayParam.
        return new BattleEvent { Type = (int)type, IntParam = intParam, IntArrayParam = { intArrayParam } };
    }

    [Fact]
    public void J17_PlayACardAndEndTheTurn()
    {
        Run(new CellInfo { Guid = 1, CellId = 1, MonsterId = 202 });
        var battle = Battle();
        // The sword 100011 is equipped with guid 9, the guid the steal events use later.
        battle.Info.Players[0].Equips.Add(new BattleHandCard { CardId = 100011, Guid = 9 });
        server.Reply<C2SDoOption>(_ => new IMessage[] { new S2CDoOption(), battle });
        // Strike costs 1 and hits for 6; the monster hits back for 5 and a card is dealt.
        server.Reply<C2SUseCard>(req => new IMessage[] { new S2CBattleEvent { Evts = { Event(GameConst.EventType.RoundStart, 0, 0, req.Guid, 1), Event(GameConst.EventType.UpdateMp, 0, 0, 2),
            Event(GameConst.EventType.BeHurt, 0, 1, 6, 101), Event(GameConst.EventType.UpdateHp, 0, 1, 44), Event(GameConst.EventType.RemoveBattleCard, 0, req.Guid) } } });
        server.Reply<C2SBattleEndTurn>(_ => new IMessage[] { new S2CBattleEvent { Evts = { Event(GameConst.EventType.SwitchTurn, 1), Event(GameConst.EventType.BeHurt, 0, 0, 5, 101),
            Event(GameConst.EventType.UpdateHp, 0, 0, 55), Event(GameConst.EventType.SwitchTurn, 0), new BattleEvent { Type = (int)GameConst.EventType.DealCard, HandCard = new BattleHandCard { CardId = 100001, Guid = 5 } } } } });
        Board();
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal(OptionsConfig.GetItem(1).name1, Text("PanelAdventureMain/cellDetail/optionList/item#0/Text_Name"));
        Click("PanelAdventureMain/cellDetail/optionList/item#0");
        var option = Received<C2SDoOption>();
        Assert.Equal((1, 0), (option.Guid, option.OptionIndex));
        Until(() => InputDriver.Find("PanelBattle/self/listHandCards/card") != null, "the battle");
        Assert.Equal(("60", "50"), (Text("PanelBattle/self/imgHP/textHP"), Text("PanelBattle/enemy/imgHP/textHP")));

        // Drag reports whether the drop landed; Report adds the screen state to the failure
        // message.
        Assert.True(InputDriver.Drag(Find("PanelBattle/self/listHandCards/card#0"), Find("PanelBattle/table")), "drag Strike" + Report());
        Assert.Equal(1, Received<C2SUseCard>().Guid);
        Until(() => Text("PanelBattle/enemy/imgHP/textHP") == "44", "the monster hurt");
        Until(() => Count("PanelBattle/table/battleCardList") == 0, "Strike gone from the table");
        Assert.Equal("2", Text("PanelBattle/self/imgMP/textMP"));
        // Two cards in hand minus Strike leaves 1.
        Assert.Equal(1, Count("PanelBattle/self/listHandCards"));

        Click("PanelBattle/btnEndTurn");
        Received<C2SBattleEndTurn>();
        // The dealt card turns face up.
        Until(() => InputDriver.Find("PanelBattle/self/listHandCards/card#1/item") != null, "the card dealt");
        Assert.Equal(CardConfig.GetItem(100001).name, Text("PanelBattle/self/listHandCards/card#1/item/textName"));
        Assert.Equal("55", Text("PanelBattle/self/imgHP/textHP"));
        Assert.True(ModelBattle.inst.battleInfo.Players[0].IsInTurn);

        // The sword the monster stole goes back to the hero's hand, and is equipped from there.
        server.Send(new S2CBattleEvent { Evts = { Event(GameConst.EventType.StealEquip, 1, 9), Event(GameConst.EventType.EquipBackToOwner, 0, 1, 0, 9),
            Event(GameConst.EventType.UseEquip, 0, 9), Event(GameConst.EventType.UpdateHp, 0, 1, 40) } });
        // Waiting on the last event's hp of 40 ensures the equip events before it were handled.
        Until(() => Text("PanelBattle/enemy/imgHP/textHP") == "40", "the events after the sword");
        Assert.NotNull(Find("PanelBattle/self/equipParent/card"));
    }

    [Fact]
    public void J18_LoseReviveAndWinTheAdventure()
    {
        // The only cell is a boss (guid 7, monster 212), so winning one battle ends the adventure.
        Run(new CellInfo { Guid = 7, CellId = 2, MonsterId = 212, IsBoss = true });
        // The revival reply leaves 1 potion, fills hp to max and echoes the player's choice.
        server.Reply<C2SAdventureResume>(req => new IMessage[] { new S2CUpdatePlayerCoin(Coins(player.Diamond, player.Gold)) { ResurgenceMedicine = 1 },
            Next(r => r.HeroInfo.Hp = r.HeroInfo.HpMax), new S2CAdventureResume { Result = req.IsResume } });
        Board();
        // Two potions are held before the fight, which the revival panel shows as 2.
        server.Send(new S2CUpdatePlayerCoin(Coins(player.Diamond, player.Gold)) { ResurgenceMedicine = 2 });
        server.Send(Battle());
        Until(() => InputDriver.Find("PanelBattle/self/listHandCards/card") != null, "the battle");

        // The first defeat offers a revival for a potion.
        server.Send(new S2CBattleResult { Result = new BattleResult { IsWin = false } });
        Until(() => InputDriver.Find("PanelBattleResult/mask") != null, "the defeat");
        Assert.Null(InputDriver.Find("PanelBattle/btnEndTurn"));
        // Running the engine lets the defeat panel close itself and the revival panel open.
        Engine.Run(5);
        Assert.Null(InputDriver.Find("PanelBattleResult"));
        Assert.Equal("2", Text("PanelAdventureResume/textCount"));
        Click("PanelAdventureResume/btnConfirm");
        Assert.True(Received<C2SAdventureResume>().IsResume);
        Until(() => InputDriver.Find("PanelAdventureMain/cellList/item") != null && InputDriver.Find("PanelLoading") == null, "the board after the revival");
        Assert.Equal("60/60", Text("PanelAdventureMain/textHp"));
        // One revival has been used, and the potions dropped from 2 to the 1 the reply set.
        Assert.Equal((1, 1), (ModelAdventure.inst.adventureInfo.ResumeCount, player.ResurgenceMedicine));

        // Beating the boss wins the adventure.
        server.Send(Battle());
        Until(() => InputDriver.Find("PanelBattle/self/listHandCards/card") != null, "the boss battle");
        server.Send(new S2CBattleResult { Result = new BattleResult { IsWin = true, Score = 20 } });
        // The battle result comes first and the adventure win after it; the victory shows the
        // win's score of 150, not the battle's 20.
        server.Send(new S2CAdventureWin { Score = 150, Monsters = { 212 } });
        Until(() => InputDriver.Find("PanelAdventureVictory") != null, "the victory");
        Assert.NotNull(Find("PanelBattleResult"));
        // The result panel stays open but without its defeat mask.
        Assert.Null(InputDriver.Find("PanelBattleResult/mask"));
        Assert.Equal("过关最终积分:150", Text("PanelAdventureVictory/textScore"));
        // Monster 212 from the win message is unlocked.
        Assert.NotNull(Find("PanelUnlockMonster"));
        Assert.Null(ModelAdventure.inst.adventureInfo);
        Click("PanelAdventureVictory/btnSure");
        Until(() => InputDriver.Find("PanelMain") != null && InputDriver.Find("PanelLoading") == null, "the main screen");
    }
}
