/*
 * Shows a waiting panel while certain requests are outstanding. It listens to every sent and
 * received message type. Sending a type in the lock list opens PanelNetHoldOn, and receiving a
 * type in the unlock list closes it.
 */
using Framework;
using Framework.UI;
using System;
using System.Collections.Generic;

public class ModelNet : ModelBase<ModelNet>
{
    /// <summary>
    /// Matching is by exact type. Any listed reply closes the panel, not only the reply to the
    /// request that opened it.
    /// </summary>
    List<Type> _lockMsgList;
    List<Type> _unlockMsgList;

    public ModelNet()
    {
        _lockMsgList = new List<Type>
        {
            typeof(C2SBattleEndTurn),
            typeof(C2SLogin),
            typeof(C2SUnlockBuilding),
            typeof(C2SUpgradeBuilding),
            typeof(C2SUnlockHero),
            typeof(C2SRequestRank)
        };

        _unlockMsgList = new List<Type>
        {
            typeof(S2CBattleEvent),
            typeof(S2CLogin),
            typeof(S2CUpdateBuilding),
            typeof(S2CUpdateHero),
            typeof(S2CRequestRank)
        };
    }

    public override void Init()
    {
        base.Init();
        // Hooks are added here and removed in OnDestory, so each Init needs a matching OnDestory
        // to avoid handling messages twice.
        NetworkManager.inst.onSendMsg += OnSendMsg;
        NetworkManager.inst.onReceiveMsg += OnReceiveMsg;
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.onSendMsg -= OnSendMsg;
        NetworkManager.inst.onReceiveMsg -= OnReceiveMsg;
    }

    private void OnSendMsg(Type msgType)
    {
        if (this._lockMsgList.Contains(msgType))
        {
            PanelManager.inst.OpenPanel<PanelNetHoldOn>();
        }
    }

    private void OnReceiveMsg(Type msgType)
    {
        if (this._unlockMsgList.Contains(msgType))
        {
            PanelManager.inst.ClosePanel<PanelNetHoldOn>();
        }
    }
}
