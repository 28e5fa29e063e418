using System.IO;
using System.Linq;
using Google.Protobuf;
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
        server.Start(0, 0);
        File.WriteAllText(Path.Combine(Engine.assetsPath, "Resources", "server.json"), "{\"ServerAddr\": \"127.0.0.1:" + server.loginPort + "\"}");
        Host.BootScene(enableGM);
        Until(() => InputDriver.Find("PanelLogin/btnBegin") != null, "the login's game group");
        foreach (var msg in state.Append(new S2CGuideData { Data = new GuideData { CurGuideId = 99999 } }))
            server.Send(msg);
        Until(() => ModelGuide.inst.data.CurGuideId == 99999, "the pushed state");
        if (!Find("PanelLogin/toggleUserAgreement").GetComponent<Toggle>().isOn)
            Click("PanelLogin/toggleUserAgreement");
        Click("PanelLogin/btnBegin");
        Until(() => InputDriver.Find("PanelMain") != null && InputDriver.Find("PanelLoading") == null, "the main screen");
    }

    static GroundHero Ground(int hp)
    {
        return new GroundHero { HeroId = 101, Hp = hp, Mp = 3, Level = 2, AdventureId = 101, HandCards = { new CardInfo { CardId = 100001, Count = 4 } } };
    }

    [Fact]
    public void J19_SaveRetireAndExpandHeroGround()
    {
        // A store of five is full; the hero of the last adventure waits to be saved.
        var full = new HeroGroundInfo { Infos = { Enumerable.Range(50, 5).Select(Ground) }, SelectHero = Ground(44) };
        LoginWith(false, new S2CUpdateHeroGroundInfo { Info = full });
        server.Reply<C2SExpandHeroGround>(_ => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo(full) { ExpandTimes = 1 } } });
        var saved = new HeroGroundInfo { Infos = { full.Infos, full.SelectHero }, ExpandTimes = 1 };
        server.Reply<C2SSaveGroundHero>(_ => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = saved } });
        server.Reply<C2SDeleteHeroGround>(req => new IMessage[] { new S2CUpdateHeroGroundInfo { Info = new HeroGroundInfo { Infos = { saved.Infos.Where((h, i) => i != req.Index) }, ExpandTimes = 1 } } });
        Assert.Equal(("44", "3"), (Text("PanelHeroGroundSave/textHp"), Text("PanelHeroGroundSave/textDeal")));
        Click("PanelHeroGroundSave/btnSave");
        Click("PanelHeroGroundExpand/btnExpand");
        Received<C2SExpandHeroGround>();
        Until(() => ModelHeroGround.inst.GetGroundCount() == 7, "two more slots");
        Click("PanelHeroGroundSave/btnSave");
        Assert.True(Received<C2SSaveGroundHero>().IsSave);
        Until(() => ModelHeroGround.inst.info.SelectHero == null, "the hero saved");
        Assert.Null(InputDriver.Find("PanelHeroGroundSave"));

        Click("PanelMain/btnDown");
        Click("PanelVillage2/btnHeroGround");
        Assert.Equal("6/7", Text("PanelHeroGround/textCount"));
        Click("PanelHeroGround/btnRight");
        Assert.Equal("44", Text("PanelHeroGround/uiList/item#2/textHp"));
        Click("PanelHeroGround/uiList/item#2/btnRetirement");
        Assert.Equal(5, Received<C2SDeleteHeroGround>().Index);
        Until(() => Text("PanelHeroGround/textCount") == "5/7", "the hero retired");
        Assert.Equal("50", Text("PanelHeroGround/uiList/item/textHp"));
    }

    [Fact]
    public void J20_DailySignIn()
    {
        LoginWith(false);
        long now = ModelSystem.inst.serverTime;
        int gold = player.Gold, reward = ValueConfig.GetItem(10035).value3[0];
        server.Reply<C2SSignIn>(_ => new IMessage[] { new S2CUpdateSignInInfo { Info = new SignInInfo { Days = 1, SignInTime = now } }, Coins(player.Diamond, gold + reward) });
        Assert.NotNull(Find("PanelMain/btnSignIn/signInRedPoint"));
        Click("PanelMain/btnSignIn");
        Assert.Null(InputDriver.Find("PanelSignIn/list/item/signInObj"));
        Assert.Equal(reward.ToString(), Text("PanelSignIn/list/item/textNumber"));
        Click("PanelSignIn/btnSign");
        Received<C2SSignIn>();
        Until(() => !Find("PanelSignIn/btnSign").GetComponent<Button>().interactable, "signed today");
        Assert.NotNull(Find("PanelSignIn/list/item/signInObj"));
        Assert.Null(InputDriver.Find("PanelSignIn/list/item#1/signInObj"));
        Assert.Null(InputDriver.Find("PanelMain/btnSignIn/signInRedPoint"));
        Assert.Equal((gold + reward).ToString(), Text("PanelMain/textGold"));
    }
}
