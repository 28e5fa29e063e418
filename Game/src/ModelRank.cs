/*
 * Relays rank data from the server: C2SRequestRank sends a request, and the S2CRequestRank
 * handler, registered in Init and removed in OnDestory, passes the whole reply to onRankUpdate
 * subscribers.
 */
using System;

public class ModelRank : ModelBase<ModelRank>
{
	public event Action<S2CRequestRank> onRankUpdate;
	
	public override void Init()
	{
		Framework.SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CRequestRank>(S2CRequestRank);
	}
	
	public override void OnDestory()
	{
		base.OnDestory();
		Framework.SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CRequestRank>(S2CRequestRank);
	}
	
	void S2CRequestRank(S2CRequestRank msg)
	{
		onRankUpdate?.Invoke(msg);
	}
	
	public void C2SRequestRank()
	{
		var msg = new C2SRequestRank();
		Framework.SingletonBehaviour<NetworkManager>.inst.Send(msg);
	}
}
