/*
 * Sends the dungeon request to buy challenge times each time the buy button is pressed; the
 * listener is attached once, in Awake.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelDungeonBuyChallengeTimes : UIPanel
{
    public Button btnBuy;

    protected override void Awake()
    {
        base.Awake();
        btnBuy.onClick.AddListener(OnButtonBuyClick);
    }

    void OnButtonBuyClick() {
        SingletonTemplate<ModelDungeon>.inst.C2SDungeonBuyChallengeTimes();
    }
}
