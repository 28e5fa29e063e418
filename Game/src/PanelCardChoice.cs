/*
 * Lists the cards offered by one adventure cell and sends the player's pick to ModelAdventure, as
 * a free pick-up or a purchase depending on the card's price. CardChoiceItem draws one offer and
 * reports clicks to the panel, and the panel looks the cell up again by guid on every model
 * update. When the cell can no longer be found, the panel closes itself.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class CardChoiceItem : MonoBehaviour
{
    public CardItem cardItem;
    public Button btnPickUp;
    public Button btnCost;
    public Text textCost;

    private CellCard _info;
    private System.Action<CellCard> _onClick;

    /// <summary>
    /// Both buttons report the same CellCard; Init decides which one is visible.
    /// </summary>
    void Awake()
    {
        btnPickUp.onClick.AddListener(delegate ()
        {
            _onClick?.Invoke(_info);
        });
        btnCost.onClick.AddListener(delegate ()
        {
            _onClick?.Invoke(_info);
        });
    }

    public void Init(CellCard info, System.Action<CellCard> onClick)
    {
        _info = info;
        _onClick = onClick;
        cardItem.Init(_info.CardId, 1, true);
        cardItem.isClickShowTips = true;
        // Price 0 shows the pick-up button and a price above 0 shows the cost button; a negative
        // price shows neither.
        btnPickUp.gameObject.SetActive(info.Price == 0);
        btnCost?.gameObject.SetActive(info.Price > 0);
        if (textCost != null)
        {
            textCost.text = info.Price.ToString();
        }

        // Without a cost label the coin colouring is skipped.
        if (textCost == null)
        {
            return;
        }
        // Red marks a price above the current coins; a price equal to the coins stays white.
        if (info.Price > SingletonTemplate<ModelAdventure>.inst.adventureInfo.Coin)
        {
            textCost.color = Color.red;
        }
        else
        {
            textCost.color = Color.white;
        }
    }
}
public class PanelCardChoice : UIPanel
{
    public Button btnClose;
    public Text textTitle;
    public Transform cardRoot;
    public UIList uiList;

    public RawImage typeImg;

    private int _cellGuid;

    protected override void Awake()
    {
        base.Awake();
        btnClose.onClick.AddListener(OnClose);
    }

    protected override void AddListeners()
    {
        base.AddListeners();
        SingletonTemplate<ModelAdventure>.inst.onUpdateInfo += Refresh;
    }

    protected override void RemoveListeners()
    {
        base.RemoveListeners();
        SingletonTemplate<ModelAdventure>.inst.onUpdateInfo -= Refresh;
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);
        // param[0] must be the cell's boxed int guid; it is kept so every refresh can find the
        // cell again.
        _cellGuid = (int)param[0];
        Refresh();
    }

    void Refresh()
    {
        var cell = GetCellInfo();
        // When no cell with this guid remains in CellInfos, the panel closes instead of drawing.
        if (cell == null)
        {
            OnClose();
            return;
        }
        var acardConfig = ACardConfig.GetItem(cell.CellId);
        textTitle.text = acardConfig.hint;
        typeImg.texture = SingletonTemplate<ResourceManager>.inst.LoadAsset<Texture>(acardConfig.bigpicture);
        typeImg.SetNativeSize();
        uiList.Refresh(cell.Cards.Count, delegate (int index, GameObject go) {
            go.GetComponent<CardChoiceItem>().Init(cell.Cards[index], OnItemClick);
        });
    }

    /// <summary>
    /// Linear search returning the first cell with a matching guid, or null if none.
    /// </summary>
    CellInfo GetCellInfo()
    {
        var cellInfos = SingletonTemplate<ModelAdventure>.inst.adventureInfo.CellInfos;
        foreach (var cellInfo in cellInfos)
        {
            if (cellInfo.Guid == _cellGuid)
            {
                return cellInfo;
            }
        }
        return null;
    }

    void OnItemClick(CellCard info)
    {
        // This repeats the coin rule of CardChoiceItem, so an unaffordable card shows a message
        // and sends nothing.
        if (info.Price > SingletonTemplate<ModelAdventure>.inst.adventureInfo.Coin)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("银币不足");
            return;
        }
        // Free and paid picks send the same request and differ only in the message, which is shown
        // as soon as the request is sent.
        if (info.Price == 0)
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("拿取成功");
            SingletonTemplate<ModelAdventure>.inst.C2SAdventureChooseCard(_cellGuid, info.Guid);
        }
        else
        {
            SingletonTemplate<ModelMessage>.inst.ShowTopMessage("购买成功");
            SingletonTemplate<ModelAdventure>.inst.C2SAdventureChooseCard(_cellGuid, info.Guid);
        }
    }
}
