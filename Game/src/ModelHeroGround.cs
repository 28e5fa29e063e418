/*
 * Mirrors the server's hero ground info and sends expand, delete and save requests after local
 * checks. S2CUpdateHeroGroundInfo replaces info as a whole and then raises onHeroGroundUpdate.
 * Every other member reads info, so that message must arrive first.
 */
using Framework;

public class ModelHeroGround : ModelBase<ModelHeroGround>
{
    public HeroGroundInfo info { get; private set; }

    public event System.Action onHeroGroundUpdate;
    public override void Init()
    {
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateHeroGroundInfo>(S2CUpdateHeroGroundInfo);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateHeroGroundInfo>(S2CUpdateHeroGroundInfo);
    }

    public int GetGroundCount()
    {
        // The result is the value of item 10024 plus the value of item 10023 for each expansion.
        // With values 4 and 2 and ExpandTimes 3, this gives 10.
        var baseConfig = ValueConfig.GetItem(10024);
        var stepConfig = ValueConfig.GetItem(10023);
        return baseConfig.value + stepConfig.value * info.ExpandTimes;
    }

    public void C2SExpandHeroGround()
    {
        // The request is sent only when the diamond count covers the cost; otherwise nothing
        // happens and no message is shown.
        if (GetExpandCost() > ModelPlayer.inst.info.Diamond)
        {
            return;
        }

        var msg = new C2SExpandHeroGround();
        NetworkManager.inst.Send(msg);
    }

    public void C2SDeleteHeroGround(int index)
    {
        if (index < 0 || index >= info.Infos.Count)
        {
            return;
        }

        var msg = new C2SDeleteHeroGround();
        msg.Index = index;
        NetworkManager.inst.Send(msg);
    }

    public void C2SSaveGroundHero(bool isSave)
    {
        if (info.SelectHero == null)
        {
            return;
        }

        var msg = new C2SSaveGroundHero();
        msg.IsSave = isSave;
        NetworkManager.inst.Send(msg);
    }

    public int GetExpandCost()
    {
        // The cost grows by 25 per expansion: 50 at zero expansions, 100 after two.
        return 50 + info.ExpandTimes * 25;
    }

    private void S2CUpdateHeroGroundInfo(S2CUpdateHeroGroundInfo msg)
    {
        this.info = msg.Info;
        this.onHeroGroundUpdate?.Invoke();
    }
}
