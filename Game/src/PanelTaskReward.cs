/*
 * Shows the reward of a finished task adventure. It plays the adventure monster's animation, fills
 * three fixed reward slots, then clears ModelTask.inst.reward. The panel therefore needs a pending
 * reward when it opens and consumes it on that open.
 */
using System;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelTaskReward : UIPanel
{
    public UIList rewardList;

    public AnimationPlayer anim;
    
    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        S2CTaskReward reward = ModelTask.inst.reward;
        // The reward message's Index selects which adventure supplied the monster and the base
        // rewards.
        TaskAdventure adventure = ModelTask.inst.data.TaskAdventures[reward.Index];
        MonsterConfigItem monsterCfg = MonsterConfig.GetItem(adventure.MonsterId);
        
        this.anim.Play(monsterCfg.anim);
        
        // Slot 0 is diamonds with a fixed coin sprite, slot 1 is the adventure's item reward, and
        // slot 2 is the extra item carried by the reward message.
        rewardList.Refresh(3, (index, go) =>
        {
            Image img = go.GetComponent<Image>();
            Text text = go.GetComponentInChildren<Text>();
            if (index == 0)
            {
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>("UI/Sprites/Coin/102.png");
                text.text = $"x{adventure.Reward.Diamond}";
            }
            else if (index == 1)
            {
                var itemCfg = ItemConfig.GetItem(adventure.Reward.ItemId);
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(itemCfg.picture);
                text.text = $"x{adventure.Reward.Count}";
            }
            else if (index == 2)
            {
                var itemCfg = ItemConfig.GetItem(reward.ItemId);
                img.sprite = SingletonTemplate<ResourceManager>.inst.LoadAsset<Sprite>(itemCfg.picture);
                text.text = $"x{reward.ItemCount}";
            }
        });
        // Consumes the reward so it is not shown again.
        ModelTask.inst.reward = null;
    }
}
