/*
 * Draws one cell of the dungeon level grid. A level that can be challenged shows its monster
 * animation, its level label and, when the config marks it, the repeat marker. A level that cannot
 * be challenged shows the lock and cannot be selected, because its selector item is disabled.
 */
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class UIDungeonLevelItem : MonoBehaviour
{
    public AnimationPlayer anim;
    public GameObject pass;
    public GameObject repeated;
    public GameObject lockObj;
    public Text textLevel;
    public UISelectorItem selectorItem;

    public void Init(int level, int monsterId, bool isPass, bool canChallenge)
    {
        var levelCfg = DungeonConfig.GetItem(level);
        // The monster config is looked up only for levels that can be challenged.
        if(canChallenge)
        {
            var monsterCfg = MonsterConfig.GetItem(monsterId);
            anim.Play(monsterCfg.anim);
            anim.gameObject.SetActive(true);
        }
        else
        {
            anim.gameObject.SetActive(false);
        }

        pass.SetActive(isPass);
        // The non-short-circuit & gives the same result on two bools: the repeat marker shows only
        // when the config's repeat is 1 and the level can be challenged.
        repeated.SetActive(levelCfg.repeat == 1 & canChallenge);
        textLevel.gameObject.SetActive(canChallenge);
        textLevel.text = string.Format("第{0}层", level);
        lockObj.SetActive(!canChallenge);

        selectorItem.SetEnabled(canChallenge);
    }
}
