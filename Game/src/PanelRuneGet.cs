/*
 * Shows the runes just obtained, passed as an IList<int> of rune ids in param[0]. It orders them
 * by descending precious value, fills one RuneItem per id with amount 1, then plays the runeopen
 * sound.
 */
using Framework;
using Framework.UI;
using System.Collections.Generic;

public class PanelRuneGet : UIPanel
{
    public UIList runeList;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        IList<int> runeIds = param[0] as IList<int>;
        // This is an exchange sort done in place on the passed list. After pass i, slot i holds
        // the most precious id among those remaining. Ties keep no guaranteed order.
        for (int i = 0; i < runeIds.Count; ++i)
        {
            for (int j = i + 1; j < runeIds.Count; ++j)
            {
                var cfgI = RuneConfig.GetItem(runeIds[i]);
                var cfgJ = RuneConfig.GetItem(runeIds[j]);
                if (cfgI.precious < cfgJ.precious)
                {
                    int temp = runeIds[i];
                    runeIds[i] = runeIds[j];
                    runeIds[j] = temp;
                }
            }
        }

        runeList.Foreach<RuneItem>(runeIds.Count, (index, item) =>
        {
            item.Init(runeIds[index], 1);
        });

        SingletonBehaviour<AudioManager>.inst.Play("runeopen");
    }
}
