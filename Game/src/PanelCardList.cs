/*
 * Shows a titled list of card ids with counts, built from the title string and a
 * List<PanelCardList.CardInfo> passed to OnOpen, and then plays the open sound.
 */
using Framework;
using System.Collections.Generic;
using UnityEngine;
using Framework.UI;
using GameConfig;
using UnityEngine.UI;

public class PanelCardList : UIPanel
{
    public Text textTitle;
    public UIList cardList;

    /// <summary>
    /// This type is separate from the CardInfo used by the adventure panels, so callers must build
    /// this nested type.
    /// </summary>
    public class CardInfo{
        public int cardId;
        public int count;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        this.textTitle.text = (string)param[0];
        // The as-cast gives null for any other list type, and reading Count then throws.
        List<CardInfo> cardInfos = param[1] as List<CardInfo>;
        this.cardList.Refresh(cardInfos.Count, (int index, GameObject child)=> {
            CardInfo cardInfo = cardInfos[index];
            CardItem card = child.GetComponent<CardItem>();
            card.Init(cardInfo.cardId, cardInfo.count, true);
            card.isClickShowTips = true;
        });
        AudioManager.inst.Play("open");
    }
}
