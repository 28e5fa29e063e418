/*
 * Lists the gifts from the player info when opened. The confirm button sends a receive-gift
 * request and closes the panel straight away, without waiting for a reply.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelGift : UIPanel
{
    public UIList itemList;
    public Button btnSure;

    protected override void Awake()
    {
        base.Awake();
        btnSure.onClick.AddListener(()=> {
            SingletonTemplate<ModelPlayer>.inst.C2SReceiveGift();
            OnClose();
        });
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        var gifts = SingletonTemplate<ModelPlayer>.inst.info.Gifts;
        itemList.Foreach<UIViewItem>(gifts.Count, (index, item) => {
            item.Init(gifts[index]);
        });
    }
}
