/*
 * A wanted-mission entry that unlocks once the task model's count for the mission given by
 * condition reaches the entry's count. Clicking an unlocked entry asks to accept it; clicking a
 * locked one shows a message.
 */
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIViewTaskItem : MonoBehaviour,IPointerClickHandler
{
    public GameObject unlockObj;
    public GameObject lockObj;
    public Text textSelectName;
    public Text textLockName;
    public Text textLast;
    public Image process;
    private bool _isUnlock;
    private WantedMissionConfigItem _cfg;

    public void Init(WantedMissionConfigItem cfg)
    {
        _cfg = cfg;
        var cur = ModelTask.inst.GetTaskCount(cfg.condition);
        _isUnlock = cur >= cfg.count;
        
        unlockObj.SetActive(_isUnlock);
        lockObj.SetActive(!_isUnlock);
        if (_isUnlock)
        {
            textSelectName.text = cfg.ytpe;
        }
        else
        {
            // condition is also used as the id of the prerequisite mission whose name fills the
            // lock hint.
            var preCfg = WantedMissionConfig.GetItem(cfg.condition);
            textLockName.text = cfg.ytpe;
            textLast.text = $"在完成{_cfg.count}个{preCfg.ytpe}后开启";
            // Multiplying by 1f avoids integer division, so 2 of 5 gives 0.4 instead of 0.
            process.fillAmount = cur*1f/cfg.count;
        }
        

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (_isUnlock)
        {
            ModelTask.inst.C2SAcceptTask(_cfg.id);
        }
        else
        {
            ModelMessage.inst.ShowTopMessage("任务尚未开起");
        }
        
    }
}
