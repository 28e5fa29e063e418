/*
 * Builds the battle skill bar. Skills fill a UI list, and the first rune whose configured color is
 * Color2 takes one extra slot. The slot total picks the background sprite. Later calls lock the
 * skills, or refresh one skill or that rune in place.
 */
using System;
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ViewSkill : MonoBehaviour
{
    public Image back;
    public UIList itemList;
    public BattleRuneItem runeItem;

    public void Init(RepeatedField<BattleSkill> skills, RepeatedField<BattleRune> runes)
    {
        // The count is the number of skills plus at most one Color2 rune: 2 skills and a Color2
        // rune give 3, which selects skill3.
        var count = skills.Count;
        foreach (var rune in runes)
        {
            var runeConfig = RuneConfig.GetItem(rune.RuneId);
            if (runeConfig.color == (int) GameConst.RuneColor.Color2)
            {
                count++;
                this.runeItem.Init(rune);
                this.runeItem.gameObject.SetActive(true);
                break;
            }
        }
        // With no skills and no Color2 rune, the whole bar is hidden.
        if (count == 0)
        {
            gameObject.SetActive(false);
            return;
        }
        // A count above 3 keeps whatever sprite back already had.
        if (count == 1)
        {
            back.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Battle/skill1.png");
        }
        else if (count == 2)
        {
            back.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Battle/skill2.png");
        }
        else if (count == 3)
        {
            back.sprite = ResourceManager.inst.LoadAsset<Sprite>("UI/Sprites/Battle/skill3.png");
        }
        back.SetNativeSize();
        // Only skills become list items, so SetLock and UpdateSkill affect skills, not the rune.
        itemList.Refresh(skills.Count, (index, go) =>
        {
            go.GetComponent<BattleSkillItem>().Init(skills[index]);
        });
    }

    public void SetLock(bool isLock)
    {
        foreach (var item in itemList.GetItems())
        {
            item.GetComponent<BattleSkillItem>().SetLock(isLock);
        }
    }

    public void UpdateSkill(BattleSkill skill)
    {
        foreach (var item in itemList.GetItems())
        {
            var skillItem = item.GetComponent<BattleSkillItem>();
            // Items are matched by SkillId, so an id with no matching item changes nothing.
            if (skillItem.skill.SkillId == skill.SkillId)
            {
                skillItem.Refresh(skill, false);
                return;
            }
        }
    }
    
    public void UpdateRune(BattleRune rune)
    {
        runeItem.Refresh(rune, false);
    }
}
