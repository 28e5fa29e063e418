/*
 * Keeps the client-side copy of the player's state and keeps it in step with the server. Server
 * messages registered in Init reach handlers that overwrite or upsert entries in the shared info
 * object and then raise change events. Request methods check info and config tables locally, show
 * a top message when a check fails, and otherwise send a request message. Handlers other than
 * S2CPlayerInfo dereference info, so that message must arrive first. Query methods scan info's
 * lists in order and return the first match, or null or zero when none matches.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.UI;

public class ModelPlayer : ModelBase<ModelPlayer>
{
	/// <summary>
	/// Raised by the server-message handlers below; where a handler changes info, it raises its
	/// event after the change.
	/// </summary>
	public event Action onCoinUpdate;
	public event Action<int> onHeroUpdate;
	public event Action<int> onNewHero;
	public event Action onRuneStoneCompound;
	public event Action onEmployeeUpdate;
	public event Action onBoxUpdate;
	public event Action onNameChange;
	public event Action<IList<int>> onOpenRuneBox;
	public event Action onBuildingUpdate;
	public event Action onFirstChargeUpdate;
	public event Action onMonthCardUpdate;
	public event Action onSignInUpdate;
	public event Action onRuneStonesUpdate;

	/// <summary>
	/// Replaced as a whole by S2CPlayerInfo and null until that message arrives.
	/// </summary>
	public PlayerInfo info { get; private set; }

	public override void Init()
	{
		// Every handler registered here is unregistered in OnDestory, so a new handler must be
		// added to both lists.
		NetworkManager.inst.RegisterMessageHandler<S2CPlayerInfo>(S2CPlayerInfo);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdatePlayerCoin>(S2CUpdatePlayerCoin);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateBuilding>(S2CUpdateBuilding);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateHero>(S2CUpdateHero);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateRuneStone>(S2CUpdateRuneStone);
		NetworkManager.inst.RegisterMessageHandler<S2CRemoveRuneStone>(S2CRemoveRuneStone);
		NetworkManager.inst.RegisterMessageHandler<S2CRuneStoneCompound>(S2CRuneStoneCompound);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateEmployee>(S2CUpdateEmployee);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateItem>(S2CUpdateItem);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateBox>(S2CUpdateBox);
		NetworkManager.inst.RegisterMessageHandler<S2CBuyRuneBox>(S2CBuyRuneBox);
		NetworkManager.inst.RegisterMessageHandler<S2CChangeName>(S2CChangeName);
		NetworkManager.inst.RegisterMessageHandler<S2CGiftCenter>(S2CGiftCenter);
		NetworkManager.inst.RegisterMessageHandler<S2COpenRuneBox>(S2COpenRuneBox);
		NetworkManager.inst.RegisterMessageHandler<S2CChargeSuccess>(S2CChargeSuccess);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateFirstCharge>(S2CUpdateFirstCharge);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateMonthCard>(S2CUpdateMonthCard);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateSignInInfo>(S2CUpdateSignInInfo);
		NetworkManager.inst.RegisterMessageHandler<S2CUpdateRuneStones>(S2CUpdateRuneStones);
	}

	public override void OnDestory()
	{
		base.OnDestory();
		NetworkManager.inst.UnregisterMessagehandler<S2CPlayerInfo>(S2CPlayerInfo);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdatePlayerCoin>(S2CUpdatePlayerCoin);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateBuilding>(S2CUpdateBuilding);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateHero>(S2CUpdateHero);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateRuneStone>(S2CUpdateRuneStone);
		NetworkManager.inst.UnregisterMessagehandler<S2CRemoveRuneStone>(S2CRemoveRuneStone);
		NetworkManager.inst.UnregisterMessagehandler<S2CRuneStoneCompound>(S2CRuneStoneCompound);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateEmployee>(S2CUpdateEmployee);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateItem>(S2CUpdateItem);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateBox>(S2CUpdateBox);
		NetworkManager.inst.UnregisterMessagehandler<S2CBuyRuneBox>(S2CBuyRuneBox);
		NetworkManager.inst.UnregisterMessagehandler<S2CChangeName>(S2CChangeName);
		NetworkManager.inst.UnregisterMessagehandler<S2CGiftCenter>(S2CGiftCenter);
		NetworkManager.inst.UnregisterMessagehandler<S2COpenRuneBox>(S2COpenRuneBox);
		NetworkManager.inst.UnregisterMessagehandler<S2CChargeSuccess>(S2CChargeSuccess);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateFirstCharge>(S2CUpdateFirstCharge);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateMonthCard>(S2CUpdateMonthCard);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateSignInInfo>(S2CUpdateSignInInfo);
		NetworkManager.inst.UnregisterMessagehandler<S2CUpdateRuneStones>(S2CUpdateRuneStones);
	}
	
	public void C2SRuneCompoundOnekey()
	{
		var msg = new C2SRuneCompoundOnekey();
		NetworkManager.inst.Send(msg);
	}
	
	void S2CUpdateRuneStones(S2CUpdateRuneStones msg)
	{
		// Replaces the whole rune stone list, unlike S2CUpdateRuneStone, which patches a single
		// entry.
		info.RuneStones.Clear();
		info.RuneStones.AddRange(msg.Stones);
		onRuneStonesUpdate?.Invoke();
	}
	
	void S2CUpdateSignInInfo(S2CUpdateSignInInfo msg)
	{
		info.SignInInfo = msg.Info;
		onSignInUpdate?.Invoke();
	}
	
	public void C2SSignIn()
	{
		var msg = new C2SSignIn();
		NetworkManager.inst.Send(msg);
	}

	public void C2SReceiveMonthCard(int id)
	{
		// The success message is shown as soon as the request is sent, before any reply arrives.
		ModelMessage.inst.ShowTopMessage("领取成功");
		var msg = new C2SReceiveMonthCard();
		msg.Id = id;
		NetworkManager.inst.Send(msg);
	}
	
	void S2CUpdateMonthCard(S2CUpdateMonthCard msg)
	{
		// Upserts by card Id: it replaces the first card with the same Id, or appends the card
		// when none matches.
		bool isExist = false;
		for(int i=0;i<info.MonthCards.Count;++i)
		{
			if(info.MonthCards[i].Id == msg.MonthCard.Id)
			{
				info.MonthCards[i] = msg.MonthCard;
				isExist = true;
				break;
			}
		}
		if(!isExist)
		{
			info.MonthCards.Add(msg.MonthCard);
		}
		onMonthCardUpdate?.Invoke();
	}

	public bool C2SReceiveGold()
	{
		// Sends only when GetBuildingGold reports something to collect; the return value tells the
		// caller whether a request went out.
		if(GetBuildingGold() > 0)
		{
			var msg = new C2SReceiveGold();
			NetworkManager.inst.Send(msg);
			return true;
		}
		return false;
	}
	
	void S2CUpdateFirstCharge(S2CUpdateFirstCharge msg)
	{
		// info.FirstCharge holds the config ids that IsFirstCharge checks against.
		info.FirstCharge.Clear();
		info.FirstCharge.AddRange(msg.FirstCharge);
		onFirstChargeUpdate?.Invoke();
	}
	
	void S2COpenRuneBox(S2COpenRuneBox msg)
	{
		// Passes the rune ids from the message to subscribers without changing info.
		onOpenRuneBox?.Invoke(msg.RuneIds);
	}
	
	public void C2SReceiveGift()
	{
		var msg = new C2SReceiveGift();
		NetworkManager.inst.Send(msg);
	}
	
	void S2CGiftCenter(S2CGiftCenter msg)
	{
		// Replaces the gift list but raises no event.
		info.Gifts.Clear();
		info.Gifts.AddRange(msg.Items);
	}
	
	void S2CChangeName(S2CChangeName msg)
	{
		// Error codes 1 and 2 each show a top message and leave info.Name unchanged; any other
		// code accepts msg.Name and raises onNameChange.
		if(msg.ErrorCode == 1)
		{
			ModelMessage.inst.ShowTopMessage("名字重复");
			return;
		}
		if(msg.ErrorCode == 2)
		{
			ModelMessage.inst.ShowTopMessage("名字含有非法字符");
			return;
		}
		info.Name = msg.Name;
		onNameChange?.Invoke();
	}
	
	public void C2SChangeName(string name)
	{
		var msg = new C2SChangeName();
		msg.Name = name;
		NetworkManager.inst.Send(msg);
	}
	
#region RuneBox	
	void S2CBuyRuneBox(S2CBuyRuneBox msg)
	{
		PanelManager.inst.OpenPanel<PanelRuneBoxGet>(msg.Id, msg.Count);
	}
	
	public void C2SBuyRuneBox(int boxId, int count)
	{
		// A zero count returns silently, with no message.
		if(count == 0)
		{
			return;
		}
		PackConfigItem packItem = PackConfig.GetItem(boxId);
		// An unknown boxId also returns silently.
		if(packItem == null)
		{
			return;
		}
		// The total price is the pack's ke times count; for example, ke 20 and count 3 need at
		// least 60 diamonds.
		if(packItem.ke * count > info.Diamond)
		{
			ModelMessage.inst.ShowTopMessage("血钻不足");
			return;
		}
		AudioManager.inst.Play("gold");
		var msg = new C2SBuyRuneBox();
		msg.Id = boxId;
		msg.Count = count;
		NetworkManager.inst.Send(msg);
	}
	
	public void C2SOpenRuneBox(int boxId)
	{
		// GetRuneBoxCount also returns 0 for an id with no box entry, so unknown ids get the same
		// message.
		if(GetRuneBoxCount(boxId) == 0)
		{
			ModelMessage.inst.ShowTopMessage("符石包数量不足");
			return;
		}
		var msg = new C2SOpenRuneBox();
		msg.Id = boxId;
		NetworkManager.inst.Send(msg);
	}
	
	public void C2SOpenAllRuneBox()
	{
		// Sums the counts of all box entries, so the request is sent as long as any box holds at
		// least one.
		int count = 0;
		foreach(BoxInfo box in info.Boxes)
		{
			count += box.Count;
		}
		if(count == 0)
		{
			ModelMessage.inst.ShowTopMessage("符石包数量不足");
			return;
		}
		var msg = new C2SOpenAllRuneBox();
		NetworkManager.inst.Send(msg);
	}
 #endregion RuneBox
 
#region Hero
	public void C2SUpgradeHero(int heroId, bool isDmg)
	{
		var msg = new C2SUpgradeHero();
		msg.HeroId = heroId;
		msg.DmgOrHealth = isDmg;
		NetworkManager.inst.Send(msg);
	}
	void S2CUpdateBox(S2CUpdateBox msg)
	{
		// Upserts by box Id and raises onBoxUpdate on both the replace path and the append path.
		for(int i=0;i<info.Boxes.Count;++i)
		{
			if(info.Boxes[i].Id == msg.Info.Id)
			{
				info.Boxes[i] = msg.Info;
				onBoxUpdate?.Invoke();
				return;
			}
		}
		info.Boxes.Add(msg.Info);
		onBoxUpdate?.Invoke();
	}
	
	void S2CUpdateItem(S2CUpdateItem msg)
	{
		// Upserts by ItemId in the same way but raises no event.
		for(int i=0;i<info.Items.Count;++i)
		{
			if(info.Items[i].ItemId == msg.Info.ItemId)
			{
				info.Items[i] = msg.Info;
				return;
			}
		}
		info.Items.Add(msg.Info);
	}
#endregion Hero

#region Employee
	public void C2SUpgradeEmployee(int employeeId)
	{
		var mItem = MercenaryConfig.GetItem(employeeId);
		// The checks run in order: the employee must already be in info.Employees, employee coin
		// must cover upgradeCost, and the level must be below the length of the config's card
		// array.
		EmployeeInfo employeeInfo = GetEmployeeInfo(employeeId);
		if(employeeInfo == null)
		{
			return;
		}
		if(info.EmployeeCoin < mItem.upgradeCost)
		{
			ModelMessage.inst.ShowTopMessage("雇佣兵代币不足");
			return;
		}
		// card.Length acts as the level cap; with 5 entries, for example, an employee at level 5
		// is refused.
		if(employeeInfo.Level >= mItem.card.Length)
		{
			ModelMessage.inst.ShowTopMessage("已达等级上限");
			return;
		}
		var msg = new C2SUpgradeEmployee();
		msg.Id = employeeId;
		NetworkManager.inst.Send(msg);
	}
	
	public void C2SEquipEmployee(int heroId, int employeeId)
	{
		var msg = new C2SEquipEmployee();
		msg.HeroId = heroId;
		msg.EmployeeId = employeeId;
		NetworkManager.inst.Send(msg);
	}
	
	void S2CUpdateEmployee(S2CUpdateEmployee msg)
	{
		// Upserts by employee Id and raises onEmployeeUpdate on both paths.
		for(int i=0;i<info.Employees.Count;++i)
		{
			if(info.Employees[i].Id == msg.Info.Id)
			{
				info.Employees[i] = msg.Info;
				onEmployeeUpdate?.Invoke();
				return;
			}
		}
		info.Employees.Add(msg.Info);
		onEmployeeUpdate?.Invoke();
	}
	
	public void C2SUnlockEmployee(int id)
	{
		var mItem = MercenaryConfig.GetItem(id);
		// Compares the unlock cost goldcost from the mercenary config with the current gold before
		// sending.
		if(info.Gold < mItem.goldcost)
		{
			ModelMessage.inst.ShowTopMessage("金币不足");
			return;
		}
		var msg = new C2SUnlockEmployee();
		msg.Id = id;
		NetworkManager.inst.Send(msg);
	}
#endregion Employee

#region RuneStone
	public void C2SEquipRuneStone(int heroId, int guid)
	{
		var msg = new C2SEquipRuneStone();
		msg.HeroId = heroId;
		msg.RuneGuid = guid;
		NetworkManager.inst.Send(msg);
	}
	void S2CRuneStoneCompound(S2CRuneStoneCompound msg)
	{
		// Code 0 means success and raises onRuneStoneCompound; any other code is only logged.
		if(msg.Code == 0)
		{
			onRuneStoneCompound?.Invoke();
			return;
		}
		UnityEngine.Debug.LogError("rune stone compound error " + msg.Code);
	}
	
	public void C2SRuneStoneCompound(List<RuneStoneInfo> list, int guid)
	{
		if(list == null || list.Count == 0)
		{
			return;
		}
		var msg = new C2SRuneStoneCompound();
		// Guid names the target stone, and Guids carries the material stones' Guids in list order.
		msg.Guid = guid;
		foreach(RuneStoneInfo stone in list)
		{
			msg.Guids.Add(stone.Guid);
		}
		NetworkManager.inst.Send(msg);
	}
	
	void S2CUpdateRuneStone(S2CUpdateRuneStone msg)
	{
		// Copies Level, Exp and EquipCount into the existing object instead of replacing it, so
		// references returned earlier by GetRuneStoneInfo see the new values while other fields
		// stay unchanged. No event is raised.
		for(int i=0;i<info.RuneStones.Count;++i)
		{
			RuneStoneInfo stoneInfo = info.RuneStones[i];
			if(stoneInfo.Guid == msg.Stone.Guid)
			{
				stoneInfo.Level = msg.Stone.Level;
				stoneInfo.Exp = msg.Stone.Exp;
				stoneInfo.EquipCount = msg.Stone.EquipCount;
				return;
			}
		}
		info.RuneStones.Add(msg.Stone);
	}
	void S2CRemoveRuneStone(S2CRemoveRuneStone msg)
	{
		// Removing inside the foreach works only because the method returns at once; continuing
		// the loop after Remove would throw.
		foreach(RuneStoneInfo stoneInfo in info.RuneStones)
		{
			if(stoneInfo.Guid == msg.Guid)
			{
				info.RuneStones.Remove(stoneInfo);
				return;
			}
		}
	}
#endregion RuneStone
	
	/// <summary>
	/// isExist is set when the hero already exists, so onNewHero fires only when the hero id was not
	/// in the list before. The hero is moved to the end of the list in both cases.
	/// </summary>
	void S2CUpdateHero(S2CUpdateHero msg)
	{
		bool isExist = false;
		for(int i=0;i<info.Heroes.Count;++i)
		{
			if(info.Heroes[i].Id == msg.Hero.Id)
			{
				isExist = true;
				info.Heroes.RemoveAt(i);
				break;
			}
		}
		info.Heroes.Add(msg.Hero);
		onHeroUpdate?.Invoke(msg.Hero.Id);
		if(!isExist)
		{
			onNewHero?.Invoke(msg.Hero.Id);
		}
	}
	
	public void C2SUnlockHero(int id)
	{
		var msg = new C2SUnlockHero();
		// The id is sent in the BuildingId field.
		msg.BuildingId = id;
		NetworkManager.inst.Send(msg);
	}
	
#region building
	public void C2SUpgradeBuilding(int id)
	{
		BuildingInfo buildingInfo = GetBuildingInfo(id);
		BuildingConfigItem bItem = BuildingConfig.GetItem(id);
		// Level is 1-based and indexes buffCost at Level - 1. With three costs, levels 1 to 3 can
		// still upgrade and level 4 counts as full.
		if(buildingInfo.Level > bItem.buffCost.Length)
		{
			ModelMessage.inst.ShowTopMessage("已经升到满级");
			return;
		}
		if(info.Gold < bItem.buffCost[buildingInfo.Level - 1])
		{
			ModelMessage.inst.ShowTopMessage("金币不足");
			return;
		}
		AudioManager.inst.Play("gold");
		var msg = new C2SUpgradeBuilding();
		msg.BuildingId = id;
		NetworkManager.inst.Send(msg);
	}
	
	public void C2SUnlockBuilding(int id)
	{
		var msg = new C2SUnlockBuilding();
		msg.BuildingId = id;
		NetworkManager.inst.Send(msg);
	}
#endregion building

#region PlayerInfo
	void S2CPlayerInfo(S2CPlayerInfo msg)
	{
		info = msg.Info;
	}
	
	void S2CUpdatePlayerCoin(S2CUpdatePlayerCoin msg)
	{
		// Sounds play only in the Main state and only for increases; the comparison has to happen
		// before the fields below are overwritten.
		if(GameStateManager.inst.currentState == GameState.Main)
		{
			if(msg.Diamond > info.Diamond)
			{
				AudioManager.inst.Play("getxuezuan");
			}
			if(msg.Gold > info.Gold)
			{
				AudioManager.inst.Play("getjinbi");
			}
		}
		// All five currencies are overwritten with the absolute values from the server.
		info.Diamond = msg.Diamond;
		info.Gold = msg.Gold;
		info.ResurgenceMedicine = msg.ResurgenceMedicine;
		info.ArenaTickets = msg.ArenaTickets;
		info.EmployeeCoin = msg.EmployeeCoin;
		onCoinUpdate?.Invoke();
	}
	
	void S2CChargeSuccess(S2CChargeSuccess msg)
	{
		// Adds the charged amount to the current total instead of replacing it.
		info.Diamond += msg.Diamond;
		onCoinUpdate?.Invoke();
	}
#endregion PlayerInfo

#region BuildingListener
	public void AddBuildingListener(int id, Action<BuildingInfo> callback)
	{
		Action<BuildingInfo> oAction = null;
		// Both branches combine the callback with whatever delegate is stored for id (null if
		// none) and then store the result.
		if(_buildingListenerDict.TryGetValue(id, out oAction))
		{
			oAction += callback;
		}
		else
		{
			oAction += callback;
		}
		_buildingListenerDict[id] = oAction;
	}
	
	public void RemoveBuildingListener(int id, Action<BuildingInfo> callback)
	{
		// The key is written back even when it was absent or its last callback was removed, which
		// leaves a null delegate in the dictionary; S2CUpdateBuilding checks for that null.
		Action<BuildingInfo> oAction = null;
		if(_buildingListenerDict.TryGetValue(id, out oAction))
		{
			oAction -= callback;
		}
		_buildingListenerDict[id] = oAction;
	}
	
	void S2CUpdateBuilding(S2CUpdateBuilding msg)
	{
		// The old entry is removed and the new one appended, so an updated building moves to the
		// end of info.Buildings.
		for(int i=0;i<info.Buildings.Count;++i)
		{
			if(info.Buildings[i].Id == msg.Building.Id)
			{
				info.Buildings.RemoveAt(i);
				break;
			}
		}
		info.Buildings.Add(msg.Building);
		// The per-building callback runs before the general onBuildingUpdate event.
		Action<BuildingInfo> oCallback = null;
		if(_buildingListenerDict.TryGetValue(msg.Building.Id, out oCallback))
		{
			if(oCallback != null)
			{
				oCallback(msg.Building);
			}
		}
		onBuildingUpdate?.Invoke();
	}
#endregion BuildingListener

	public void C2SBuyGold(int gold)
	{
		// Uses integer division at 10 gold per diamond with remainders dropped; 95 gold, for
		// example, needs 9 diamonds.
		if(gold /10 > info.Diamond)
		{
			ModelMessage.inst.ShowTopMessage("血钻不足");
			return;
		}
		var msg = new C2SBuyGold();
		msg.Gold = gold;
		NetworkManager.inst.Send(msg);
		// Shown right after sending, without waiting for a server reply.
		ModelMessage.inst.ShowTopMessage("兑换成功");
	}

	//获取指定月卡信息
	public MonthCard GetMonthCard(int id)
	{
		// Only the first card with a matching Id is checked, and it is returned only while its
		// Time is later than serverTime; otherwise the result is null.
		foreach(MonthCard monthCard in info.MonthCards)
		{
			if(monthCard.Id == id)
			{
				if(monthCard.Time > ModelSystem.inst.serverTime)
				{
					return monthCard;
				}
				return null;
			}
		}
		return null;
	}

	//判断是否可以领取月卡
	public bool CanReceiveMonthCard(MonthCard monthCard)
	{
		if(monthCard == null)
		{
			return false;
		}
		//如果已经过期不会显示红点
		if(monthCard.Time < ModelSystem.inst.serverTime)
		{
			return false;
		}
		// Year, month and day are compared separately. With the last receipt on day 10 and now on
		// day 10 of the same month and year, all three tests hold and the method returns false; on
		// day 11 the day test fails and it returns true.
		DateTime now = ModelSystem.inst.GetNow();
		DateTime lastReceiveTime = ModelSystem.inst.GetDate(monthCard.ReceivedTime);
		//先只判断日
		if(now.Date.Year <= lastReceiveTime.Date.Year &&
			now.Date.Month <= lastReceiveTime.Date.Month &&
			 now.Date.Day <= lastReceiveTime.Date.Day)
		{
			return false;
		}
		return true;
	}

	public bool IsFirstCharge(int cfgId)
	{
		// True when cfgId is not yet in info.FirstCharge.
		return !info.FirstCharge.Contains(cfgId);
	}

	public int GetBuildingGold()
	{
		int totalCount = 0;
		//计算逐渐增加的金钱，基于城堡上次领取与获取包裹中的金钱总和，然后计算逐渐的，再和仓库的进行对比，
		long now = ModelSystem.inst.serverTime;
		foreach(BuildingInfo bInfo in info.Buildings)
		{
			// Integer division by 3600 counts only whole periods since BeginTime. For example,
			// 7300 elapsed gives pass 2; with AccumulateGold 50 and goldGain 100 that makes 250,
			// which a goldWarehouse of 200 caps at 200.
			long pass = (now - bInfo.BeginTime) / 3600;
			BuildingConfigItem bItem = BuildingConfig.GetItem(bInfo.Id);
			long gold = bInfo.AccumulateGold + pass * bItem.goldGain[bInfo.Level - 1];
			int ware = bItem.goldWarehouse[bInfo.Level - 1];
			if(gold > ware)
			{
				gold = ware;
			}
			// Each building's capped total is computed as a long and cast to int before it is
			// added.
			totalCount += (int)gold;
		}
		return totalCount;
	}

	public bool IsBuildingUnlock(int id)
	{
		foreach(BuildingInfo bInfo in info.Buildings)
		{
			if(bInfo.Id == id)
			{
				return true;
			}
		}
		return false;
	}
	
	public BuildingInfo GetBuildingInfo(int id)
	{
		foreach(BuildingInfo bInfo in info.Buildings)
		{
			if(bInfo.Id == id)
			{
				return bInfo;
			}
		}
		return null;
	}
	
	public bool IsHeroUnlock(int heroId)
	{
		foreach(PlayerHero hero in info.Heroes)
		{
			if(hero.Id == heroId)
			{
				return true;
			}
		}
		return false;
	}
	
	public PlayerHero GetHeroInfo(int heroId)
	{
		foreach(PlayerHero hero in info.Heroes)
		{
			if(hero.Id == heroId)
			{
				return hero;
			}
		}
		return null;
	}
	
	public bool IsHeroBuildingUnlock(int heroId)
	{
		foreach(BuildingInfo b in info.Buildings)
		{
			// Checks only the buildings the player owns, against both hero slots in their config.
			// GetHeroBuildingId instead scans the whole config list and returns 0 when no building
			// lists the hero.
			BuildingConfigItem bItem = BuildingConfig.GetItem(b.Id);
			if(bItem.hero1 == heroId || bItem.hero2 == heroId)
			{
				return true;
			}
		}
		return false;
	}
	public int GetHeroBuildingId(int heroId)
	{
		foreach(BuildingConfigItem bItem in BuildingConfig.list)
		{
			if(bItem.hero1 == heroId || bItem.hero2 == heroId)
			{
				return bItem.id;
			}
		}
		return 0;
	}
	
	public RuneStoneInfo GetRuneStoneInfo(int guid)
	{
		foreach(RuneStoneInfo ri in info.RuneStones)
		{
			if(ri.Guid == guid)
			{
				return ri;
			}
		}
		return null;
	}

	public EmployeeInfo GetEmployeeInfo(int id)
	{
		foreach(EmployeeInfo einfo in info.Employees)
		{
			if(einfo.Id == id)
			{
				return einfo;
			}
		}
		return null;
	}
	
	public int GetItemCount(int id)
	{
		foreach(ItemInfo _info in info.Items)
		{
			if(_info.ItemId == id)
			{
				return _info.ItemCount;
			}
		}
		return 0;
	}
	
	public int GetRuneBoxCount(int id)
	{
		foreach(BoxInfo _info in info.Boxes)
		{
			if(_info.Id == id)
			{
				return _info.Count;
			}
		}
		return 0;
	}

	public bool CanSignIn()
	{
		DateTime now = ModelSystem.inst.GetNow();
		// A missing SignInInfo counts as time 0. The result is true when now's year, month or day
		// exceeds that of the last sign-in, so the first day of a new month passes through the
		// month test.
		DateTime signDate = ModelSystem.inst.GetDate(info.SignInInfo == null ? 0 : info.SignInInfo.SignInTime);
		return now.Year > signDate.Year || now.Month > signDate.Month || now.Day > signDate.Day;
	}
	
	public bool CanReceiveMonthCard()
	{
		foreach(MonthCard mc in info.MonthCards)
		{
			// Skips expired cards and returns true as soon as one unexpired card can be received.
			if(mc.Time > ModelSystem.inst.serverTime)
			{
				bool result = CanReceiveMonthCard(mc);
				if(result)
				{
					return result;
				}
			}
		}
		return false;
	}
	
	public float GetBuildingEffect(int buildingId)
	{
		BuildingInfo bInfo = GetBuildingInfo(buildingId);
		if(bInfo == null)
		{
			return 0;
		}
		BuildingConfigItem item = BuildingConfig.GetItem(buildingId);
		// var is indexed at Level - 1; a level beyond its length yields 0, as a missing building
		// does.
		if(bInfo.Level <= item.var.Length)
		{
			return item.var[bInfo.Level - 1];
		}
		return 0;
	}

	/// <summary>
	/// Callbacks per building id, kept by AddBuildingListener and RemoveBuildingListener and
	/// invoked by S2CUpdateBuilding.
	/// </summary>
	Dictionary<int, Action<BuildingInfo>> _buildingListenerDict = new Dictionary<int, Action<BuildingInfo>>();
}
