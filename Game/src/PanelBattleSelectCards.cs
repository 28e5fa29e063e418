/*
 * Lists the card ids passed in param[0] as a RepeatedField<int>, with one CardSelectItem per id,
 * and sends the chosen id to the battle model through C2SBattleSelectCards.
 */
using UnityEngine;
using Framework;
using Framework.UI;
using Google.Protobuf.Collections;

public class PanelBattleSelectCards : UIPanel
{
    public UIList contentList;

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        RepeatedField<int> cardIds = param[0] as RepeatedField<int>;
        contentList.Refresh(cardIds.Count, (index, go)=> {
            go.GetComponent<CardSelectItem>().Init(cardIds[index], (id)=> { SingletonTemplate<ModelBattle>.inst.C2SBattleSelectCards(id); }); 
        });
    }
}
