/*
 * Lists every wanted-mission config entry as a task item. When the task model reports an update
 * that leaves at least one adventure, the panel closes itself and opens PanelTaskMain.
 */
using System;
using Framework.UI;

public class PanelTask : UIPanel
{
    public UIList taskList;
    protected override void AddListeners()
    {
        base.AddListeners();
        ModelTask.inst.onTaskAdventureUpdate += OnTaskAdventureUpdate;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        ModelTask.inst.onTaskAdventureUpdate -= OnTaskAdventureUpdate;
    }

    private void OnTaskAdventureUpdate()
    {
        // An update with an empty adventure list leaves this panel open.
        if (ModelTask.inst.data.TaskAdventures.Count > 0)
        {
            OnClose();
            PanelManager.inst.OpenPanel<PanelTaskMain>();
        }
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        taskList.Foreach<UIViewTaskItem>(WantedMissionConfig.Count,(index,item)=>
        {
            item.Init(WantedMissionConfig.list[index]);
        });
    }
}
