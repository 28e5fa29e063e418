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
    IMessage[] Next(System.Action<AdventureInfo> change)
    {
        change(run);
        return new IMessage[] { new S2CUpdateAdventureInfo { Info = run.Clone() } };
    }

    /// <summary>
    /// Logs in with the guide finished, and resumes the run from the main screen onto its board.
    /// </summary>
    void Board()
    {
        Login();
        server.Send(new S2CGuideData { Data = new GuideData { CurGuideId = 99999 } });
        server.Send(new S2CAdventureInfo { Info = run });
        Until(() => ModelAdventure.inst.adventureInfo != null && ModelGuide.inst.data.CurGuideId == 99999, "the run");
        Click("PanelMain/btnAdventure");
        Until(() => InputDriver.Find("PanelAdventureMain") != null && InputDriver.Find("PanelLoading") == null, "the board");
    }

    int Count(string list)
    {
        var t = Find(list).transform;
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).gameObject.activeSelf);
    }

    [Fact]
    public void J3_TutorialGuideSteps()
    {
        server.Reply<C2SSaveGuide>(req => new IMessage[] { new S2CGuideData { Data = new GuideData { CurGuideId = req.GuideId } } });
        Login();
        Assert.Null(InputDriver.Find("PanelMain/btnSignIn"));
        // Each step shows its text; its button saves the step's flush id and shows the next one.
        for (int id = ModelGuide.inst.data.CurGuideId; id != 99999; id = TutorialConfig.GetItem(id).save)
        {
            Until(() => InputDriver.Find("PanelGuide/text") != null && Text("PanelGuide/text") == TutorialConfig.GetItem(id).text, "guide step " + id);
            Click("PanelGuide/btnNext");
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
        Run(new CellInfo { Guid = 1, CellId = 1, MonsterId = 202 }, new CellInfo { Guid = 6, CellId = 7 });
        server.Reply<C2SEnterAdventure>(_ => new IMessage[] { new S2CEnterAdventure { Info = run } });
        server.Reply<C2SDoOption>(_ => Next(r => { r.HeroInfo.Hp = 60; r.CellInfos.RemoveAt(1); }).Prepend(new S2CDoOption()));
        server.Reply<C2SUseAbility>(_ => Next(r => r.AbilityInfo.ColdDown = 3));
        Click("PanelMain/btnAdventure");
        Click("PanelAdventure/uiListLevel/item#1");
        Assert.Equal(AdvanAreaConfig.GetItem(102).Title, Text("PanelAdventure/textPassTitle"));
        Click("PanelAdventure/btnGo");
        Click("PanelHeroInfo/btnGo");
        var enter = Received<C2SEnterAdventure>();
        Assert.Equal((102, 101), (enter.Id, enter.HeroId));
        Until(() => InputDriver.Find("PanelAdventureMain") != null && InputDriver.Find("PanelLoading") == null, "the board");
        Assert.Equal((HeroConfig.GetItem(101).name, "45/60"), (Text("PanelAdventureMain/textHeroName"), Text("PanelAdventureMain/textHp")));
        Assert.Equal(MonsterConfig.GetItem(202).name, Text("PanelAdventureMain/cellList/item#0/Text_Name"));

        // The campfire's options are Rest and Leave; the option's index is sent.
        Click("PanelAdventureMain/cellList/item#1");
        Assert.Equal(ACardConfig.GetItem(7).name, Text("PanelAdventureMain/cellDetail/textCellName"));
        Assert.Equal(OptionsConfig.GetItem(2).name1, Text("PanelAdventureMain/cellDetail/optionList/item#0/Text_Name"));
        Click("PanelAdventureMain/cellDetail/optionList/item#0");
        var option = Received<C2SDoOption>();
        Assert.Equal((6, 0), (option.Guid, option.OptionIndex));
        Until(() => Text("PanelAdventureMain/textHp") == "60/60", "the rested hero");
        Assert.Equal(1, Count("PanelAdventureMain/cellList"));
        Assert.Null(InputDriver.Find("PanelAdventureMain/cellDetail"));

        Click("PanelAdventureMain/btnAbility");
        Received<C2SUseAbility>();
        Until(() => InputDriver.Find("PanelAdventureMain/btnAbility/textAbilityCold") != null, "the ability cooling down");
        Assert.Equal("3", Text("PanelAdventureMain/btnAbility/textAbilityCold"));
        Click("PanelAdventureMain/btnAbility");
        Assert.Contains("技能冷却中", TopMessages());
    }

    [Fact]
    public void J14_TakeDeleteAndUpgradeCardsAndEquipFromTheBag()
    {
        Run(new CellInfo { Guid = 2, CellId = 3, Cards = { new CellCard { Guid = 21, CardId = 100005 }, new CellCard { Guid = 22, CardId = 100008 } } },
            new CellInfo { Guid = 4, CellId = 5, Price = 30 }, new CellInfo { Guid = 5, CellId = 6, Price = 40 });
        server.Reply<C2SAdventureChooseCard>(_ => Next(r => { r.CellInfos.RemoveAt(0); r.CardInfos.Add(new CardInfo { CardId = 100008, Count = 1 }); }));
        server.Reply<C2SAdventureDeleteCard>(_ => Next(r => { r.CellInfos.RemoveAt(0); r.CardInfos[0].Count = 3; r.Coin = 70; }));
        server.Reply<C2SAdventureUpgradeCard>(_ => Next(r => { r.CellInfos.Clear(); r.CardInfos[0].Count = 2; r.CardInfos.Add(new CardInfo { CardId = 100002, Count = 1 }); r.Coin = 30; }));
        server.Reply<C2SEquipCard>(_ => Next(r => { r.CardInfos.RemoveAt(1); r.Equips.Add(new CardInfo { CardId = 100011, Count = 1 }); }));
        Board();

        // The treasure offers its cards for free.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal(ACardConfig.GetItem(3).hint, Text("PanelCardChoice/textTitle"));
        Assert.Equal(CardConfig.GetItem(100008).name, Text("PanelCardChoice/uiList/item#1/cardItem/textName"));
        Click("PanelCardChoice/uiList/item#1/btnPickUp");
        var choose = Received<C2SAdventureChooseCard>();
        Assert.Equal((2, 22), (choose.CellGuid, choose.CardGuid));
        Until(() => InputDriver.Find("PanelCardChoice") == null, "the treasure to close");
        Assert.Equal("6", Text("PanelAdventureMain/btnBag/textCard"));

        // The altar removes one card of a kind for its price.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal("30", Text("PanelCardDelete/textCost"));
        Click("PanelCardDelete/uiList/item#0/btnDelete");
        var delete = Received<C2SAdventureDeleteCard>();
        Assert.Equal((4, 100001), (delete.CellGuid, delete.CardId));
        Until(() => InputDriver.Find("PanelCardDelete") == null, "the altar to close");
        Assert.Equal(("70", "5"), (Text("PanelAdventureMain/textCoin"), Text("PanelAdventureMain/btnBag/textCard")));

        // The forge upgrades a card that has an upgrade.
        Click("PanelAdventureMain/cellList/item#0");
        Assert.Equal("40", Text("PanelCardUpgrade/uiList/item#0/textPrice"));
        Click("PanelCardUpgrade/uiList/item#0");
        var upgrade = Received<C2SAdventureUpgradeCard>();
        Assert.Equal((5, 100001), (upgrade.CellGuid, upgrade.CardId));
        Until(() => InputDriver.Find("PanelCardUpgrade") == null, "the forge to close");
        Assert.Equal(0, Count("PanelAdventureMain/cellList"));

        // A weapon in the deck goes to the equipment bar.
        Click("PanelAdventureMain/btnBag");
        Assert.Equal("装备栏(0/2)", Text("PanelCardBag/textEquip"));
        Click("PanelCardBag/cardList/item#1");
        var equip = Received<C2SEquipCard>();
        Assert.Equal((100011, true), (equip.CardId, equip.IsEquip));
        Until(() => Text("PanelCardBag/textEquip") == "装备栏(1/2)", "the equipped weapon");
        Assert.Equal(CardConfig.GetItem(100011).name, Text("PanelCardBag/equipList/item#0/textName"));
        Assert.Equal("主牌组(4)", Text("PanelCardBag/textCard"));
    }
}
