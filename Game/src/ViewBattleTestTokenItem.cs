/*
 * Fills one token row by passing the id, count and click callback to its ViewBattleToken and
 * showing the token's name from TokenConfig.
 */
using UnityEngine;
using UnityEngine.UI;

public class ViewBattleTestTokenItem : MonoBehaviour
{
    public Text textName;
    public ViewBattleToken token;
    public void Init(int tokenId, int count, System.Action<int> onClick)
    {
        var tokenConfig = TokenConfig.GetItem(tokenId);

        token.Init(tokenId, count, onClick);
        textName.text = tokenConfig.name;
    }
}
