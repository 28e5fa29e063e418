/*
 * Redeems exchange codes: C2SExchangeRequest sends the code, and the reply handler reports the
 * outcome.
 */
using Framework;
using Framework.UI;

public class ModelExchange : ModelBase<ModelExchange>
{
    public override void Init()
    {
        base.Init();

        NetworkManager.inst.RegisterMessageHandler<S2CExchangeRequest>(S2CExchangeRequest);
    }

    public override void OnDestory()
    {
        base.OnDestory();

        NetworkManager.inst.UnregisterMessagehandler<S2CExchangeRequest>(S2CExchangeRequest);
    }

    private void S2CExchangeRequest(S2CExchangeRequest msg)
    {
        // Results 1 and 2 only show a top message; any other value is treated as success and opens
        // PanelItemGet with the returned items.
        if (msg.Result == 1)
        {
            ModelMessage.inst.ShowTopMessage("兑换码无效");
        }
        else if (msg.Result == 2)
        {
            ModelMessage.inst.ShowTopMessage("已经兑换过该兑换码");
        }
        else
        {
            PanelManager.inst.OpenPanel<PanelItemGet>(msg.Items);
        }
    }

    public void C2SExchangeRequest(string code)
    {
        var msg = new C2SExchangeRequest();
        msg.Code = code;
        NetworkManager.inst.Send(msg);
    }
}
