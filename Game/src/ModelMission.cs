/*
 * Keeps mission data from the server and updates it from full and single-entry messages.
 * S2CMissionData replaces data. The update handlers then edit its lists in place, so they and
 * GetHeroMissionCount need that first message. A finish message opens the finish panel with the
 * mission and the hero id.
 */
using Framework;
using Google.Protobuf.Collections;
using ProtosGen;

public class ModelMission : ModelBase<ModelMission>
{
    public MissionData data { get; private set; }

    public override void Init()
    {
        NetworkManager.inst.RegisterMessageHandler<S2CMissionData>(S2CMissionData);
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateMissions>(S2CUpdateMissions);
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateMission>(S2CUpdateMission);
        NetworkManager.inst.RegisterMessageHandler<S2CUpdateHeroMission>(S2CUpdateHeroMission);
        NetworkManager.inst.RegisterMessageHandler<S2CMissionFinish>(S2CMissionFinish);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        NetworkManager.inst.UnregisterMessagehandler<S2CMissionData>(S2CMissionData);
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateMissions>(S2CUpdateMissions);
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateMission>(S2CUpdateMission);
        NetworkManager.inst.UnregisterMessagehandler<S2CUpdateHeroMission>(S2CUpdateHeroMission);
        NetworkManager.inst.UnregisterMessagehandler<S2CMissionFinish>(S2CMissionFinish);
    }

    public int GetHeroMissionCount(int heroId)
    {
        // Returns the count of the first entry for heroId, or 0 when that hero has no entry.
        foreach (var hero in data.HeroMissions)
        {
            if (hero.HeroId == heroId)
            {
                return hero.Count;
            }
        }

        return 0;
    }

    private void S2CMissionFinish(S2CMissionFinish msg)
    {
        SingletonTemplate<Framework.UI.PanelManager>.inst.OpenPanel<PanelMissionFinish>(msg.Mission, msg.HeroId);
    }

    /// <summary>
    /// Each full message replaces the whole object, which drops any earlier single-entry updates.
    /// </summary>
    private void S2CMissionData(S2CMissionData msg)
    {
        data = msg.Data;
    }

    private void S2CUpdateMissions(S2CUpdateMissions msg)
    {
        // The existing list is refilled rather than replaced, so anything holding data.Missions
        // sees the new content.
        data.Missions.Clear();
        data.Missions.AddRange(msg.Missions);
    }

    private void S2CUpdateMission(S2CUpdateMission msg)
    {
        // The entry with the same Id is replaced; an unknown Id is ignored, not added.
        for (int i = 0; i < data.Missions.Count; i++)
        {
            if (data.Missions[i].Id == msg.Mission.Id)
            {
                data.Missions[i] = msg.Mission;
                return;
            }
        }
    }

    private void S2CUpdateHeroMission(S2CUpdateHeroMission msg)
    {
        // Entries are matched and replaced by HeroId in the same way; unknown heroes are ignored.
        for (int i = 0; i < data.HeroMissions.Count; i++)
        {
            if (data.HeroMissions[i].HeroId == msg.HeroMission.HeroId)
            {
                data.HeroMissions[i] = msg.HeroMission;
                return;
            }
        }
    }
}
