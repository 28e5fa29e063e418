/*
 * Each test logs in through GameTest, then plays by clicking UI paths and waiting on screen texts.
 * Meanwhile the in-process server either pushes state with server.Send or answers client requests
 * through server.Reply handlers. A Reply has to be registered before the click that sends its
 * request, or the server answers from the world file instead. Received<T> confirms that the client
 * sent a request and hands it back so its fields can be checked. Coins, gold and counts are
 * captured before each action so the replies and the assertions can compute the same expected
 * totals.
 */
using System.IO;
using System.Linq;
using System.Threading;
using Google.Protobuf;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job of shared/JOBS.md, played from the main screen as a player plays it.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void J1_LogIn()
    {
        Login();
        // Login already sent this request while signing in; Received returns it because no earlier
        // call has taken it.
        var login = Received<C2SLogin>();
        Assert.Equal("0player1", login.Account);
        Assert.Equal(login.Account, ModelLogin.inst.account);
        Assert.False(string.IsNullOrEmpty(login.Token));
        Assert.True(GameStateManager.inst.IsInState("Main"));
        Assert.Equal(player.Name, Text("PanelMain/textName"));
        // Begin clicks the agreement toggle only when it is off, and PlayerPrefs start empty for
        // each test, so a stored 1 can only have come from this run's tick.
        Assert.Equal(1, PlayerPrefs.GetInt("toggleUserAgreement", 0));
    }

    [Fact]
    public void J2_HeartbeatClockAndReconnect()
    {
        Login();
        // The pushed time is the base for the clock check at 229.
        server.Send(new S2CServerTime { Time = 1700000000 });
        Until(() => ModelSystem.inst.serverTime == 1700000000, "the server time");
        // The server drops the connection on the heartbeat, and holds the reconnect's answer
        // until the reconnect panel has been seen.
        server.Reply<C2SHeartbeat>(_ => throw new IOException("dropped"));
        // The event is set only at 234, after the reconnect panel has been seen. Wait(5000) bounds
        // the handler so a failing test cannot hold the server forever.
        var answer = new ManualResetEventSlim();
        server.Reply<C2SReconnect>(_ => answer.Wait(5000) ? new IMessage[] { new S2CReconnect() } : null);
        // Runs 61 seconds of frames so the heartbeat goes out and meets the dropping reply.
        Engine.Run(61);
        Received<C2SHeartbeat>();
        // The clock keeps counting locally from the pushed 1700000000 through the 61 seconds run,
        // so it should read 1700000061, give or take one.
        Assert.InRange(ModelSystem.inst.serverTime, 1700000060, 1700000062);
        Until(() => InputDriver.Find("PanelReconnect") != null, "the reconnect panel");
        var reconnect = Received<C2SReconnect>();
        Assert.False(string.IsNullOrEmpty(reconnect.Session));
        // The reconnect must carry the session and account that the login stored.
        Assert.Equal((ModelLogin.inst.session, ModelLogin.inst.account), (reconnect.Session, reconnect.Account));
        answer.Set();
        Until(() => InputDriver.Find("PanelReconnect") == null, "the reconnect panel to close");
        // Only once the answer is released does the panel close and the connection count as
        // connected again.
        Assert.Equal(NetworkManager.ENetworkState.Connected, NetworkManager.inst.networkState);
        Assert.True(GameStateManager.inst.IsInState("Main"));
        // Good reconnects don't use up the limit: three more drops each reconnect.
        for (int i = 0; i < 3; i++)
        {
            // The heartbeat reply still throws, so each minute drops the connection again. The
            // answer event is already set, so each reconnect is answered at once.
            Engine.Run(61);
            Received<C2SReconnect>();
            // The label counts the reconnects as 2, 3 and 4, after the first one above.
            Until(() => InputDriver.Find("PanelReconnect") == null && NetworkManager.inst.networkState == NetworkManager.ENetworkState.Connected, "the reconnect " + (i + 2));
        }
        Assert.True(GameStateManager.inst.IsInState("Main"));
        // Three failed attempts in a row return to login.
        server.Reply<C2SReconnect>(_ => throw new IOException("dropped"));
        Engine.Run(61);
        Until(() => GameStateManager.inst.IsInState("Login"), "the return to login");
        // Four reconnects succeeded, one before the loop and three in it. Subtracting them leaves
        // the failed attempts, which must number exactly 3.
        Assert.Equal(3, server.received.OfType<C2SReconnect>().Count() - 4);
    }

    [Fact]
    public void J4_MainHub()
    {
        Login();
        Assert.Equal(player.Diamond.ToString(), Text("PanelMain/textDiamond"));
        // EmployeeCoin is left unset; only the four shown values are checked.
        server.Send(new S2CUpdatePlayerCoin { Diamond = 12, Gold = 34, ResurgenceMedicine = 5, ArenaTickets = 6 });
        // Gold is waited on first; once it shows, the other texts from the same message are
        // checked directly.
        Until(() => Text("PanelMain/textGold") == "34", "the new gold");
        Assert.Equal(new[] { "12", "5", "6" }, new[] { Text("PanelMain/textDiamond"), Text("PanelMain/textMedicine"), Text("PanelMain/textTickets") });

        Click("PanelMain/btnDown");
        // One 20 ms frame lets the village switch take effect before the checks.
        Engine.Frame(0.02f);
        Assert.NotNull(Find("PanelVillage2"));
        // InputDriver.Find is used where absence is expected, because the base Find asserts that
        // the object is present.
        Assert.Null(InputDriver.Find("PanelVillage1"));
        Click("PanelMain/btnUp");
        Engine.Frame(0.02f);
        Assert.NotNull(Find("PanelVillage1/building101"));
        Assert.Null(InputDriver.Find("PanelVillage2"));
    }

    [Fact]
    public void J5_CollectBuildingGold()
    {
        Login();
        // The buildings' gold is collected with no gold in hand.
        server.Send(Coins(player.Diamond, 0));
        Until(() => Text("PanelMain/textGold") == "0", "no gold");
        long now = ModelSystem.inst.serverTime;
        // Every other building restarts its timer now, so building 101 is the only source of gold
        // to collect.
        foreach (var b in player.Buildings.Where(b => b.Id != 101).ToArray())
            server.Send(new S2CUpdateBuilding { Building = new BuildingInfo { Id = b.Id, Level = b.Level, BeginTime = now } });
        // The timer began two hours and one minute ago, with 50 gold already stored.
        server.Send(new S2CUpdateBuilding { Building = new BuildingInfo { Id = 101, Level = 1, BeginTime = now - 2 * 3600 - 60, AccumulateGold = 50 } });
        // Only whole hours are expected to count, so the extra minute adds nothing. With a level-1
        // gain of 30 an hour, expected is 50 + 2 × 30 = 110.
        int expected = 50 + 2 * BuildingConfig.GetItem(101).goldGain[0];
        Until(() => Text("PanelMain/btnGold/textReceiveGold") == expected.ToString(), "the gold to collect");
        Assert.NotNull(Find("PanelMain/btnGold/goldRedPoint"));

        int gold = player.Gold;
        // The reply restarts building 101's timer and raises gold by exactly the collected amount.
        // Gold was captured as 0 after 278.
        server.Reply<C2SReceiveGold>(_ => new IMessage[] { new S2CUpdateBuilding { Building = new BuildingInfo { Id = 101, Level = 1, BeginTime = now } }, Coins(player.Diamond, gold + expected) });
        Click("PanelMain/btnGold");
        Received<C2SReceiveGold>();
        Until(() => Text("PanelMain/textGold") == (gold + expected).ToString(), "the collected gold");
        Until(() => Text("PanelMain/btnGold/textReceiveGold") == "0", "nothing left to collect");
        Assert.Null(InputDriver.Find("PanelMain/btnGold/goldRedPoint"));
        // With nothing left to collect, the gold button is disabled as well as losing its red
        // point.
        Assert.False(Find("PanelMain/btnGold").GetComponent<Button>().enabled);
    }

    [Fact]
    public void J6_BuyGoldWithDiamonds()
    {
        Login();
        int diamond = player.Diamond, gold = player.Gold;
        // The reply charges one diamond for each ten gold bought.
        server.Reply<C2SBuyGold>(req => new IMessage[] { Coins(diamond - req.Gold / 10, gold + req.Gold) });
        Click("PanelMain/btnAddGold");
        Click("PanelGetGold/btn100");
        Click("PanelGetGold/btnRight");
        Click("PanelGetGold/btnRight");
        Click("PanelGetGold/btnLeft");
        // 120 gold at that rate costs 12 diamonds, and the panel must show the same price before
        // buying.
        Assert.Equal(("120", "12"), (Text("PanelGetGold/textNumber"), Text("PanelGetGold/textDiamond")));
        Click("PanelGetGold/btnBuy");
        Assert.Equal(120, Received<C2SBuyGold>().Gold);
        Until(() => Text("PanelMain/textGold") == (gold + 120).ToString(), "the bought gold");
        Assert.Equal((diamond - 12).ToString(), Text("PanelMain/textDiamond"));
        // The success notice appears among the top messages.
        Assert.Contains("兑换成功", TopMessages());
    }

    [Fact]
    public void J7_UnlockAndUpgradeBuilding()
    {
        Login();
        long now = ModelSystem.inst.serverTime;
        // Both replies restart the building's timer at the captured time, so no gold accrues
        // during the test.
        server.Reply<C2SUnlockBuilding>(req => new IMessage[] { new S2CUpdateBuilding { Building = new BuildingInfo { Id = req.BuildingId, Level = 1, BeginTime = now } } });
        server.Reply<C2SUpgradeBuilding>(req => new IMessage[] { new S2CUpdateBuilding { Building = new BuildingInfo { Id = req.BuildingId, Level = 2, BeginTime = now } } });
        // Building 102 waits for area 101 to be cleared.
        server.Send(new S2CAdventureLevel { LevelInfos = { new AdventureLevelInfo { Id = 101, Boss = AdvanAreaConfig.GetItem(101).levelAmount } } });
        Until(() => ModelAdventure.inst.IsPass(101), "area 101 cleared");
        var cfg = BuildingConfig.GetItem(102);
        // Before unlocking, building 102 shows its lock image even though its area is cleared.
        Assert.NotNull(Find("PanelVillage1/building102/lockImg"));
        Click("PanelVillage1/building102");
        // The unlock panel's title and gold price come straight from the building's config row.
        Assert.Equal((cfg.name, cfg.opencost.ToString()), (Text("PanelBuildingUnlock/textTitle"), Text("PanelBuildingUnlock/btnUnlockGold/textUnlockGold")));
        Click("PanelBuildingUnlock/btnUnlockGold");
        Assert.Equal(102, Received<C2SUnlockBuilding>().BuildingId);
        Until(() => InputDriver.Find("PanelBuildingInfo") != null, "the building's info");
        Assert.Null(InputDriver.Find("PanelBuildingUnlock"));
        Assert.Equal("Lv1", Text("PanelVillage1/building102/textLevel"));

        Click("PanelBuildingInfo/btnUpgrade");
        // The first upgrade's cost is the first buffCost entry, the one for going from level 1 to
        // 2.
        Assert.Equal(cfg.buffCost[0].ToString(), Text("PanelBuildingUpgrade/textCost"));
        Click("PanelBuildingUpgrade/btnUpgrade");
        Assert.Equal(102, Received<C2SUpgradeBuilding>().BuildingId);
        Until(() => Text("PanelVillage1/building102/textLevel") == "Lv2", "level 2");
        // goldGain is indexed by level minus one, so level 2 shows goldGain[1] per hour.
        Assert.Equal(cfg.goldGain[1] + "/小时", Text("PanelBuildingInfo/textGoldHour"));
    }

    [Fact]
    public void J8_UpgradeHeroDamage()
    {
        Login();
        // The damage upgrade cost is read from the level-1 row of the hero increment config.
        int gold = player.Gold, cost = HeroIncConfig.GetItem(1).dmgItemneed;
        // The reply deducts that cost and sets hero damage level to 2 while leaving health at 1.
        server.Reply<C2SUpgradeHero>(req => new IMessage[] { Coins(player.Diamond, gold - cost), new S2CUpdateHero { Hero = new PlayerHero { Id = req.HeroId, DamageLevel = 2, HealthLevel = 1 } } });
        Click("PanelMain/btnProfession");
        Assert.Equal(HeroConfig.GetItem(101).name, Text("PanelHeroInfo/textName"));
        Assert.Equal("Lv1", Text("PanelHeroInfo/textDmgLevel"));
        Click("PanelHeroInfo/btnDmgUpgrade");
        var upgrade = Received<C2SUpgradeHero>();
        // DmgOrHealth true marks a damage upgrade, as clicked.
        Assert.Equal((101, true), (upgrade.HeroId, upgrade.DmgOrHealth));
        Until(() => Text("PanelHeroInfo/textDmgLevel") == "Lv2", "damage level 2");
        // The description shows level 2's damage increment as a percentage.
        Assert.Equal(string.Format("伤害+{0}%", HeroIncConfig.GetItem(2).dmgInc * 100), Text("PanelHeroInfo/textDmgDesc"));
        Assert.Equal((gold - cost).ToString(), Text("PanelMain/textGold"));

        // One click on a hero's toggle selects it, and only its toggle stays on.
        server.Send(new S2CUpdateHero { Hero = new PlayerHero { Id = 102, DamageLevel = 1, HealthLevel = 1 } });
        // The second list item only exists once the pushed hero has been applied.
        Until(() => InputDriver.Find("PanelHeroInfo/heroList/item#1/toggle") != null, "the second hero");
        Click("PanelHeroInfo/heroList/item#1/toggle");
        Assert.Equal(HeroConfig.GetItem(102).name, Text("PanelHeroInfo/textName"));
        Click("PanelHeroInfo/heroList/item#0/toggle");
        Assert.Equal(HeroConfig.GetItem(101).name, Text("PanelHeroInfo/textName"));
        // After switching back, item 0's toggle is on and item 1's is off.
        Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(i => Find("PanelHeroInfo/heroList/item#" + i + "/toggle").GetComponent<Toggle>().isOn));
    }

    [Fact]
    public void J9_HireAndUpgradeEmployee()
    {
        Login();
        // The employee upgrade cost is read from the level-1 row of the mercenary config.
        int gold = player.Gold, coin = player.EmployeeCoin, cost = MercenaryConfig.GetItem(1).upgradeCost;
        // Hiring deducts the employee's gold cost from the captured gold and adds the employee at
        // level 1.
        server.Reply<C2SUnlockEmployee>(req => new IMessage[] { Coins(player.Diamond, gold - MercenaryConfig.GetItem(req.Id).goldcost), new S2CUpdateEmployee { Info = new EmployeeInfo { Id = req.Id, Level = 1 } } });
        // The upgrade reply copies the current coins and overrides only EmployeeCoin, so gold
        // stays at its post-hire value.
        server.Reply<C2SUpgradeEmployee>(req => new IMessage[] { new S2CUpdatePlayerCoin(Coins(player.Diamond, player.Gold)) { EmployeeCoin = coin - cost }, new S2CUpdateEmployee { Info = new EmployeeInfo { Id = req.Id, Level = 2 } } });
        Click("PanelMain/btnEmployee");
        Click("PanelEmployee/employeeList/item/btnAdd");
        Click("PanelEmployeeUnlock/btnUnlock");
        Assert.Equal(1, Received<C2SUnlockEmployee>().Id);
        Until(() => InputDriver.Find("PanelEmployeeUnlock") == null, "the hire panel to close");
        // Once hired, the list item loses its add button.
        Assert.Null(InputDriver.Find("PanelEmployee/employeeList/item/btnAdd"));

        Click("PanelEmployee/employeeList/item");
        // The cost text shows held employee coins over the needed ones, for example 7/20.
        Assert.Equal(("Lv1", coin + "/" + cost), (Text("PanelEmployee/textLevel"), Text("PanelEmployee/upgrade/textUpgradeCost")));
        Click("PanelEmployee/upgrade/btnUpgrade");
        Assert.Equal(1, Received<C2SUpgradeEmployee>().Id);
        Until(() => Text("PanelEmployee/textLevel") == "Lv2", "level 2");
        // Gold reflects only the hire, because the upgrade was paid in employee coins.
        Assert.Equal((gold - MercenaryConfig.GetItem(1).goldcost).ToString(), Text("PanelMain/textGold"));
    }

    [Fact]
    public void J10_CompoundRuneStones()
    {
        Login();
        // Four stones: guid 1 is equipped (kind 1004), guids 4 and 5 are level-1 stones of kind
        // 1006, and guid 6 is a level-2 stone of kind 1006.
        server.Send(new S2CUpdateRuneStones { Stones = { new RuneStoneInfo { Guid = 1, Id = 1004, Level = 1, EquipCount = 1 }, new RuneStoneInfo { Guid = 4, Id = 1006, Level = 1 }, new RuneStoneInfo { Guid = 5, Id = 1006, Level = 1 }, new RuneStoneInfo { Guid = 6, Id = 1006, Level = 2 } } });
        // The reply raises the target stone to level 2 and removes the two stones it consumed.
        server.Reply<C2SRuneStoneCompound>(req => new IMessage[] { new S2CUpdateRuneStone { Stone = new RuneStoneInfo { Guid = req.Guid, Id = 1004, Level = 2, EquipCount = 1 } },
            new S2CRemoveRuneStone { Guid = req.Guids[0] }, new S2CRemoveRuneStone { Guid = req.Guids[1] }, new S2CRuneStoneCompound() });
        Until(() => player.RuneStones.Count == 4, "the rune stones");
        Click("PanelMain/btnRuneStone");
        // The equipped stone sorts first.
        Click("PanelRuneStone/runeList/list/item");
        Assert.StartsWith("Lv1/", Text("PanelRuneStone/textLevel"));
        Click("PanelRuneStone/btnUpgrade");
        // The same-kind tag lists stones whose kind is held more than once.
        Click("PanelRuneStoneUpgrade/tagList/tagSame");
        Click("PanelRuneStoneUpgrade/runeList/list/item");
        Click("PanelRuneStoneUpgrade/runeList/list/item");
        Click("PanelRuneStoneUpgrade/btnCompound");
        var compound = Received<C2SRuneStoneCompound>();
        Assert.Equal(1, compound.Guid);
        // Only the set of consumed stones is checked, not their order.
        Assert.Equal(new[] { 4, 5 }, compound.Guids.OrderBy(g => g));
        Until(() => Text("PanelRuneStone/textLevel").StartsWith("Lv2/"), "level 2");
        // Four stones minus the two consumed leaves two with visible icons: guids 1 and 6.
        Assert.Equal(2, Find("PanelRuneStone/runeList/list").GetComponentsInChildren<RuneStoneItem>().Count(i => i.icon.gameObject.activeSelf));
        // The last stone of its kind is no longer listed under the same-kind tag.
        Assert.DoesNotContain(Find("PanelRuneStoneUpgrade/runeList/list").GetComponentsInChildren<RuneStoneItem>(), i => i.icon.gameObject.activeSelf);

        Click("PanelRuneStone/btnCompoundOnekey");
        // The one-key compound is only checked as a request sent.
        Received<C2SRuneCompoundOnekey>();
    }

    [Fact]
    public void J11_BuyAndOpenRuneBoxes()
    {
        Login();
        // Existing box count and diamond price per box are captured before buying.
        int diamond = player.Diamond, boxes = ModelPlayer.inst.GetRuneBoxCount(101), price = PackConfig.GetItem(101).ke;
        // The reply charges price × count in diamonds and adds the bought boxes to the captured
        // count.
        server.Reply<C2SBuyRuneBox>(req => new IMessage[] { Coins(diamond - price * req.Count, player.Gold), new S2CUpdateBox { Info = new BoxInfo { Id = req.Id, Count = boxes + req.Count } }, new S2CBuyRuneBox { Id = req.Id, Count = req.Count } });
        // Opening reports one box fewer than after the purchase of two, that is boxes + 1, and
        // yields two runes.
        server.Reply<C2SOpenRuneBox>(req => new IMessage[] { new S2CUpdateBox { Info = new BoxInfo { Id = req.Id, Count = boxes + 1 } }, new S2COpenRuneBox { RuneIds = { 1004, 1006 } } });
        Click("PanelMain/btnRuneBox");
        Assert.Equal(boxes.ToString(), Text("PanelRuneBox/boxList/item/Text"));
        Click("PanelRuneBox/btnBuy");
        Click("PanelRuneBoxBuy/boxList/box101");
        Click("PanelRuneBoxBuy/btnAdd");
        // btnAdd raises the amount to two boxes, so the price shown doubles.
        Assert.Equal((price * 2).ToString(), Text("PanelRuneBoxBuy/btnBuy/textDiamond"));
        Click("PanelRuneBoxBuy/btnBuy");
        var buy = Received<C2SBuyRuneBox>();
        Assert.Equal((101, 2), (buy.Id, buy.Count));
        Until(() => InputDriver.Find("PanelRuneBoxGet") != null, "the bought boxes");
        Assert.Equal("x2", Text("PanelRuneBoxGet/textCount"));
        Assert.Equal((boxes + 2).ToString(), Text("PanelRuneBox/boxList/item/Text"));
        Assert.Equal((diamond - price * 2).ToString(), Text("PanelMain/textDiamond"));

        Click("PanelRuneBox/boxList/item");
        Assert.Equal(101, Received<C2SOpenRuneBox>().Id);
        Until(() => InputDriver.Find("PanelRuneGet") != null, "the runes got");
        Assert.Equal(2, Find("PanelRuneGet/runeList").GetComponentsInChildren<RuneItem>().Length);
        // Two boxes were bought and one was opened, leaving boxes + 1.
        Assert.Equal((boxes + 1).ToString(), Text("PanelRuneBox/boxList/item/Text"));
        Click("PanelRuneBox/btnOpen");
        // Opening all boxes is only checked as a request sent.
        Received<C2SOpenAllRuneBox>();
    }

    [Fact]
    public void J12_ReceiveGifts()
    {
        Login();
        // One gift of 100 with ItemType 2 and one of item 501 with ItemType 1.
        server.Send(new S2CGiftCenter { Items = { new ItemInfo { ItemType = 2, ItemCount = 100 }, new ItemInfo { ItemType = 1, ItemId = 501, ItemCount = 1 } } });
        // An empty gift center answers the claim and clears the gift list.
        server.Reply<C2SReceiveGift>(_ => new IMessage[] { new S2CGiftCenter() });
        Until(() => player.Gifts.Count == 2, "the gifts");
        Click("PanelVillage1/btnGift");
        Assert.Equal(2, Find("PanelGift/itemList").GetComponentsInChildren<UIViewItem>().Length);
        Click("PanelGift/btnSure");
        Received<C2SReceiveGift>();
        // One frame lets the panel close after the claim.
        Engine.Frame(0.02f);
        Assert.Null(InputDriver.Find("PanelGift"));
        Until(() => player.Gifts.Count == 0, "no gifts left");
        Click("PanelVillage1/btnGift");
        // With no gifts left, the gift button no longer opens the panel.
        Assert.Null(InputDriver.Find("PanelGift"));
    }
}
