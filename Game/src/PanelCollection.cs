/*
 * Switches between monster, card and locked-card collection views with a tag list, opening the
 * selected one and closing the other two.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelCollection : UIPanel
{
    public UISelectorList tagList;

    public UIViewCollectionMonster viewMonster;
    public UIViewCollectionCard viewCard;
    public UIViewCollectionLockedCard viewLockedCard;

    protected override void Awake()
    {
        base.Awake();
        tagList.SetSelectAction(OnTagClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        int index = 0;
        // With two arguments, the first picks the starting tab and the second becomes the
        // locked-card view's hero index; any other count opens tab 0.
        if (param.Length == 2)
        {
            index = (int)param[0];
            viewLockedCard.SetHeroIndex((int)param[1]);
        }
        tagList.SelectIndex(index);
    }

    void OnTagClick(int index)
    {
        // Indexes other than 0 to 2 leave every view as it was.
        if (index == 0)
        {
            viewMonster.Open();
            viewCard.Close();
            viewLockedCard.Close();
        }
        else if (index == 1)
        {
            viewMonster.Close();
            viewCard.Open();
            viewLockedCard.Close();
        }
        else if (index == 2)
        {
            viewMonster.Close();
            viewCard.Close();
            viewLockedCard.Open();
        }
    }
}
