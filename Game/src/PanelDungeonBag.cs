/*
 * Lists the dungeon bag cards from the dungeon model when opened, one card item per entry, each
 * set up with that entry's card id and count.
 */
using Framework;
using Framework.UI;
using UnityEngine;

public class PanelDungeonBag : UIPanel
{
    public UIList cardList;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        var cards = SingletonTemplate<ModelDungeon>.inst.data.BagCards;

        cardList.Foreach<CardItem>(cards.Count, (index, item) => {
            item.Init(cards[index].CardId, cards[index].Count, true);
        });
    }
}
