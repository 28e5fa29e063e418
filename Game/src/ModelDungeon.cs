/*
 * Holds the dungeon data and the last dungeon battle result, and sends dungeon requests after
 * local checks against that data. S2CDungeonData replaces data and notifies onDataUpdate, while
 * rank replies go straight to onRank. Most request methods read data, so they expect a data
 * message to have arrived first. When a check fails, the method shows a top message and sends
 * nothing.
 */
using System;
using Framework;

public class ModelDungeon : ModelBase<ModelDungeon>
{
    /// <summary>
    /// These are public delegate fields rather than events, so assigning with = replaces any
    /// existing subscriber.
    /// </summary>
    public Action onDataUpdate;
    public Action<S2CDungeonRank> onRank;

    public DungeonData data
    {
        get;
        private set;
    }

    public S2CDungeonBattleResult result
    {
        get;
        private set;
    }

    public override void Init()
    {
        NetworkManager.inst.RegisterMessageHandler<S2CDungeonData>(S2CDungeonData);
        NetworkManager.inst.RegisterMessageHandler<S2CDungeonBattleResult>(S2CDungeonBattleResult);
        NetworkManager.inst.RegisterMessageHandler<S2CDungeonRank>(S2CDungeonRank);
    }

    public override void OnDestory()
    {
        base.OnDestory();

        NetworkManager.inst.UnregisterMessagehandler<S2CDungeonData>(S2CDungeonData);
        NetworkManager.inst.UnregisterMessagehandler<S2CDungeonBattleResult>(S2CDungeonBattleResult);
        NetworkManager.inst.UnregisterMessagehandler<S2CDungeonRank>(S2CDungeonRank);
    }

    private void S2CDungeonRank(S2CDungeonRank msg)
    {
        if (onRank != null) onRank(msg);
    }

    public void C2SReceiveDungeonDaily()
    {
        var msg = new C2SReceiveDungeonDaily();
        NetworkManager.inst.Send(msg);
    }

    public void C2SReceiveDungeonMonth()
    {
        var msg = new C2SReceiveDungeonMonth();
        NetworkManager.inst.Send(msg);
    }

    public void C2SDungeonRank()
    {
        var msg = new C2SDungeonRank();
        NetworkManager.inst.Send(msg);
    }

    public void C2SDungeonBuyChallengeTimes()
    {
        // Blocked once BuyChallengeTimes reaches 2, or when Diamond is below 10.
        if (this.data.BuyChallengeTimes >= 2)
        {
            ModelMessage.inst.ShowTopMessage("今天购买次数已达到上限");
            return;
        }

        if (ModelPlayer.inst.info.Diamond < 10)
        {
            ModelMessage.inst.ShowTopMessage("钻石不足");
            return;
        }

        var msg = new C2SDungeonBuyChallengeTimes();
        NetworkManager.inst.Send(msg);
    }

    public void C2SExchangeExpReward(int index)
    {
        // The price depends on Value: above 0, Value itself is the exp price; at exactly 0, the
        // card config's dungeonPrice for reward.Id is used; below 0, no local check is made. For
        // example, Value 50 with DungeonExp 40 is refused.
        var reward = this.data.ExpRewards[index];
        if (reward.Value > 0)
        {
            if (this.data.DungeonExp < reward.Value)
            {
                ModelMessage.inst.ShowTopMessage("地牢经验不足");
                return;
            }
        }
        else if (reward.Value == 0)
        {
            var cfg = CardConfig.GetItem(reward.Id);
            if (this.data.DungeonExp < cfg.dungeonPrice)
            {
                ModelMessage.inst.ShowTopMessage("地牢经验不足");
                return;
            }
        }
        var msg = new C2SExchangeExpReward();
        msg.Index = index;
        NetworkManager.inst.Send(msg);
    }

    public void C2SExchangeDiamondReward(int index)
    {
        var reward = this.data.DiamondRewards[index];
        // The diamond price comes from DungeonRewardConfig for the reward's Id.
        var cfg = DungeonRewardConfig.GetItem(reward.Id);
        if (this.data.DungeonDiamond < cfg.cost)
        {
            ModelMessage.inst.ShowTopMessage("地牢钻石不足");
            return;
        }

        var msg = new C2SExchangeDiamondReward();
        msg.Index = index;
        NetworkManager.inst.Send(msg);
    }

    public void C2SBeginDungeonBattle(int heroIndex, int level)
    {
        // Negative indexes mean nothing was picked, and 0 is a valid choice for both.
        if (heroIndex < 0)
        {
            ModelMessage.inst.ShowTopMessage("请选择英雄");
            return;
        }

        if (level < 0)
        {
            ModelMessage.inst.ShowTopMessage("请选择关卡");
            return;
        }

        // Refused once CurChallengeTimes has reached MaxChallengeTimes.
        if (this.data.CurChallengeTimes >= this.data.MaxChallengeTimes)
        {
            ModelMessage.inst.ShowTopMessage("挑战次数不足");
            return;
        }

        var msg = new C2SBeginDungeonBattle();
        msg.HeroIndex = heroIndex;
        msg.Level = level;
        NetworkManager.inst.Send(msg);
    }

    private void S2CDungeonData(S2CDungeonData msg)
    {
        this.data = msg.Data;

        if (onDataUpdate != null) onDataUpdate();
    }

    private void S2CDungeonBattleResult(S2CDungeonBattleResult msg)
    {
        // The whole reply is kept as the latest result, and no event is raised.
        this.result = msg;
    }

    public bool IsPass(int level)
    {
        // With CurrentLevel 3, levels up to 3 count as passed, and CanChallenge allows levels up
        // to 4.
        return level <= data.CurrentLevel;
    }

    public bool CanChallenge(int level)
    {
        return level <= data.CurrentLevel + 1;
    }
}
