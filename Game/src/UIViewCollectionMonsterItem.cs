/*
 * Fills one monster cell with its animation, name and "Lv" level, and shows the lock overlay when
 * the monster is not unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIViewCollectionMonsterItem : MonoBehaviour
{
    public AnimationPlayer anim;
    public Text textName;
    public Text textLevel;
    public GameObject lockObj;

    public void Init(MonsterConfigItem cfg, bool isUnlock)
    {
        lockObj.SetActive(!isUnlock);
        anim.Play(cfg.anim);
        textName.text = cfg.name;
        textLevel.text = "Lv" + cfg.LEVEL;
    }
}
