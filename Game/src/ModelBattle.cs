/*
 * Holds the current battle's info and relays battle messages from the server. The C2S methods send
 * player actions as requests. S2CEnterBattle stores the info and switches to the battle state, and
 * S2CBattleInfo refreshes it without notice. Battle events and results are passed on to listeners
 * through events, and battleInfo is explicitly cleared only by BattleEnd.
 */
using System;
using Framework;
using Google.Protobuf.Collections;

public class ModelBattle : ModelBase<ModelBattle>
{
    public event Action<RepeatedField<BattleEvent>> onBattleEvent;

    public event Action<BattleResult> onBattleResult;

    public event Action onBattleReconnect;

    public const int SELF_PLAYER_INDEX = 0;
    
    /// <summary>
    /// Adventure is 0, Dungeon and Ladder take 1 and 2 implicitly, and Test is fixed at 999.
    /// </summary>
    public enum EBattleType
    {
        Adventure = 0,
        Dungeon,
        Ladder,

        Test = 999
    }

    public BattleInfo battleInfo
    {
        get;
        private set;
    }

    public override void Init()
    {
        base.Init();

        NetworkManager.inst.RegisterMessageHandler<S2CEnterBattle>(S2CEnterBattle);
        NetworkManager.inst.RegisterMessageHandler<S2CBattleEvent>(S2CBattleEvent);
        NetworkManager.inst.RegisterMessageHandler<S2CBattleInfo>(S2CBattleInfo);
        NetworkManager.inst.RegisterMessageHandler<S2CBattleResult>(S2CBattleResult);
    }

    public override void OnDestory()
    {
        base.OnDestory();

        NetworkManager.inst.UnregisterMessagehandler<S2CEnterBattle>(S2CEnterBattle);
        NetworkManager.inst.UnregisterMessagehandler<S2CBattleEvent>(S2CBattleEvent);
        NetworkManager.inst.UnregisterMessagehandler<S2CBattleInfo>(S2CBattleInfo);
        NetworkManager.inst.UnregisterMessagehandler<S2CBattleResult>(S2CBattleResult);
    }

    /// <summary>
    /// Called by ModelAdventure when a resume is refused; it only nulls battleInfo and leaves the
    /// game state alone.
    /// </summary>
    public void BattleEnd()
    {
        this.battleInfo = null;
    }

    /// <summary>
    /// Only notifies listeners; battleInfo is not refreshed here.
    /// </summary>
    public override void OnReconnect()
    {
        base.OnReconnect();

        if (onBattleReconnect != null) onBattleReconnect();
    }

    public void C2SUseBattleRune(int runeId)
    {
        var msg = new C2SUseBattleRune();
        msg.RuneId = runeId;
        NetworkManager.inst.Send(msg);
    }

    public void C2SBattleChooseCard(int guid)
    {
        var msg = new C2SBattleChooseCard();
        msg.Guid = guid;
        NetworkManager.inst.Send(msg);
    }

    public void C2SUseBattleSkill(int skillId)
    {
        var msg = new C2SUseBattleSkill();
        msg.SkillId = skillId;
        NetworkManager.inst.Send(msg);
    }

    public void C2SBattleSelectCards(int cardId)
    {
        var msg = new C2SBattleSelectCards();
        msg.CardId = cardId;
        NetworkManager.inst.Send(msg);
    }

    private void S2CBattleResult(S2CBattleResult msg)
    {
        if (onBattleResult != null) onBattleResult(msg.Result);
    }
    

    public void C2SBattleTest(BattleTestPlayerInfo self, BattleTestPlayerInfo enemy)
    {
        var msg = new C2SBattleTest();
        msg.Self = self;
        msg.Enemy = enemy;
        NetworkManager.inst.Send(msg);
    }
    
    public void C2SUseCard(int cardGuid)
    {
        var msg = new C2SUseCard();
        msg.Guid = cardGuid;
        NetworkManager.inst.Send(msg);
    }

    public void C2SUseEquip(int cardGuid)
    {
        var msg = new C2SUseEquip();
        msg.Guid = cardGuid;
        NetworkManager.inst.Send(msg);
    }

    public void C2SBattleSuicide()
    {
        // As with the adventure exits, this is blocked with a top message unless CurGuideId equals
        // 99999.
        if (ModelGuide.inst.data.CurGuideId != 99999)
        {
            ModelMessage.inst.ShowTopMessage("新手引导不能自尽");
            return;
        }
        var msg = new C2SBattleSuicide();
        NetworkManager.inst.Send(msg);
    }

    public void C2SBattleEndTurn()
    {
        var msg = new C2SBattleEndTurn();
        NetworkManager.inst.Send(msg);
    }

    private void S2CEnterBattle(S2CEnterBattle msg)
    {
        // The info is stored before entering the battle state, so it is available on entry.
        this.battleInfo = msg.Info;
        GameStateManager.inst.EnterState(GameState.Battle);
    }


    private void S2CBattleEvent(S2CBattleEvent msg)
    {
        // The event list is passed on as received; this model does not store it.
        if (onBattleEvent != null) onBattleEvent(msg.Evts);
    }

    private void S2CBattleInfo(S2CBattleInfo msg)
    {
        // Replaces battleInfo with no state change and no event.
        this.battleInfo = msg.Info;
    }
}
