/*
 * Holds the ladder state from the server and sends ladder requests such as reward claims,
 * exchanges, enemy refreshes and challenges. S2CLadderData replaces data, and S2CRequestLadderRank
 * patches only its rank; both raise onLadderUpdate. S2CLadderRank messages are passed straight to
 * onLadderRank subscribers and are not stored.
 */
using Framework;
using System;

public class ModelLadder : ModelBase<ModelLadder>
{
    public event Action onLadderUpdate;
    public event Action<S2CLadderRank> onLadderRank;
    public LadderData data { get; private set; }

    /// <summary>
    /// This is the rank held before the latest update. It stays -1 until a data or rank message
    /// arrives while data already exists.
    /// </summary>
    public int lastRank = -1;

    public override void Init()
    {
        NetworkManager.inst.RegisterMessageHandler<S2CLadderData>(S2CLadderData);
        NetworkManager.inst.RegisterMessageHandler<S2CLadderRank>(S2CLadderRank);
        NetworkManager.inst.RegisterMessageHandler<S2CRequestLadderRank>(S2CRequestLadderRank);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CLadderData>(S2CLadderData);
        NetworkManager.inst.UnregisterMessagehandler<S2CLadderRank>(S2CLadderRank);
        NetworkManager.inst.UnregisterMessagehandler<S2CRequestLadderRank>(S2CRequestLadderRank);
    }

    private void S2CLadderRank(S2CLadderRank msg)
    {
        onLadderRank?.Invoke(msg);
    }

    public void C2SReceiveLadderDaily()
    {
        var msg = new C2SReceiveLadderDaily();
        NetworkManager.inst.Send(msg);
    }

    public void C2SRequestLadderRank()
    {
        var msg = new C2SRequestLadderRank();
        NetworkManager.inst.Send(msg);
    }

    public void C2SReceiveLadderMonth()
    {
        var msg = new C2SReceiveLadderMonth();
        NetworkManager.inst.Send(msg);
    }

    public void C2SLadderExchange(int id)
    {
        var config = PvprewardConfig.GetItem(id);
        if (config == null)
        {
            return;
        }

        // Coin is checked against the config cost before sending; an unknown config id sends
        // nothing and shows nothing.
        if (config.cost > data.Coin)
        {
            Framework.SingletonTemplate<ModelMessage>.inst.ShowTopMessage("天梯徽记不足");
            return;
        }

        // The success message is shown when the request is sent, before any server reply arrives.
        Framework.SingletonTemplate<ModelMessage>.inst.ShowTopMessage("兑换成功");

        var msg = new C2SLadderExchange();
        msg.Id = id;
        NetworkManager.inst.Send(msg);
    }

    public void C2SLadderRank()
    {
        var msg = new C2SLadderRank();
        NetworkManager.inst.Send(msg);
    }

    public void C2SLadderRefreshEnemy()
    {
        var msg = new C2SLadderRefreshEnemy();
        NetworkManager.inst.Send(msg);
    }

    public void C2SChallengeLadder(int heroIndex, int enemyIndex)
    {
        // Only heroIndex is checked here; a negative value stops the request and shows a message.
        if (heroIndex < 0)
        {
            Framework.SingletonTemplate<ModelMessage>.inst.ShowTopMessage("请选择英雄");
            return;
        }

        var msg = new C2SChallengeLadder();
        msg.HeroIndex = heroIndex;
        msg.EnemyIndex = enemyIndex;
        NetworkManager.inst.Send(msg);
    }

    private void S2CLadderData(S2CLadderData msg)
    {
        // The first message only sets data, so lastRank stays -1. Later messages save the old rank
        // first: for example, rank 12 replaced by 9 leaves lastRank at 12.
        if (data != null)
        {
            lastRank = data.Rank;
        }
        
        data = msg.Data;
        onLadderUpdate?.Invoke();
    }

    private void S2CRequestLadderRank(S2CRequestLadderRank msg)
    {
        // If data is still null, the new rank is dropped, but onLadderUpdate still fires.
        if (data != null)
        {
            lastRank = data.Rank;
            data.Rank = msg.Rank;
        }
        
        onLadderUpdate?.Invoke();
    }
}
