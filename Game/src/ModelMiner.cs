/*
 * Keeps the miner slots from the server and sends requests to fill or collect a slot.
 * S2CUpdateMinerData replaces data and raises onDataUpdate. Every query and request reads data, so
 * that message must arrive first. A collect reply opens the box panel with the box id it carries.
 */
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using System;
using ProtosGen;

public class ModelMiner : ModelBase<ModelMiner>
{
    public MinerData data { get; private set; }
    public event Action onDataUpdate;

    public override void Init()
    {
        base.Init();
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateMinerData>(S2CUpdateMinerData);
        NetworkManager.inst.RegisterMessageHandler<S2CReceiveMiner>(S2CReceiveMiner);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateMinerData>(S2CUpdateMinerData);
        NetworkManager.inst.UnregisterMessagehandler<S2CReceiveMiner>(S2CReceiveMiner);
    }

    private void S2CReceiveMiner(S2CReceiveMiner msg)
    {
        PanelManager.inst.OpenPanel<PanelRuneBoxGet>(msg.BoxId, 1);
    }

    private void S2CUpdateMinerData(S2CUpdateMinerData msg)
    {
        data = msg.Data;
        onDataUpdate?.Invoke();
    }

    public void C2SReceiveMiner(int index)
    {
        if (index < 0 || index >= data.Slots.Count)
        {
            return;
        }

        var msg = new C2SReceiveMiner();
        msg.Index = index;
        NetworkManager.inst.Send(msg);
    }

    public void C2SSetMinerSlot(int id)
    {
        // Free space is checked before cost, so a full miner shows the space message even when
        // gold is also short.
        if (data.Slots.Count >= data.SlotCount)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("位置不足");
            return;
        }

        var costConfig = MinerConfig.GetItem(id);
        if (costConfig.cost > ModelPlayer.inst.info.Gold)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("金币不足");
            return;
        }

        // The sound plays when the request is sent, before any server reply arrives.
        AudioManager.inst.Play("gold");
        var msg = new C2SSetMinerSlot();
        msg.Id = id;
        NetworkManager.inst.Send(msg);
    }

    public MinerSlotData GetMinerSlot(int index)
    {
        // Indexes past the filled slots return null. With SlotCount 3 and one filled slot, index 1
        // is unlocked but empty, and index 3 is locked.
        if (index < data.Slots.Count)
        {
            return data.Slots[index];
        }
        return null;
    }

    public bool IsSlotUnlock(int index)
    {
        return index < data.SlotCount;
    }
}
