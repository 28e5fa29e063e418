/*
 * Lists newly unlocked monsters from a RepeatedField<int> of monster config ids in param[0]. Each
 * entry plays the monster's animation and shows its name and level.
 */
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PanelUnlockMonster : UIPanel
{
    public UIList list;
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // `as` yields null for any other type, and the Count read then throws.
        var monsters = param[0] as RepeatedField<int>;
        list.Refresh(monsters.Count, (index, go) =>
        {
            MonsterConfigItem monsterCfg = MonsterConfig.GetItem(monsters[index]);
            AnimationPlayer anim = go.GetComponentInChildren<AnimationPlayer>();
            // Each entry needs children named TextName and TextLevel.
            Text nameText = go.transform.Find("TextName").GetComponent<Text>();
            Text levelText = go.transform.Find("TextLevel").GetComponent<Text>();
            anim.Play(monsterCfg.anim);
            nameText.text = monsterCfg.name;
            levelText.text = "Lv" + monsterCfg.LEVEL;
        });
    }
}
