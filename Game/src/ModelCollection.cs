/*
 * Tracks which monsters, cards and unlocked cards the player has collected, starting from a full
 * snapshot in S2CCollectionData and growing through add messages. data stays null until that
 * snapshot arrives. Every query and add handler dereferences data, so they all rely on the
 * snapshot coming first.
 */
using System.Linq;
using Framework;

public class ModelCollection : ModelBase<ModelCollection>
{
    public event System.Action onUnlockCardUpdate;
    public CollectionData data
    {
        get;
        private set;
    }

    public override void Init()
    {
        base.Init();

        NetworkManager.inst.RegisterMessageHandler<S2CCollectionData>(S2CCollectionData);
        NetworkManager.inst.RegisterMessageHandler<S2CCollectionAddMonster>(S2CCollectionAddMonster);
        NetworkManager.inst.RegisterMessageHandler<S2CCollectionAddCard>(S2CCollectionAddCard);
        NetworkManager.inst.RegisterMessageHandler<S2CCollectionAddUnlockCard>(S2CCollectionAddUnlockCard);
    }

    public override void OnDestory()
    {
        base.OnDestory();

        NetworkManager.inst.UnregisterMessagehandler<S2CCollectionData>(S2CCollectionData);
        NetworkManager.inst.UnregisterMessagehandler<S2CCollectionAddMonster>(S2CCollectionAddMonster);
        NetworkManager.inst.UnregisterMessagehandler<S2CCollectionAddCard>(S2CCollectionAddCard);
        NetworkManager.inst.UnregisterMessagehandler<S2CCollectionAddUnlockCard>(S2CCollectionAddUnlockCard);
    }

    private void S2CCollectionAddUnlockCard(S2CCollectionAddUnlockCard msg)
    {
        // Ids are appended without a duplicate check, and this is the only add that raises an
        // event.
        this.data.UnlockCardIds.Add(msg.CardId);
        if (onUnlockCardUpdate != null) onUnlockCardUpdate();
    }
    
    public bool IsCardUnlock(int cardId)
    {
        return data.UnlockCardIds.Contains(cardId);
    } 
    
    public void C2SCollectionUnlockCard(int id)
    {
        var msg = new C2SCollectionUnlockCard();
        msg.Id = id;
        NetworkManager.inst.Send(msg);
    }

    public bool IsMonsterUnlock(int monsterId)
    {
        // Contains walks the list, so its cost grows with the size of the collection.
        return this.data.MonsterIds.Contains(monsterId);
    }

    public bool IsCardExist(int cardId)
    {
        return this.data.CardIds.Contains(cardId);
    }
    private void S2CCollectionData(S2CCollectionData msg)
    {
        // Replaces the whole collection, dropping any ids added before it; no event is raised.
        this.data = msg.Data;
    }

    private void S2CCollectionAddMonster(S2CCollectionAddMonster msg)
    {
        this.data.MonsterIds.Add(msg.MonsterId);
    }

    private void S2CCollectionAddCard(S2CCollectionAddCard msg)
    {
        this.data.CardIds.Add(msg.CardId);
    }
}
