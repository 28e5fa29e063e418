/*
 * Mirrors the player's task state from the server and sends task requests. S2CUpdateTaskData
 * replaces the whole TaskData, while the other handlers patch parts of it: task counts, the
 * adventure list, the give-up time and reward marks. Those patch handlers, except
 * S2CUpdateTaskAdventure, read data without a null check, so they need a full TaskData first.
 * Views subscribe to onTaskAdventureUpdate and onTaskGiveUp, and read the last reward from the
 * public reward field.
 */
using System;
using Framework;
using Framework.UI;

public class ModelTask : ModelBase<ModelTask>
{
    public TaskData data { get; private set; }

    public event Action onTaskAdventureUpdate;
    public event Action onTaskGiveUp;

    public S2CTaskReward reward;

    public override void Init()
    {
        base.Init();
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CUpdateTaskData>(S2CUpdateTaskData);
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CUpdateTaskAdventure>(S2CUpdateTaskAdventure);
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CTaskReward>(S2CTaskReward);
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CGiveUpTask>(S2CGiveUpTask);
        SingletonBehaviour<NetworkManager>.inst.RegisterMessageHandler<S2CUpdateTask>(S2CUpdateTask);
    }

    public override void OnDestory()
    {
        base.OnDestory();
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CUpdateTaskData>(S2CUpdateTaskData);
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CUpdateTaskAdventure>(S2CUpdateTaskAdventure);
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CTaskReward>(S2CTaskReward);
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CGiveUpTask>(S2CGiveUpTask);
        SingletonBehaviour<NetworkManager>.inst.UnregisterMessagehandler<S2CUpdateTask>(S2CUpdateTask);
    }

    private void S2CUpdateTask(S2CUpdateTask msg)
    {
        bool bFind = false;
        // Every entry with a matching Id gets the new Count; a new Task is added only when no
        // entry matches.
        foreach (var item in data.Tasks)
        {
            if (item.Id == msg.Id)
            {
                bFind = true;
                item.Count = msg.Count;
            }
        }
        if (!bFind)
        {
            data.Tasks.Add(new Task() { Id = msg.Id, Count = msg.Count });
        }
    }

    void S2CGiveUpTask(S2CGiveUpTask msg)
    {
        data.GiveUpTime = msg.GiveUpTime;
        onTaskGiveUp?.Invoke();
    }

    public void C2SGiveUpTask()
    {
        C2SGiveUpTask msg = new C2SGiveUpTask();
        SingletonBehaviour<NetworkManager>.inst.Send(msg);
    }

    void S2CTaskReward(S2CTaskReward msg)
    {
        // The message is kept even when Index is out of range; only an index inside TaskAdventures
        // marks that adventure finished.
        reward = msg;
        if (msg.Index >= 0 && msg.Index < data.TaskAdventures.Count)
        {
            data.TaskAdventures[msg.Index].IsFinish = true;
        }
    }

    public void C2SAcceptTask(int taskId)
    {
        C2SAcceptTask msg = new C2SAcceptTask();
        msg.TaskId = taskId;
        SingletonBehaviour<NetworkManager>.inst.Send(msg);
    }

    public void C2SBeginTask(int index)
    {
        // A begin request is refused while ModelAdventure still holds an adventure.
        if (SingletonTemplate<ModelAdventure>.inst.adventureInfo != null)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("当前正在冒险中");
            return;
        }
        C2SBeginTask msg = new C2SBeginTask();
        msg.Index = index;
        SingletonBehaviour<NetworkManager>.inst.Send(msg);
    }

    void S2CUpdateTaskData(S2CUpdateTaskData msg)
    {
        data = msg.Data;
    }

    void S2CUpdateTaskAdventure(S2CUpdateTaskAdventure msg)
    {
        // Before the first S2CUpdateTaskData this update is dropped and no event is raised;
        // otherwise the list is refilled in place.
        if (data != null)
        {
            data.TaskAdventures.Clear();
            data.TaskAdventures.AddRange(msg.TaskAdventures);
            onTaskAdventureUpdate?.Invoke();
        }
    }

    /// <summary>
    /// Returns the first matching task's Count, or 0 for a task not in the list.
    /// </summary>
    public int GetTaskCount(int taskId)
    {
        foreach (var item in data.Tasks)
        {
            if (item.Id == taskId)
            {
                return item.Count;
            }
        }
        return 0;
    }

}
