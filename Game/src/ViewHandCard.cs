/*
 * Drives one battle card view: it decides whether the card may be played right now, computes the
 * cost it shows, and turns pointer input into info popups, choice submissions, or drags that play
 * the card onto the table or the equipment slot. Init must run first, because the playability
 * rules, the cost and every drag handler read the player view, hand container, drop area and table
 * list it stores. ShowCard, ShowCardDirect or RefreshCard(card) then assign the BattleHandCard.
 * RefreshCard pushes cost, property, copy count and markers into the CardItem and lights the
 * usable highlight from the playability rules. SetChoose and ResetChoose switch the card in and
 * out of a choosing mode. In that mode drags are locked and each pointer release sends the card's
 * Guid to the battle model.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A hand card the player can tap for info, drag onto the table, or drag onto the equipment slot.
/// </summary>
public class ViewHandCard : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    /// <summary>
    /// The face view that RefreshCard fills with id, cost and property; it is hidden while the back
    /// is showing.
    /// </summary>
    public CardItem item;
    /// <summary>
    /// Shown only during the first half of the flip in ShowAnim and rotated edge-on before the face
    /// replaces it.
    /// </summary>
    public Transform cardBack;
    /// <summary>
    /// Highlight that follows _usable in RefreshCard and ResetChoose, but follows the choose flag
    /// while SetChoose is in effect.
    /// </summary>
    public GameObject imgUsable;
    /// <summary>
    /// Optional copy-count label; RefreshCard hides it when the card has no extra copies.
    /// </summary>
    public Text textMultiple;
    /// <summary>
    /// While true, OnBeginDrag refuses to start and OnDrag and OnEndDrag do nothing. SetChoose sets
    /// it, and Init and ResetChoose clear it.
    /// </summary>
    public bool lockState;
    /// <summary>
    /// Stays null until a show or refresh method assigns it; cost then reads 0 and _usable reads
    /// false.
    /// </summary>
    public BattleHandCard card { get; protected set; }
    /// <summary>
    /// Optional marker toggled in RefreshCard by comparing the card's owner index with the local
    /// player's index.
    /// </summary>
    public GameObject steal;
    /// <summary>
    /// Selects the player view's handCardInfo over the shared PanelCardInfo panel, and lets a press
    /// trigger big mode. OnEndDrag clears it when the card is played to the table.
    /// </summary>
    public bool isInHand;

    /// <summary>
    /// Gates the info popup on press and release. It is false while the card is face down or
    /// mid-flip, and while choosing mode has been applied.
    /// </summary>
    protected bool _isShowTips;
    /// <summary>
    /// New parent of a card that OnEndDrag plays onto the table.
    /// </summary>
    protected Transform _battleCardList;
    /// <summary>
    /// Source of the player, enemy and table state that every rule and cost modifier reads.
    /// </summary>
    protected ViewBattlePlayerInfo _viewPlayer;

    /// <summary>
    /// Drop area for Type201, Type204 and Type205 cards, and also the space those cards move in
    /// while dragged.
    /// </summary>
    private RectTransform _dragRect;
    /// <summary>
    /// Space in which OnDrag converts the pointer position; OnBeginDrag picks it by card type.
    /// </summary>
    private RectTransform _dragParent;
    /// <summary>
    /// Hand container. A rejected drop returns the card here, and _usable treats any card outside
    /// it as spent.
    /// </summary>
    private Transform _parent;
    /// <summary>
    /// Sibling slot in _parent recorded at drag start.
    /// </summary>
    private int _index;

    /// <summary>
    /// Pointer-to-card offset in _dragParent space, captured once per drag.
    /// </summary>
    private Vector2 _offset;
    /// <summary>
    /// True only between an accepted OnBeginDrag and the next OnEndDrag.
    /// </summary>
    private bool _beginDrag;

    /// <summary>
    /// Set by SetChoose. While true, each release sends the card's Guid and info shows even when
    /// _isShowTips is false.
    /// </summary>
    private bool _isChoose;

    /// <summary>
    /// Checks run from cheapest to most card-specific, and the first failing rule makes the card
    /// unplayable.
    /// </summary>
    private bool _usable
    {
        get
        {
            // Read before the null checks; cost itself returns 0 when card or _viewPlayer is null.
            var cost = this.cost;
            if (card == null || _viewPlayer == null || _viewPlayer.playerInfo == null)
            {
                return false;
            }
            // Mana must cover the final computed cost: a cost of 3 against 2 Mp fails.
            if (cost > _viewPlayer.playerInfo.Mp)
            {
                return false;
            }
            // Nothing can be played outside the player's own turn.
            if (!_viewPlayer.playerInfo.IsInTurn)
            {
                return false;
            }
            // A card already moved out of the hand container, to the table or the equipment slot,
            // is never playable again.
            if (!transform.IsChildOf(_parent))
            {
                return false;
            }
            var cardConfig = CardConfig.GetItem(card.CardId);
            // Type203 cards are never playable from the hand.
            if (cardConfig.type == (int) GameConst.CardType.Type203)
            {
                return false;
            }
            // A hand card whose Guid already sits in the player's equipment is not played again.
            foreach (var equip in _viewPlayer.playerInfo.Equips)
            {
                if (equip.Guid == card.Guid)
                {
                    return false;
                }
            }
            // While Token1026 is held, only cards whose final cost is 0 can be played.
            foreach (var token in _viewPlayer.playerInfo.Tokens)
            {
                if (token.TokenId == (int)GameConst.Token.Token1026 && cost != 0)
                {
                    return false;
                }
            }
            // Holding Card100847 blocks every other hand card, while Card100847 itself stays
            // playable.
            foreach (var handCard in _viewPlayer.playerInfo.HandCards)
            {
                if ((int) GameConst.HandCard.Card100847 == handCard.CardId && card.CardId != (int) GameConst.HandCard.Card100847)
                {
                    return false;
                }
            }
            if (card.CardId == (int)GameConst.HandCard.Card100093)
            {
                // Config var[0] caps the cost of every card in the hand list, this one included.
                // With var[0] = 3, any card costing 4 blocks it.
                var num = (int)CardConfig.GetItem((int)GameConst.HandCard.Card100093).var[0];
                foreach (var viewHand in _viewPlayer.parent.battleCards)
                {
                    if (viewHand.cost > num)
                    {
                        return false;
                    }
                }
            }
            else if (card.CardId == (int) GameConst.HandCard.Card100139)
            {
                if (!HasToken(_viewPlayer.playerInfo, (int)GameConst.Token.Token1030))
                {
                    return false;
                }
            }
            else if (card.CardId == (int) GameConst.HandCard.Card100141)
            {
                if (!HasToken(_viewPlayer.enemyInfo, (int)GameConst.Token.Token1030))
                {
                    return false;
                }
            }
            else if (card.CardId == (int) GameConst.HandCard.Card100207)
            {
                // Card100207 is playable only on an empty table.
                if (_viewPlayer.battleInfo.BattleCards.Count > 0)
                {
                    return false;
                }
            }
            else if (card.CardId == (int) GameConst.HandCard.Card100208)
            {
                if (!HasToken(_viewPlayer.playerInfo, (int) GameConst.Token.Token1012))
                {
                    return false;
                }
            }
            else if (card.CardId == (int) GameConst.HandCard.Card100209)
            {
                if (!HasToken(_viewPlayer.playerInfo, (int) GameConst.Token.Token1012) || !HasToken(_viewPlayer.playerInfo, (int) GameConst.Token.Token1062))
                {
                    return false;
                }
            }
            else
            {
                // Card100220 is playable only once per table; a copy already on the table blocks
                // it.
                if (card.CardId == (int) GameConst.HandCard.Card100220 && HasBattleCard(_viewPlayer.battleInfo, (int) GameConst.HandCard.Card100220))
                {
                    return false;
                }
                // Card100364 and Card100365 both need an empty table.
                if (card.CardId == (int) GameConst.HandCard.Card100364 && _viewPlayer.battleInfo.BattleCards.Count > 0)
                {
                    return false;
                }
                if (card.CardId == (int) GameConst.HandCard.Card100365 && _viewPlayer.battleInfo.BattleCards.Count > 0)
                {
                    return false;
                }
                if (card.CardId == (int) GameConst.HandCard.Card100421)
                {
                    // var[0] is an HP ceiling for the player: with var[0] = 10, 12 HP blocks the
                    // card and 10 HP allows it.
                    var hp = CardConfig.GetItem((int) GameConst.HandCard.Card100421).var[0];
                    if (_viewPlayer.playerInfo.Hp > hp)
                    {
                        return false;
                    }
                }
                else if (card.CardId == (int) GameConst.HandCard.Card100450)
                {
                    // All three properties must each appear somewhere among the player's hand
                    // cards.
                    if (!HasHandCardProp(_viewPlayer.playerInfo, GameConst.CardProp.Prop103) ||
                        !HasHandCardProp(_viewPlayer.playerInfo, GameConst.CardProp.Prop102) ||
                        !HasHandCardProp(_viewPlayer.playerInfo, GameConst.CardProp.Prop104))
                    {
                        return false;
                    }
                }
                else
                {
                    // Card100481 also needs an empty table.
                    if (card.CardId == (int) GameConst.HandCard.Card100481 && _viewPlayer.battleInfo.BattleCards.Count > 0)
                    {
                        return false;
                    }
                    if (card.CardId == (int) GameConst.HandCard.Card100494)
                    {
                        var count = _viewPlayer.battleInfo.BattleCards.Count;
                        // Card100494 cannot follow itself: it is blocked when the last card on the
                        // table is another Card100494.
                        if (count > 0 && _viewPlayer.battleInfo.BattleCards[count - 1].CardId == (int) GameConst.HandCard.Card100494)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Card100500 is limited to one copy on the table.
                        if (card.CardId == (int) GameConst.HandCard.Card100500 && HasBattleCard(_viewPlayer.battleInfo, (int) GameConst.HandCard.Card100500))
                        {
                            return false;
                        }
                        if (card.CardId == (int) GameConst.HandCard.Card100540)
                        {
                            // Compares the Token1037 stack value, not a token count: with var[0] =
                            // 3 and a stack of 2, the card is blocked.
                            var num = (int) CardConfig.GetItem((int) GameConst.HandCard.Card100540).var[0];
                            if (GetTokenCount(_viewPlayer.playerInfo, (int) GameConst.Token.Token1037) < num)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Card100551 needs an empty table.
                            if (card.CardId == (int) GameConst.HandCard.Card100551 && _viewPlayer.battleInfo.BattleCards.Count > 0)
                            {
                                return false;
                            }
                            if (card.CardId == (int) GameConst.HandCard.Card100553)
                            {
                                // Both properties must appear among the player's hand cards.
                                if (!HasHandCardProp(_viewPlayer.playerInfo, GameConst.CardProp.Prop108) ||
                                    !HasHandCardProp(_viewPlayer.playerInfo, GameConst.CardProp.Prop107))
                                {
                                    return false;
                                }
                            }
                            else if (card.CardId == (int) GameConst.HandCard.Card100585)
                            {
                                var num = (int) CardConfig.GetItem((int) GameConst.HandCard.Card100585).var[0];
                                int magicSquareNum = 0;
                                // Counts Card100183 copies in the enemy's hand; with var[0] = 2,
                                // one copy is not enough.
                                foreach (var handCard in _viewPlayer.enemyInfo.HandCards)
                                {
                                    if (handCard.CardId == (int) GameConst.HandCard.Card100183)
                                    {
                                        magicSquareNum++;
                                    }
                                }
                                if (magicSquareNum < num)
                                {
                                    return false;
                                }
                            }
                            else if (card.CardId == (int) GameConst.HandCard.Card100702)
                            {
                                // Card100702 needs even mana and Card100703 odd mana, so exactly
                                // one of the two is playable at a time.
                                if (_viewPlayer.playerInfo.Mp % 2 != 0)
                                {
                                    return false;
                                }
                            }
                            else if (card.CardId == (int) GameConst.HandCard.Card100703)
                            {
                                if (_viewPlayer.playerInfo.Mp % 2 == 0)
                                {
                                    return false;
                                }
                            }
                            else if (card.CardId == (int) GameConst.HandCard.Card100731)
                            {
                                // Hand sizes must match exactly: 4 cards against 5 blocks it.
                                if (_viewPlayer.playerInfo.HandCards.Count != _viewPlayer.enemyInfo.HandCards.Count)
                                {
                                    return false;
                                }
                            }
                            else if (card.CardId == (int) GameConst.HandCard.Card100822)
                            {
                                var percent = CardConfig.GetItem((int) GameConst.HandCard.Card100822).var[0];
                                // var[0] is a fraction of max HP. With 0.3 and HpMax 50, the enemy
                                // must be at 15 HP or lower.
                                if (_viewPlayer.enemyInfo.Hp > (int) (percent * _viewPlayer.enemyInfo.HpMax))
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                // Card100845 and Card100905 are never playable through this view.
                                if (card.CardId == (int) GameConst.HandCard.Card100845)
                                {
                                    return false;
                                }
                                if (card.CardId == (int) GameConst.HandCard.Card100905)
                                {
                                    return false;
                                }
                                if (card.CardId == (int) GameConst.HandCard.Card100920)
                                {
                                    // Card100920 needs an empty table.
                                    if (_viewPlayer.battleInfo.BattleCards.Count > 0)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    // Card100054 and Card100066 are each limited to one copy on
                                    // the table.
                                    if (card.CardId == (int) GameConst.HandCard.Card100054 && HasBattleCard(_viewPlayer.battleInfo, card.CardId))
                                    {
                                        return false;
                                    }
                                    if (card.CardId == (int) GameConst.HandCard.Card100066 && HasBattleCard(_viewPlayer.battleInfo, card.CardId))
                                    {
                                        return false;
                                    }
                                    if (card.CardId == (int) GameConst.HandCard.Card100971)
                                    {
                                        var has = false;
                                        // Any one melody token is enough; the loop stops at the
                                        // first match.
                                        foreach (var token in _viewPlayer.playerInfo.Tokens)
                                        {
                                            if (BattleUtil.IsMelodyToken(token.TokenId))
                                            {
                                                has = true;
                                                break;
                                            }
                                        }
                                        if (!has)
                                        {
                                            return false;
                                        }
                                    }
                                    else if (card.CardId == (int) GameConst.HandCard.Card100177)
                                    {
                                        // Needs at least one Type3 card among the player's hand
                                        // cards.
                                        if (!HasHandCardType(_viewPlayer.playerInfo, GameConst.CardType.Type3))
                                        {
                                            return false;
                                        }
                                    }
                                    else if (!_viewPlayer.TryChooseCard(card.CardId, card.Guid))
                                    {
                                        // Card ids matched by none of the checks in this innermost
                                        // chain land here, so TryChooseCard on the player view has
                                        // the final say for them.
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // True here lights imgUsable in RefreshCard and lets OnBeginDrag go on.
            return true;
        }
    }

    /// <summary>
    /// Shown and checked cost: base cost, then token changes, equipment changes, card-specific
    /// changes and AddCost, floored at 0.
    /// </summary>
    public int cost
    {
        get
        {
            if (card == null || _viewPlayer == null)
            {
                return 0;
            }
            // The config lookup comes after the null guard because card.CardId needs a card.
            var cardConfig = CardConfig.GetItem(card.CardId);
            // A fixed-cost card uses AddCost as its whole cost and ignores every modifier.
            if (card.IsFixedCost)
            {
                return card.AddCost;
            }
            // Base cost from config, before any modifier.
            var cost = cardConfig.cost;
            if (_viewPlayer == null || _viewPlayer.playerInfo == null)
            {
                return cost;
            }
            // Tokens apply in list order, so a Token1057 or Token1101 after Token1093 still
            // changes a zeroed Type201 cost. Each Token1101 takes 1 off. Base 3 with Token1057
            // (IntParam 2) then Token1101 gives 3 + 2 - 1 = 4.
            foreach (var token in _viewPlayer.playerInfo.Tokens)
            {
                if (token.TokenId == (int) GameConst.Token.Token1057)
                {
                    cost += token.IntParam;
                }
                else if (token.TokenId == (int) GameConst.Token.Token1093 && cardConfig.type == (int) GameConst.CardType.Type201)
                {
                    cost = 0;
                }
                else if (token.TokenId == (int) GameConst.Token.Token1101)
                {
                    cost--;
                }
            }
            // Equipment also applies in list order, and each piece sees the cost left by the
            // modifiers before it.
            foreach (var equip in _viewPlayer.playerInfo.Equips)
            {
                // Card100084 and Card100448 change the cost by var[0] only while the table is
                // empty.
                if (equip.CardId == (int) GameConst.CardItem.Card100084 && _viewPlayer.battleInfo.BattleCards.Count == 0)
                {
                    cost += (int)CardConfig.GetItem(equip.CardId).var[0];
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100224 && card.IsTemp)
                {
                    // Applies to temporary cards only, the same flag that puts the star before the
                    // name in RefreshCard.
                    cost += (int)CardConfig.GetItem(equip.CardId).var[0];
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100329)
                {
                    // Hand properties 3, 0, 3 keep down true, while 3, 4 turn it false and skip
                    // the bonus.
                    var prop = 0;
                    var down = true;
                    // The equipment bonus applies only if every hand card shares one property;
                    // hand cards with property 0 are skipped by this comparison.
                    foreach (var handCard in _viewPlayer.playerInfo.HandCards)
                    {
                        if (prop == 0)
                        {
                            prop = (int) GetHandCardProp(handCard);
                        }
                        else if ((int) GetHandCardProp(handCard) != prop && (int) GetHandCardProp(handCard) != 0)
                        {
                            down = false;
                            break;
                        }
                    }
                    if (down)
                    {
                        cost += (int)CardConfig.GetItem(equip.CardId).var[0];
                    }
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100448 && _viewPlayer.battleInfo.BattleCards.Count == 0)
                {
                    cost += (int)CardConfig.GetItem(equip.CardId).var[0];
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100578 && cost == 0)
                {
                    // Replaces a cost of exactly 0 with var[0]. AddCost and the floor come later,
                    // so a running cost that is already negative is not touched.
                    cost = (int)CardConfig.GetItem(equip.CardId).var[0];
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100641)
                {
                    var count = _viewPlayer.playerInfo.HandCards.Count;
                    // Only the last card in the hand list gets this discount.
                    if (count > 0 && card.Guid == _viewPlayer.playerInfo.HandCards[count - 1].Guid)
                    {
                        cost -= (int)CardConfig.GetItem(equip.CardId).var[0];
                    }
                }
                else if (equip.CardId == (int) GameConst.CardItem.Card100977 &&
                         !BattleUtil.IsCardExclusive(card.CardId, _viewPlayer.playerInfo.HeroId))
                {
                    // The discount goes to cards that BattleUtil does not report as exclusive to
                    // the player's hero.
                    cost -= (int)CardConfig.GetItem(equip.CardId).var[0];
                }
            }
            if (card.CardId == (int) GameConst.CardItem.Card100071)
            {
                // Grows with the other cards in hand. With 5 cards in hand, including this one, it
                // adds 4.
                cost += _viewPlayer.playerInfo.HandCards.Count - 1;
            }
            else if (card.CardId == (int) GameConst.CardItem.Card100725)
            {
                // With 3 cards in the graveyard, cost falls by 3, floored at 0 below.
                cost -= _viewPlayer.playerInfo.GraveyardCards.Count;
            }
            // AddCost comes after every modifier and before the floor: a running cost of 1 with
            // AddCost -3 gives -2, shown as 0.
            cost += card.AddCost;

            // Discounts may push the total below zero; the displayed cost never goes under 0.
            if (cost < 0)
            {
                cost = 0;
            }
            return cost;
        }
    }

    /// <summary>
    /// A card's own Property overrides the configured nature; 0 means it has none.
    /// </summary>
    private GameConst.CardProp GetHandCardProp(BattleHandCard handCard)
    {
        if (handCard.Property != 0)
        {
            return (GameConst.CardProp) handCard.Property;
        }
        // Without an override, the card falls back to its configured nature.
        var cardConfig = CardConfig.GetItem(handCard.CardId);
        if (cardConfig != null)
        {
            return (GameConst.CardProp)cardConfig.nature;
        }
        // A card id with no config yields property 0, which counts as none.
        return (GameConst.CardProp)0;
    }

    /// <summary>
    /// Scans every hand card of the given player, using the same override-then-nature rule as
    /// GetHandCardProp.
    /// </summary>
    private bool HasHandCardProp(BattlePlayer player, GameConst.CardProp prop)
    {
        foreach (var handCard in player.HandCards)
        {
            if (GetHandCardProp(handCard) == prop)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches the configured type only; a per-card Property override plays no part here.
    /// </summary>
    private bool HasHandCardType(BattlePlayer player, GameConst.CardType type)
    {
        foreach (var handCard in player.HandCards)
        {
            if (CardConfig.GetItem(handCard.CardId).type == (int)type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches on card id, not Guid, so any copy on the table counts. The once-per-table rules rely
    /// on this.
    /// </summary>
    private bool HasBattleCard(BattleInfo battleInfo, int cardId)
    {
        foreach (var card in battleInfo.BattleCards)
        {
            if (card.CardId == cardId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the stack value of the first matching token, not the number of tokens with that id.
    /// </summary>
    private int GetTokenCount(BattlePlayer player, int tokenId)
    {
        foreach (var token in player.Tokens)
        {
            if (token.TokenId == tokenId)
            {
                return token.IntParam;
            }
        }
        // A missing token counts as 0, so any positive threshold in a rule blocks the card.
        return 0;
    }
    
    /// <summary>
    /// Presence only; the token's IntParam is ignored.
    /// </summary>
    private bool HasToken(BattlePlayer player, int tokenId)
    {
        foreach (var token in player.Tokens)
        {
            if (token.TokenId == tokenId)
            {
                return true;
            }
        }
        return false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // Leaves _beginDrag false, so OnDrag and OnEndDrag ignore the rest of this gesture.
        if (!_usable || lockState || _viewPlayer.IsGuideLockCard(card.Guid) || _viewPlayer.isInEvent)
        {
            return;
        }
        // Stops running tweens on this transform without completing them, so an earlier hand
        // animation does not keep moving the card under the pointer.
        transform.DOKill(false);
        // Closes whichever info view the preceding press opened, chosen by the same isInHand rule
        // as OnPointerDown.
        if (_viewPlayer.handCardInfo && isInHand)
        {
            _viewPlayer.handCardInfo.Hide();
        }
        else
        {
            PanelManager.inst.ClosePanel<PanelCardInfo>();
        }
        _beginDrag = true;
        // Saved so that a rejected drop can put the card back in its old hand slot.
        _index = transform.GetSiblingIndex();
        // The card type decides the drag space and the drop target that OnEndDrag will test.
        var type = CardConfig.GetItem(card.CardId).type;
        if (type == (int) GameConst.CardType.Type201 ||
            type == (int) GameConst.CardType.Type204 ||
            type == (int) GameConst.CardType.Type205)
        {
            // Table cards move inside the drop area itself, so OnEndDrag can test overlap against
            // it.
            _dragParent = _dragRect;
        }
        else if (type == (int) GameConst.CardType.Type202)
        {
            // The layout group is switched off while dragging so it does not snap the loose card;
            // OnEndDrag turns it back on.
            _viewPlayer.equipParent.GetComponent<VerticalLayoutGroup>().enabled = false;
            _dragParent = _viewPlayer.equipParent;
        }
        else
        {
            // Other card types cannot be dragged; clearing the flag keeps OnDrag and OnEndDrag
            // inactive.
            _beginDrag = false;
            return;
        }
        // worldPositionStays true keeps the card where it is on screen while it changes parent.
        transform.SetParent(_dragParent, true);
        // Both the pointer conversion here and the one in OnDrag use the UI camera, so the two
        // positions share one space.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_dragParent, eventData.position,
            UICamera.inst.GetComponent<Camera>(), out var offset);
        // Keeps the grab point under the pointer instead of jumping the card's pivot to the
        // pointer.
        _offset = offset - (Vector2)transform.localPosition;
        // Resets any scale the hand gave the card, so it is dragged at full size.
        transform.localScale = Vector3.one;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_beginDrag || lockState)
        {
            return;
        }
        // Cleared first, so the drop is handled only once.
        _beginDrag = false;
        var type = CardConfig.GetItem(card.CardId).type;
        if (type == (int) GameConst.CardType.Type201 ||
            type == (int) GameConst.CardType.Type204 ||
            type == (int) GameConst.CardType.Type205)
        {
            // The card counts as played when its rect overlaps the drop area.
            if (_dragRect.OverlapsChild(transform as RectTransform)) //出牌
            {
                // Once off the hand, later taps use the shared PanelCardInfo panel instead of the
                // hand info view.
                isInHand = false;
                // The server-side play is requested by Guid; the view moves to the table right
                // away, without waiting for a reply.
                _viewPlayer.UseCard(card.Guid);
                var pos = transform.position; //由于父节点不同，需要保持世界坐标不变
                var rectTransform = transform as RectTransform;
                // The table list lays cards out from the top-centre anchor, so pivot and anchors
                // change before the reparent.
                rectTransform.pivot = new Vector2(0, 1);
                rectTransform.anchorMin = new Vector2(0.5f, 1);
                rectTransform.anchorMax = new Vector2(0.5f, 1);
                transform.SetParent(_battleCardList, true);
                transform.position = pos;
                // The card is no longer under _parent, so this refresh turns its usable highlight
                // off.
                RefreshCard();
            }
            else //收牌
            {
                // worldPositionStays true plus the saved sibling index return the card to its old
                // slot in hand order.
                transform.SetParent(_parent, true);
                transform.SetSiblingIndex(_index);
            }
        }
        else if (type == (int) GameConst.CardType.Type202)
        {
            if (_viewPlayer.equipParent.OverlapsChild(transform as RectTransform)) //装备
            {
                // The equip request uses the card's Guid, the same value the equipment check in
                // _usable compares.
                _viewPlayer.UseEquip(card.Guid);
                // The last argument false drops world position so the restored layout group places
                // the card.
                transform.SetParent(_viewPlayer.equipParent, false);
                // As on the table, leaving _parent makes _usable false and the highlight goes off.
                RefreshCard();
            }
            else
            {
                transform.SetParent(_parent, true);
                transform.SetSiblingIndex(_index);
            }
            // Restored on both outcomes, so an accepted or rejected equip never leaves the layout
            // switched off.
            _viewPlayer.equipParent.GetComponent<VerticalLayoutGroup>().enabled = true;
        }
        // Resets the scale after either kind of drop.
        transform.localScale = Vector3.one;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_beginDrag || lockState)
        {
            return;
        }
        var pos = Vector2.zero;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_dragParent, eventData.position,
            UICamera.inst.GetComponent<Camera>(), out pos);
        // The saved offset keeps the grab point under the pointer on every frame of the drag.
        transform.localPosition = pos - _offset;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // In a hand that needs enlarging, the first press only enlarges it and does not open info.
        if (_viewPlayer && isInHand)
        {
            // Presses are ignored while the hand is animating its size change.
            if (_viewPlayer.isBigTween)
            {
                return;
            }
            if (_viewPlayer.CheckNeedBigMode())
            {
                _viewPlayer.SetBigMode(true);
                return;
            }
        }
        // No info is shown while the card is face down or mid-flip, unless it is being chosen.
        if (!_isChoose && !_isShowTips)
        {
            return;
        }
        // A nonzero Property is passed along so the info view shows the overridden property rather
        // than the configured one.
        if (card.Property != 0)
        {
            if (_viewPlayer.handCardInfo && isInHand)
            {
                _viewPlayer.handCardInfo.Show(transform as RectTransform, card.CardId, card.Property);
            }
            else
            {
                PanelManager.inst.OpenPanel<PanelCardInfo>(transform as RectTransform, card.CardId, card.Property);
            }
        }
        else
        {
            if (_viewPlayer.handCardInfo && isInHand)
            {
                _viewPlayer.handCardInfo.Show(transform as RectTransform, card.CardId);
            }
            else
            {
                PanelManager.inst.OpenPanel<PanelCardInfo>(transform as RectTransform, card.CardId);
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Sends the choice on every release while choosing, even after a drag.
        if (_isChoose)
        {
            // Sent even when the card is locked, because only the release, not a drag, decides the
            // choice.
            ModelBattle.inst.C2SBattleChooseCard(card.Guid);
        }

        // Outside choosing, no popup was opened on press while tips were off, so there is nothing
        // to close.
        if (!_isChoose && !_isShowTips)
        {
            return;
        }
        // Uses the same isInHand rule as the press, so the view that was opened is the one closed.
        if (_viewPlayer.handCardInfo && isInHand)
        {
            _viewPlayer.handCardInfo.Hide();
        }
        else
        {
            PanelManager.inst.ClosePanel<PanelCardInfo>();
        }
    }

    /// <summary>
    /// Must run before any input arrives; the drag and playability code reads these fields.
    /// </summary>
    public void Init(RectTransform dragRect, Transform parent, Transform battleCardList, ViewBattlePlayerInfo playerInfo, bool isInHand = false)
    {
        // Stores the player view first; _usable and cost return early without it.
        _viewPlayer = playerInfo;
        _dragRect = dragRect;
        _parent = parent;
        _battleCardList = battleCardList;
        this.isInHand = isInHand;
        // Unlocks the card, so a reused view starts draggable even after an earlier SetChoose.
        lockState = false;
    }

    public virtual IEnumerator UseCard()
    {
        // Re-enables tips and drops the usable highlight, then holds the caller's coroutine for
        // 0.4 seconds.
        _isShowTips = true;
        if (imgUsable != null)
        {
            imgUsable.SetActive(false);
        }
        yield return new WaitForSeconds(0.4f);
    }

    /// <summary>
    /// Shows the face at once with no flip, unlike ShowCard, and enables tips right away.
    /// </summary>
    public virtual void ShowCardDirect(BattleHandCard card, bool isObservable = false)
    {
        this.card = card;
        RefreshCard();
        item.gameObject.SetActive(true);
        cardBack.gameObject.SetActive(false);
        _isShowTips = true;
        // Reapplies choosing mode after the refresh, because RefreshCard set imgUsable from
        // _usable rather than from the choose flag.
        if (_isChoose)
        {
            SetChoose(_isChoose);
        }
    }

    /// <summary>
    /// Tips stay off until ShowAnim's face rotation finishes.
    /// </summary>
    public virtual IEnumerator ShowCard(BattleHandCard card)
    {
        this.card = card;
        _isShowTips = false;
        yield return ShowAnim();
    }

    protected virtual IEnumerator ShowAnim()
    {
        // The highlight stays off during the flip, and the RefreshCard after the first half sets
        // it again.
        imgUsable.SetActive(false);
        item.gameObject.SetActive(false);
        cardBack.gameObject.SetActive(true);
        cardBack.localRotation = Quaternion.Euler(0, 0, 0);
        // First half of the flip: the back turns from 0 to -90 degrees, edge-on, over 0.2 seconds,
        // matching the wait below.
        cardBack.DOLocalRotate(new Vector3(0, -90, 0), 0.2f);
        yield return new WaitForSeconds(0.2f);
        RefreshCard();
        item.gameObject.SetActive(true);
        cardBack.gameObject.SetActive(false);
        // Second half: the face starts edge-on at -90 degrees and turns to 0, so the two halves
        // read as one continuous flip.
        item.transform.localRotation = Quaternion.Euler(0, -90, 0);
        // Tips come back only when the face finishes turning, so pressing mid-flip shows nothing.
        item.transform.DOLocalRotate(Vector3.zero, 0.2f).onComplete = () =>
        {
            _isShowTips = true;
        };
    }

    public virtual void RefreshCard(BattleHandCard card)
    {
        this.card = card;
        RefreshCard();
    }

    /// <summary>
    /// Needs card to be set, since it reads card.CardId without a null check.
    /// </summary>
    public virtual void RefreshCard()
    {
        if (imgUsable != null)
        {
            imgUsable.SetActive(_usable);
        }
        var cardConfig = CardConfig.GetItem(card.CardId);
        // A nonzero per-card Property overrides the configured nature, the same rule
        // GetHandCardProp uses.
        var prop = card.Property == 0 ? cardConfig.nature : card.Property;
        // Cost comes from the cost property, so every modifier and the floor at 0 show up on the
        // face.
        item.Init(card.CardId, cost, prop, 1, false);
        if (textMultiple != null)
        {
            if (card.Multiple > 0)
            {
                // Multiple counts extra copies: a Multiple of 2 shows "x3".
                textMultiple.text = "x" + (card.Multiple + 1);
                textMultiple.gameObject.SetActive(true);
            }
            else
            {
                textMultiple.gameObject.SetActive(false);
            }
        }
        // IsTemp also drives the Card100224 cost modifier.
        if (card.IsTemp)
        {
            // Runs after item.Init so the marker sits in front of the fresh name.
            item.textName.text = "*" + item.textName.text;
        }
        // Skipped when the marker or player info is missing, so the marker keeps whatever state it
        // last had.
        if(steal != null && _viewPlayer != null && _viewPlayer.playerInfo != null)
        {
            // Marks a card owned by another player.
            steal.SetActive(card.OwnerIndex != _viewPlayer.playerInfo.Index);
        }
    }

    public virtual void ResetChoose()
    {
        if (imgUsable != null)
        {
            // The highlight goes back to following _usable once choosing ends.
            imgUsable.SetActive(_usable);
        }
        (item.transform as RectTransform).DOAnchorPosY(0, 0.3f).Play();
        // Clears the click handler and turns off the item's own card info, undoing what SetChoose
        // enabled.
        item.onClick = null;
        item.SetEnableCardInfo(false);
        lockState = false;
        _isShowTips = true;
        // With tips on and choosing off, presses show info normally and releases send nothing.
        _isChoose = false;
    }

    /// <summary>
    /// Sets lockState even when choose is false, blocking drags until ResetChoose.
    /// </summary>
    public virtual void SetChoose(bool choose)
    {
        if (imgUsable != null)
        {
            // The highlight marks choosable cards here, not playable ones.
            imgUsable.SetActive(choose);
        }
        // Tips go off, so a press shows info only when choose is true through _isChoose.
        _isShowTips = false;
        lockState = true;
        _isChoose = choose;
        if (choose)
        {
            (item.transform as RectTransform).DOAnchorPosY(24, 0.3f).Play();
            item.SetEnableCardInfo(true);
        }
    }
}
