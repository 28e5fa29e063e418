/*
 * Keeps one side's battle display in step with that side's BattlePlayer data, and turns server
 * battle events into data edits and card animations. Init stores the player, enemy and shared
 * battle data, then builds pooled ViewHandCard views for the hand, equipment, items and item cards
 * in use. Most later members expect Init to have run. Coroutine members usually edit the data
 * lists first, then reparent or tween the matching view found by guid, and wait about as long as
 * the tween so a caller can chain them. Many paths end with RefreshHandCards so hand views redraw
 * after mana, token, turn or hand changes. viewEnemy links this view to the other side's view so
 * cards, equipment and pooled views can cross over.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Framework.UI;
using static GameConst;
using UnityEngine;
using UnityEngine.UI;

public class ViewBattlePlayerInfo : MonoBehaviour
{
    /// <summary>
    /// The side this view shows. Init sets it, and the Update, Add and Remove members edit it in
    /// place so it tracks the server's state.
    /// </summary>
    public BattlePlayer playerInfo { get; private set; }
    /// <summary>
    /// The opposing player's data. The monster tooltip reads its Level, and StealEquip takes
    /// equipment out of its Equips list.
    /// </summary>
    public BattlePlayer enemyInfo { get; private set; }
    /// <summary>
    /// Shared battle data. Its BattleCards list holds the cards now in the battle area; members
    /// here add and remove entries by guid as views move in and out of battleCardList.
    /// </summary>
    public BattleInfo battleInfo
    {
        get;
        private set;
    }

    /// <summary>
    /// Set for the local player's side. OnTipsTrigger uses it to choose the hero or the monster
    /// tooltip, and OnBtnHandCardBottom does nothing when it is false.
    /// </summary>
    public bool isSelf;
    public AnimationPlayer animPlayer;

    //hp
    public Image imgHP;
    public Text textHP;

    //mp
    public Image imgMP;
    public Text textMP;

    public Text textHandCardCount;
    public Text textDrawCardCount;
    public Text textDeckCount;
    public Text textGraveyardCount;

    /// <summary>
    /// Layout parent of the hand card views. SetBigMode moves and scales this transform as a whole,
    /// so every hand card follows.
    /// </summary>
    public CustomHorizontalLayoutGroup listHandCards;
    public Button btnHandCardBottom;
    public RectTransform cardDragRect;
    /// <summary>
    /// Each child is a battle-area card view. GetViewBattleCard, OnRemoveBattleCard and
    /// EnterGraveyard call GetComponent&lt;ViewHandCard&gt; on the children and read .card with no
    /// null check, so every child needs that component.
    /// </summary>
    public CustomHorizontalLayoutGroup battleCardList;

    public Button btnDeck;
    public Button btnGraveyard;

    /// <summary>
    /// MoveCard tweens cards to this anchor, usually fading them, before they are recycled.
    /// </summary>
    public RectTransform graveyardPos;

    /// <summary>
    /// Pool for this side's card views. RecycleCard returns cards owned by this side here and sends
    /// cards owned by the other side to viewEnemy.cardPool.
    /// </summary>
    public BattleCardPool cardPool;

    public EffectPlayer hurtEffect;
    public Transform hurtTextsParent;
    /// <summary>
    /// Cloned under hurtTextsParent only when no active damage text has finished its animation, so
    /// the damage text objects are reused.
    /// </summary>
    public Text textHurtPrefab;

    public Transform hpAddTextsParent;
    public Text textHpAddPrefab;

    public UIList tokenList;
    public RectTransform equipParent;
    public RectTransform itemParent;
    /// <summary>
    /// Holds the views of item cards in use. RefreshItemTarget lays its children out in a centred,
    /// rotated row, and ClearItems fades them out.
    /// </summary>
    public RectTransform itemTarget;

    /// <summary>
    /// The other side's view. StealCard, StealEquip and RecycleCard reach its lists, data and pool
    /// through this link.
    /// </summary>
    public ViewBattlePlayerInfo viewEnemy;

    public ViewSkill viewSkill;
    /// <summary>
    /// Hand-list scale in big mode. It is read when HAND_CARD_LIST_BIG_SCALE is built, so a later
    /// change here does not resize that vector.
    /// </summary>
    public static float BIG_SCALE = 1.8f;

    public PanelBattle parent;

    public TipsTrigger tipsTrigger;
    public ViewRuneTrigger runeTrigger;

    [HideInInspector]
    public bool isInEvent;

    public Transform heroPos;
    public Transform monsterPos;

    /// <summary>
    /// hp显示详细信息
    /// </summary>
    public TipsTrigger hpTrigger;

    /// <summary>
    /// mp显示详细信息
    /// </summary>
    public TipsTrigger mpTrigger;

    /// <summary>
    /// Hand views in the order they were added. IsGuideLockCard compares positions in this list
    /// with the guide index, so the order matters.
    /// </summary>
    private List<ViewHandCard> _handCardList = new List<ViewHandCard>();
    /// <summary>
    /// Init and OnUseEquip add to this list. Equipment lookups walk equipParent's children instead,
    /// so views added by StealEquip or AddEquip are still found.
    /// </summary>
    private List<ViewHandCard> _equipCardList = new List<ViewHandCard>();
    /// <summary>
    /// Views under itemParent. GetViewHandCard and RemoveViewHandCard search this list after the
    /// hand list, so item cards are used through the same paths as hand cards.
    /// </summary>
    private List<ViewHandCard> _itemCardList = new List<ViewHandCard>();
    /// <summary>
    /// Set by LockGuideCard. UseCard invokes it at most once and then clears it.
    /// </summary>
    private System.Action _onUseCardCallback;
    /// <summary>
    /// -1 means no guide lock. Any other value is the one hand position IsGuideLockCard leaves
    /// usable.
    /// </summary>
    private int _guideHandCardIndex = -1;
    /// <summary>
    /// Current hand-list mode. SetBigMode returns early when asked for the mode it is already in.
    /// </summary>
    private bool isBigMode;

    public HandCardInfo handCardInfo;

    /// <summary>
    /// Local position and scale of the hand list in each mode. Small mode keeps scale 1, big mode
    /// uses BIG_SCALE, and tweens between them last 0.2 seconds.
    /// </summary>
    private static Vector3 HAND_CARD_LIST_SMALL_POS = new Vector3(55.24f, -216.48f, 0f);
    private static Vector3 HAND_CARD_LIST_SMALL_SCALE = new Vector3(1f, 1f, 1f);
    private static Vector3 HAND_CARD_LIST_BIG_POS = new Vector3(0f, -170f, 0f);
    private static Vector3 HAND_CARD_LIST_BIG_SCALE = new Vector3(BIG_SCALE, BIG_SCALE, 1f);
    private static float HAND_CARD_LIST_TWEEN_DURATION = 0.2f;
    /// <summary>
    /// True while a SetBigMode tween runs. Each tween's onComplete clears it, and
    /// OnBtnHandCardBottom ignores clicks until then.
    /// </summary>
    public bool isBigTween;

    /// <summary>
    /// Wires the buttons and tooltip triggers. Deck, graveyard and the general tips trigger are
    /// optional; hpTrigger and mpTrigger are used without a null check. The hp and mp lambdas read
    /// playerInfo when they fire, so they show current values such as "35/50" and need Init to have
    /// run first.
    /// </summary>
    private void Awake()
    {
        if (btnDeck != null)
        {
            btnDeck.onClick.AddListener(OnBtnDeckClick);
        }
        if (btnGraveyard != null)
        {
            btnGraveyard.onClick.AddListener(OnBtnGraveyardClick);
        }
        if (tipsTrigger != null)
        {
            tipsTrigger.triggerEvent += OnTipsTrigger;
        }
        hpTrigger.triggerEvent += (bool isTrigger) =>
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsString>(hpTrigger.transform, string.Format("{0}/{1}", this.playerInfo.Hp, this.playerInfo.HpMax));
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsString>();
            }
        };

        mpTrigger.triggerEvent += (bool isTrigger) =>
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsString>(mpTrigger.transform, string.Format("{0}/{1}", this.playerInfo.Mp, this.playerInfo.MpMax));
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsString>();
            }
        };

    }

    /// <summary>
    /// The local side opens a hero tooltip. The other side opens a monster tooltip only when
    /// MonsterId is positive, passing the opponent's Level; otherwise hovering does nothing.
    /// </summary>
    private void OnTipsTrigger(bool isTrigger)
    {
        if (isSelf)
        {
            if (isTrigger)
            {
                PanelManager.inst.OpenPanel<PanelTipsBattleHero>(this.playerInfo);
            }
            else
            {
                PanelManager.inst.ClosePanel<PanelTipsBattleHero>();
            }
        }
        else
        {
            if (this.playerInfo.MonsterId > 0)
            {
                if (isTrigger)
                {
                    PanelManager.inst.OpenPanel<PanelTipsBattleMonster>(this.playerInfo, this.enemyInfo.Level);
                }
                else
                {
                    PanelManager.inst.ClosePanel<PanelTipsBattleMonster>();
                }
            }
        }

    }

    /// <summary>
    /// Groups the deck by CardId with a linear search over the rows built so far, then sorts by
    /// ascending id. Example: deck ids 5, 3, 5 become rows (3, count 1) and (5, count 2).
    /// </summary>
    private void OnBtnDeckClick()
    {
        List<PanelCardList.CardInfo> list = new List<PanelCardList.CardInfo>();


        foreach (var item in playerInfo.DeckCards)
        {
            bool isContain = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (item.CardId == list[i].cardId)
                {
                    isContain = true;
                    list[i].count = list[i].count + 1;
                    break;
                }
            }

            if (!isContain)
            {
                PanelCardList.CardInfo data = new PanelCardList.CardInfo();
                data.cardId = item.CardId;
                data.count = 1;
                list.Add(data);
            }
        }

        list.Sort((PanelCardList.CardInfo a, PanelCardList.CardInfo b) =>
        {
            return a.cardId.CompareTo(b.cardId);
        });

        PanelManager.inst.OpenPanel<PanelCardList>("牌组", list);
    }

    /// <summary>
    /// Unlike the deck view, each graveyard id becomes its own row with count 1, in stored order,
    /// with no grouping or sorting.
    /// </summary>
    private void OnBtnGraveyardClick()
    {
        List<PanelCardList.CardInfo> list = new List<PanelCardList.CardInfo>();

        foreach (var item in playerInfo.GraveyardCards)
        {

            PanelCardList.CardInfo data = new PanelCardList.CardInfo();
            data.cardId = item;
            data.count = 1;
            list.Add(data);

        }

        PanelManager.inst.OpenPanel<PanelCardList>("坟场", list);
    }

    /// <summary>
    /// Stores the one hand position that stays usable in a guided step, and the callback UseCard
    /// will fire. UseCard resets both.
    /// </summary>
    public void LockGuideCard(int index, System.Action callback)
    {
        _guideHandCardIndex = index;
        _onUseCardCallback = callback;
    }

    /// <summary>
    /// Returns true only when a guide lock is set and the guid's view sits at a different position
    /// in _handCardList. Example: lock index 1 and hand [A, B, C]: A and C report locked, B does
    /// not, and a guid not in the hand reports false.
    /// </summary>
    public bool IsGuideLockCard(int guid)
    {
        if (_guideHandCardIndex < 0)
        {
            return false;
        }
        for (int i = 0; i < _handCardList.Count; i++)
        {
            if (_handCardList[i].card.Guid == guid)
            {
                if (i != _guideHandCardIndex)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Binds the data and rebuilds the display. It chooses the avatar animation and position,
    /// recycles old hand views and builds new ones, creates equipment, item and in-use item views,
    /// then refreshes tokens, bars, counters and hand views, and restores any pending card choice.
    /// </summary>
    public void Init(BattlePlayer playerInfo, BattlePlayer enemyInfo, BattleInfo battleInfo)
    {
        this.playerInfo = playerInfo;
        this.enemyInfo = enemyInfo;
        this.battleInfo = battleInfo;
        // HeroId is checked first, so a player with both ids set shows as a hero; with neither set
        // no animation is played.
        if (playerInfo.HeroId != 0)
        {
            ChangeState(playerInfo.HeroState);

            if (heroPos != null)
            {
                animPlayer.transform.position = heroPos.position;
            }

        }
        else if (playerInfo.MonsterId != 0)
        {
            MonsterConfigItem item = MonsterConfig.GetItem(playerInfo.MonsterId);
            if (item != null)
            {
                animPlayer.Play(item.anim);
            }

            if (monsterPos != null)
            {
                animPlayer.transform.position = monsterPos.position;
            }

        }

        textDrawCardCount.text = playerInfo.Deal.ToString();
        //移除所有手牌
        for (int i = 0; i < _handCardList.Count; i++)
        {
            // Old hand views go back to the pool before the list is cleared, so running Init again
            // on the same instance does not leave stale hand cards.
            cardPool.RecycleItem(_handCardList[i], true);
        }
        _handCardList.Clear();

        //创建新的手牌
        foreach (var item in this.playerInfo.HandCards)
        {
            var viewItem = cardPool.GetItem(listHandCards.transform);
            viewItem.Init(cardDragRect, listHandCards.transform, battleCardList.transform, this);
            viewItem.ShowCardDirect(item, false);
            // worldPositionStays is false, so the view keeps local layout values under the hand
            // list instead of keeping its world position.
            viewItem.transform.SetParent(listHandCards.transform, false);
            viewItem.transform.localScale = Vector3.one;
            _handCardList.Add(viewItem);
        }

        // Lays out the hand once, after all views are in place.
        listHandCards.SetLayoutHorizontal(false);

        //创建新的装备
        foreach (var item in playerInfo.Equips)
        {
            var viewItem = cardPool.GetItem(equipParent);
            viewItem.Init(cardDragRect, equipParent.transform, battleCardList.transform, this, false);
            viewItem.ShowCardDirect(item, true);
            _equipCardList.Add(viewItem);
        }

        //创建新的物品
        foreach (var item in playerInfo.Items)
        {
            var viewItem = cardPool.GetItem(itemParent);
            viewItem.Init(cardDragRect, itemParent.transform, battleCardList.transform, this, false);
            viewItem.ShowCardDirect(item, true);
            _itemCardList.Add(viewItem);
        }

        //正在使用的物品
        foreach (var item in playerInfo.ItemCards)
        {
            var viewItem = cardPool.GetItem(itemTarget);
            viewItem.Init(cardDragRect, itemTarget, battleCardList.transform, this, false);
            viewItem.ShowCardDirect(item, true);
        }
        // With isSmooth false the coroutine has no yield, so the row is snapped into place during
        // this StartCoroutine call.
        StartCoroutine(RefreshItemTarget(false));

        // The select-cards panel is opened only for the player at Index 0, and only when choices
        // are pending.
        if (playerInfo.SelectCards != null && playerInfo.SelectCards.Count > 0 && playerInfo.Index == 0)
        {
            PanelManager.inst.OpenPanel<PanelBattleSelectCards>(playerInfo.SelectCards);
        }

        if (viewSkill != null)
        {
            viewSkill.Init(playerInfo.Skills, playerInfo.Runes);
        }

        RefreshTokens();
        RefreshHp();
        RefreshMp();
        RefreshHandCardCount();
        RefreshDeckCardCount();
        RefreshGraveyardCount();

        RefreshHandCards();

        // A positive guid means a card choice was in progress, so the choice highlighting and
        // locks are restored.
        if (playerInfo.ChooseCardGuid > 0)
        {
            ChooseCard(playerInfo.ChooseCardGuid);
        }
    }

    /// <summary>
    /// Moves equipment with this guid from the opponent's Equips to this player's, and reparents
    /// the opponent's view under equipParent while keeping its world position. The 0.3 second wait
    /// runs whether or not the guid was found.
    /// </summary>
    public IEnumerator StealEquip(int guid)
    {
        BattleHandCard targetEquip = null;
        for (int i = 0; i < enemyInfo.Equips.Count; i++)
        {
            if (enemyInfo.Equips[i].Guid == guid)
            {
                targetEquip = enemyInfo.Equips[i];
                enemyInfo.Equips.RemoveAt(i);
                break;
            }
        }

        if (targetEquip != null)
        {
            playerInfo.Equips.Add(targetEquip);

            ViewHandCard viewCard = viewEnemy.GetViewEquip(guid);
            if (viewCard != null)
            {
                viewCard.transform.SetParent(equipParent, true);
                viewCard.transform.localScale = Vector3.one;
            }

        }

        yield return new WaitForSeconds(0.3f);
    }

    public void TriggerRune(int runeId)
    {
        runeTrigger.Play(runeId);
    }

    /// <summary>
    /// Replaces the skill list contents rather than the list object, then rebuilds the skill view
    /// with the current runes.
    /// </summary>
    public void ChangeSkill(Google.Protobuf.Collections.RepeatedField<BattleSkill> skills)
    {
        playerInfo.Skills.Clear();
        playerInfo.Skills.AddRange(skills);

        if (viewSkill != null)
        {
            viewSkill.Init(playerInfo.Skills, playerInfo.Runes);
        }
    }

    /// <summary>
    /// Stores the hero state, then picks the avatar animation. For two HeroIds a nonzero state
    /// plays the animation named by a ValueConfig entry's text; state 0 and all other heroes play
    /// the hero's configured anim.
    /// </summary>
    public void ChangeState(int state)
    {
        playerInfo.HeroState = state;

        if (playerInfo.HeroId == 106)   //叶靖兰
        {
            if (state == 0)
            {
                HeroConfigItem item = HeroConfig.GetItem(playerInfo.HeroId);
                if (item != null)
                {
                    animPlayer.Play(item.anim);
                }
            }
            else
            {
                ValueConfigItem value = ValueConfig.GetItem(10031);
                animPlayer.Play(value.text);
            }
        }
        else if (playerInfo.HeroId == 112)
        {
            if (state == 0)
            {
                HeroConfigItem item = HeroConfig.GetItem(playerInfo.HeroId);
                if (item != null)
                {
                    animPlayer.Play(item.anim);
                }
            }
            else
            {
                ValueConfigItem value = ValueConfig.GetItem(10032);
                animPlayer.Play(value.text);
            }
        }
        else
        {
            HeroConfigItem item = HeroConfig.GetItem(playerInfo.HeroId);
            if (item != null)
            {
                animPlayer.Play(item.anim);
            }
        }



    }

    /// <summary>
    /// Only one skill id applies a choice rule, which considers every hand card; any other id
    /// returns true and marks nothing.
    /// </summary>
    public bool TryChooseSkillCard(int skillId)
    {
        if (skillId == 1040)  //物品栏使用卡诺的技能
        {
            return ChooseCardRule.ChooseAll(_handCardList);
        }

        return true;
    }

    /// <summary>
    /// Maps a card id to a ChooseCardRule filter over the hand, passing guid through to the rule.
    /// Example: 100520 selects Type3 cards. Ids not listed return true with no choice applied.
    /// </summary>
    public bool TryChooseCard(int cardId, int guid = -1)
    {
        if (cardId == 100054 || cardId == 100055 || cardId == 100056 || cardId == 100065 || cardId == 100068 || cardId == 100069 || cardId == 100109 || cardId == 100181 || cardId == 100176)   //技能牌：金蝉脱壳、厄奇涅的回忆、静心和动心、冥冥注定、自我惩罚、时间不多了、玛丽的回复、炼金技术、礼貌绅士
        {
            return ChooseCardRule.ChooseByType(_handCardList, CardType.Type1, guid);
        }
        else if (cardId == 100180)  //技能牌：集中意识
        {
            return ChooseCardRule.ChooseExceptId(_handCardList, cardId, guid);
        }
        else if (cardId == 100236)  //技能牌：魔力反扑
        {
            // The mp argument for this rule comes from the card's first config var, cast to int.
            CardConfigItem item = CardConfig.GetItem(cardId);
            return ChooseCardRule.ChooseMp(_handCardList, (int)item.var[0], guid);
        }
        else if (cardId == 100238)  //技能牌：欲血铭文
        {
            return ChooseCardRule.ChooseContainsId(_handCardList, ValueConfig.GetItem(10008).value3, CardType.Type1, guid);
        }
        else if (cardId == 100305 || cardId == 100306 || cardId == 100307 || cardId == 100758 || cardId == 100761)   //技能牌：生命抽取、灵魂掠夺、飞溅之刃、克里斯的诡计、自我防卫
        {
            return ChooseCardRule.ChooseByRace(_handCardList, CardRace.Race301, guid);
        }
        else if (cardId == 100509)  //技能牌：奥术法师
        {
            return ChooseCardRule.ChooseContainsId(_handCardList, ValueConfig.GetItem(10016).value3, CardType.Type1, guid);
        }
        else if (cardId == 100520)  //技能牌：熟悉的机巧
        {
            return ChooseCardRule.ChooseByType(_handCardList, CardType.Type3, guid);
        }
        else if (cardId == 100583 || cardId == 100197 || cardId == 100196 || cardId == 100959 || cardId == 100960 || cardId == 100975)   //技能牌：贪婪的溪露菲亚、萨克拉斯的开导、玛丽的援助、附魔武器、精髓附魔、进军之誓
        {
            return ChooseCardRule.ChooseAll(_handCardList, guid);
        }
        else if (cardId == 100957)  //生物制品
        {
            return ChooseCardRule.ChooseTempByType(_handCardList, CardType.Type1, guid);
        }
        return true;
    }

    /// <summary>
    /// 0 clears any choice and unlocks the turn button and skill view. Otherwise the card is looked
    /// up in the battle area, not the hand, its rule is applied, and both stay locked until a later
    /// call with 0. If no view is found it logs an error and leaves the locks as they were.
    /// </summary>
    public void ChooseCard(int chooseCardGuid)
    {
        if (chooseCardGuid == 0)
        {
            ChooseCardRule.ResetChoose(_handCardList);
            parent.SetTurnBtnLock(false);
            viewSkill.SetLock(false);
            return;
        }

        ViewHandCard card = GetViewBattleCard(chooseCardGuid);

        if (card == null)
        {
            Debug.LogErrorFormat("can't find card guid {0}", chooseCardGuid);
            return;
        }

        int cardId = card.card.CardId;

        TryChooseCard(cardId);



        parent.SetTurnBtnLock(true);
        viewSkill.SetLock(true);
    }

    /// <summary>
    /// Same lock and unlock pattern as ChooseCard, but keyed by skill id, and no view lookup is
    /// needed.
    /// </summary>
    public void ChooseSkillCard(int skillId)
    {
        if (skillId == 0)
        {
            ChooseCardRule.ResetChoose(_handCardList);
            parent.SetTurnBtnLock(false);
            viewSkill.SetLock(false);
            return;
        }

        TryChooseSkillCard(skillId);
        parent.SetTurnBtnLock(true);
        viewSkill.SetLock(true);
    }

    /// <summary>
    /// Updates the IntParam of the first token with this id, or appends a new token. The rising
    /// sound plays in both cases, then token icons and hand views redraw with the new values.
    /// </summary>
    public void AddToken(int tokenId, int intParam)
    {
        AudioManager.inst.Play("tokenUp");

        BattleToken item = null;
        foreach (var token in playerInfo.Tokens)
        {
            if (token.TokenId == tokenId)
            {
                item = token;
                item.IntParam = intParam;
                break;
            }
        }

        if (item == null)
        {
            item = new BattleToken();
            item.TokenId = tokenId;
            playerInfo.Tokens.Add(item);
        }

        item.IntParam = intParam;
        RefreshTokens();

        RefreshHandCards();
    }

    /// <summary>
    /// The sound compares the new IntParam with the old one: lower plays tokenDown, equal or higher
    /// plays tokenUp. An unknown id changes nothing and plays no sound, but both refreshes still
    /// run.
    /// </summary>
    public void UpdateToken(int tokenId, int intParam)
    {
        for (int i = 0; i < playerInfo.Tokens.Count; i++)
        {
            if (playerInfo.Tokens[i].TokenId == tokenId)
            {
                if (intParam < playerInfo.Tokens[i].IntParam)
                {
                    AudioManager.inst.Play("tokenDown");
                }
                else
                {
                    AudioManager.inst.Play("tokenUp");
                }

                playerInfo.Tokens[i].IntParam = intParam;
                break;
            }
        }

        RefreshTokens();
        RefreshHandCards();
    }

    /// <summary>
    /// 清空手牌
    /// </summary>
    public void ClearHandCards()
    {
        playerInfo.HandCards.Clear();
        RefreshHandCards();
    }

    ///<summary>
    ///更新坟场列表
    ///</summary>
    public void UpdateGraveyard(Google.Protobuf.Collections.RepeatedField<int> graveyards)
    {
        playerInfo.GraveyardCards.Clear();
        playerInfo.GraveyardCards.AddRange(graveyards);
        RefreshGraveyardCount();
    }

    /// <summary>
    /// 战场上的卡牌返回装备栏
    /// </summary>
    public IEnumerator BattleCardBackToEquip(Google.Protobuf.Collections.RepeatedField<int> guids)
    {
        foreach (var item in guids)
        {
            //数据数据列表中移除
            BattleHandCard card = RemoveBattleCard(item);

            playerInfo.Equips.Add(card);

            //获取当前视图中的卡牌
            ViewHandCard viewItem = GetViewBattleCard(item);

            yield return MoveCard(viewItem, equipParent, false);
        }
    }

    /// <summary>
    /// Removes only the first token with this id; an absent id still triggers both refreshes.
    /// </summary>
    public void RemoveToken(int tokenId)
    {
        for (int i = 0; i < playerInfo.Tokens.Count; i++)
        {
            if (playerInfo.Tokens[i].TokenId == tokenId)
            {
                playerInfo.Tokens.RemoveAt(i);
                break;
            }
        }
        RefreshTokens();
        RefreshHandCards();
    }

    /// <summary>
    /// 战斗区卡牌
    /// </summary>
    private ViewHandCard GetViewBattleCard(int guid)
    {
        Transform tsfm = battleCardList.transform;
        int count = tsfm.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = tsfm.GetChild(i);
            var viewCard = child.GetComponent<ViewHandCard>();
            if (viewCard.card.Guid == guid)
            {
                return viewCard;
            }
        }

        return null;
    }

    /// <summary>
    /// Redraws hand views only; equipment and item views are not touched.
    /// </summary>
    private void RefreshHandCards()
    {
        foreach (var item in _handCardList)
        {
            item.RefreshCard();
        }
    }

    /// <summary>
    /// UIList is given the token count and a binder that fills the item at each index from
    /// playerInfo.Tokens.
    /// </summary>
    public void RefreshTokens()
    {
        tokenList.Refresh(playerInfo.Tokens.Count, (int index, GameObject item) =>
        {
            var param = playerInfo.Tokens[index];
            item.GetComponent<ViewBattleToken>().Init(param.TokenId, param.IntParam);
        });
    }

    /// <summary>
    /// Compares the new value with the stored Hp before overwriting it. A rise shows "+N"; a drop
    /// shows the loss, or "致命" when the result is 0 or below. Example: Hp 100 to 40 shows "60" in
    /// yellow and scales to 1.8 over 0.3 seconds because the loss is 50 or more; 100 to 80 shows a
    /// white "20". An equal value shows no text.
    /// </summary>
    public void UpdateHp(int currentHp)
    {
        if (currentHp > playerInfo.Hp)
        {
            Animator hpAnim = null;
            // The default GetComponentsInChildren call skips inactive objects, so only active
            // texts whose animation has reached normalizedTime 1 are reused.
            var texts = hpAddTextsParent.GetComponentsInChildren<Animator>();
            foreach (var item in texts)
            {
                AnimatorStateInfo state = item.GetCurrentAnimatorStateInfo(0);
                if (state.normalizedTime >= 1f)
                {
                    hpAnim = item;
                    break;
                }
            }
            if (hpAnim == null)
            {
                var instance = Instantiate<Text>(textHpAddPrefab, hpAddTextsParent, false);
                hpAnim = instance.GetComponent<Animator>();
            }

            hpAnim.GetComponent<Text>().text = "+" + (currentHp - playerInfo.Hp).ToString();
            hpAnim.gameObject.SetActive(true);
            hpAnim.Play("AddHp", 0, 0f);
        }
        else if (currentHp < playerInfo.Hp)
        {
            //hurt anim
            Animator hurtAnim = null;
            var texts = hurtTextsParent.GetComponentsInChildren<Animator>();
            foreach (var item in texts)
            {
                AnimatorStateInfo state = item.GetCurrentAnimatorStateInfo(0);
                if (state.normalizedTime >= 1f)
                {
                    hurtAnim = item;
                    break;
                }
            }
            if (hurtAnim == null)
            {
                var instance = Instantiate<Text>(textHurtPrefab, hurtTextsParent, false);
                hurtAnim = instance.GetComponent<Animator>();
            }

            {
                Text text = hurtAnim.GetComponent<Text>();
                bool isBig = false;
                if (currentHp <= 0)
                {
                    text.text = "致命";
                    isBig = true;
                }
                else
                {
                    text.text = (playerInfo.Hp - currentHp).ToString();

                    if (playerInfo.Hp - currentHp >= 50)
                    {
                        isBig = true;
                    }
                }

                var trsf = text.transform as RectTransform;
                // Pauses any earlier scale tween on a reused text before its scale is reset to 1.
                trsf.DOPause();
                if (isBig)
                {
                    text.color = Color.yellow;
                    trsf.localScale = new Vector3(1f, 1f, 1f);
                    trsf.DOScale(new Vector3(1.8f, 1.8f, 1f), 0.3f);
                }
                else
                {
                    text.color = Color.white;
                    trsf.localScale = new Vector3(1f, 1f, 1f);
                }

                hurtAnim.gameObject.SetActive(true);
                hurtAnim.Play("Hurts", 0, 0f);
            }
        }
        playerInfo.Hp = currentHp;
        RefreshHp();
    }

    /// <summary>
    /// Hand views are redrawn after the mana change so they reflect the new Mp.
    /// </summary>
    public void UpdateMp(int currentMp)
    {
        playerInfo.Mp = currentMp;
        RefreshMp();
        RefreshHandCards();
    }

    public void UpdateMaxHp(int currentHpMax)
    {
        playerInfo.HpMax = currentHpMax;
        RefreshHp();
    }

    public void UpdateMaxMp(int currentMpMax)
    {
        playerInfo.MpMax = currentMpMax;
        RefreshMp();
    }

    /// <summary>
    /// A null graveyard list counts as 0.
    /// </summary>
    public void RefreshGraveyardCount()
    {
        int count = playerInfo.GraveyardCards == null ? 0 : playerInfo.GraveyardCards.Count;
        textGraveyardCount.text = count.ToString();
        Debug.Log("graveyard count " + count);
    }


    /// <summary>
    /// Example: Hp 30 of HpMax 120 gives a fill of 0.25; Image clamps fillAmount to the 0 to 1
    /// range.
    /// </summary>
    public void RefreshHp()
    {
        imgHP.fillAmount = (float)playerInfo.Hp / (float)playerInfo.HpMax;
        textHP.text = playerInfo.Hp.ToString();
    }

    public void RefreshMp()
    {
        imgMP.fillAmount = (float)playerInfo.Mp / (float)playerInfo.MpMax;
        textMP.text = playerInfo.Mp.ToString();
    }

    #region Card

    /// <summary>
    /// Shows the hand size in green over a limit read from ValueConfig. A null hand counts as 0,
    /// and the method does nothing when the text field is unassigned.
    /// </summary>
    public void RefreshHandCardCount()
    {
        if (textHandCardCount != null)
        {
            int cnt = playerInfo.HandCards == null ? 0 : playerInfo.HandCards.Count;

            textHandCardCount.text = string.Format("<color=#00ff00>{0}</color>/{1}", cnt, ValueConfig.GetItem(10002).value);
        }
    }

    public void RefreshDeckCardCount()
    {
        textDeckCount.text = playerInfo.DeckCards.Count.ToString();
    }

    /// <summary>
    /// Removes the data entry, then tweens the first matching battle view to graveyardPos with a
    /// fade and recycles it. If no view matches, only the data changes.
    /// </summary>
    public IEnumerator OnRemoveBattleCard(int guid)
    {

        for (int i = 0; i < battleInfo.BattleCards.Count; i++)
        {
            if (battleInfo.BattleCards[i].Guid == guid)
            {
                battleInfo.BattleCards.RemoveAt(i);
                break;
            }
        }

        int count = battleCardList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = battleCardList.transform.GetChild(i);
            ViewHandCard item = child.GetComponent<ViewHandCard>();
            if (item.card.Guid == guid)
            {
                yield return MoveCard(item, graveyardPos);
                RecycleCard(item);
                break;
            }
        }

        RefreshHandCards();
    }

    /// <summary>
    /// For each guid, drops the equipment from Equips, adds the view's card to BattleCards, and
    /// reparents the view into the battle area at its world position, waiting 0.3 seconds per card.
    /// </summary>
    public IEnumerator OnRemoveEquip(Google.Protobuf.Collections.RepeatedField<int> guids)
    {
        foreach (var item in guids)
        {
            RemoveEquip(item);

            ViewHandCard viewItem = GetViewEquip(item);
            battleInfo.BattleCards.Add(viewItem.card);
            viewItem.transform.SetParent(battleCardList.transform, true);
            viewItem.transform.localScale = Vector3.one;

            yield return new WaitForSeconds(0.3f);
        }
    }

    private void RemoveEquip(int guid)
    {
        for (int i = 0; i < playerInfo.Equips.Count; i++)
        {
            if (playerInfo.Equips[i].Guid == guid)
            {
                playerInfo.Equips.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// 装备
    /// </summary>
    public ViewHandCard GetViewEquip(int guid)
    {
        Transform tsfm = equipParent;
        int count = tsfm.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = tsfm.GetChild(i);
            var viewCard = child.GetComponent<ViewHandCard>();
            if (viewCard.card.Guid == guid)
            {
                return viewCard;
            }
        }
        return null;
    }

    /// <summary>
    /// Redraws the hand view first, then replaces the data entry at the same index so the list
    /// order stays the same.
    /// </summary>
    public void UpdateHandCard(BattleHandCard card)
    {
        var viewCard = GetViewHandCard(card.Guid);
        viewCard.ShowCardDirect(card, false);

        for (int i = 0; i < playerInfo.HandCards.Count; i++)
        {
            if (playerInfo.HandCards[i].Guid == card.Guid)
            {
                playerInfo.HandCards[i] = card;
                break;
            }
        }
    }

    /// <summary>
    /// 战斗区卡牌进入手牌
    /// </summary>
    public IEnumerator BattleCardEnterHand(int guid)
    {
        int count = battleCardList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = battleCardList.transform.GetChild(i);
            var viewCard = child.GetComponent<ViewHandCard>();
            if (viewCard.card.Guid == guid)
            {
                viewCard.transform.SetParent(listHandCards.transform, true);
                viewCard.transform.localScale = Vector3.one;
                viewCard.transform.DOKill();
                _handCardList.Add(viewCard);
                playerInfo.HandCards.Add(viewCard.card);
                viewCard.Init(cardDragRect, listHandCards.transform, battleCardList.transform, this);
                RefreshHandCardCount();
                RefreshHandCards();
                yield return new WaitForSeconds(0.4f);
                break;
            }
        }
    }

    /// <summary>
    /// 装备栏卡牌更新
    /// </summary>
    public void UpdateEquip(BattleHandCard card)
    {
        Transform tsfm = equipParent;
        int count = tsfm.childCount;
        for (int i = 0; i < count; i++)
        {
            Transform child = tsfm.GetChild(i);
            var viewCard = child.GetComponent<ViewHandCard>();
            if (viewCard.card.Guid == card.Guid)
            {
                viewCard.ShowCardDirect(card, false);
                break;
            }
        }

        for (int i = 0; i < playerInfo.Equips.Count; i++)
        {
            if (playerInfo.Equips[i].Guid == card.Guid)
            {
                playerInfo.Equips[i] = card;
                break;
            }
        }
    }

    /// <summary>
    /// Replaces the deck contents and updates the deck counter.
    /// </summary>
    public void RefreshDeck(Google.Protobuf.Collections.RepeatedField<BattleHandCard> deckCards)
    {
        playerInfo.DeckCards.Clear();
        playerInfo.DeckCards.AddRange(deckCards);
        RefreshDeckCardCount();
    }

    /// <summary>
    /// Removes the dealt card from the deck data by guid, then adds it to the hand. A card not in
    /// the deck is still added.
    /// </summary>
    public IEnumerator DealCard(BattleHandCard card)
    {
        for (int i = 0; i < playerInfo.DeckCards.Count; i++)
        {
            if (playerInfo.DeckCards[i].Guid == card.Guid)
            {
                playerInfo.DeckCards.RemoveAt(i);
                break;
            }
        }
        RefreshDeckCardCount();
        yield return AddHandCard(card);
    }

    /// <summary>
    /// Data is added first, so the counter already includes the new card. The pooled view starts at
    /// anchored x -220, keeps that local offset when parented without world position, and the
    /// layout then animates it into place while ShowCard plays.
    /// </summary>
    public IEnumerator AddHandCard(BattleHandCard card)
    {
        playerInfo.HandCards.Add(card);
        RefreshHandCardCount();

        var item = cardPool.GetItem();
        var itemTsfm = item.transform as RectTransform;
        itemTsfm.anchoredPosition = new Vector2(-220, 0f);
        item.Init(cardDragRect, listHandCards.transform, battleCardList.transform, this);

        item.transform.SetParent(listHandCards.transform, false);
        item.transform.localScale = Vector3.one;
        listHandCards.SetLayoutHorizontal(true);
        _handCardList.Add(item);
        yield return item.ShowCard(card);

        RefreshHandCards();
    }

    /// <summary>
    /// Pairs cardGuids[i] with deckCards[i] by index, so deckCards needs at least as many entries
    /// as cardGuids. Each hand view is recycled at once with no tween, and hand views are refreshed
    /// after a single frame.
    /// </summary>
    public virtual IEnumerator HandCardEnterDeck(Google.Protobuf.Collections.RepeatedField<int> cardGuids, Google.Protobuf.Collections.RepeatedField<BattleHandCard> deckCards)
    {
        for (int i = 0; i < cardGuids.Count; i++)
        {
            var guid = cardGuids[i];

            var handCard = GetHandCard(guid);

            var itemData = deckCards[i];
            RemoveHandCard(guid);
            playerInfo.DeckCards.Add(itemData);

            var item = GetViewHandCard(guid);
            RemoveViewHandCard(guid, true);

            RefreshHandCardCount();
            RefreshDeckCardCount();

        }

        yield return null;

        RefreshHandCards();
    }

    /// <summary>
    /// Each card's data moves from the hand to BattleCards, and its view is reparented into the
    /// battle area at its world position. The UseCard animations run one after another, not in
    /// parallel.
    /// </summary>
    public virtual IEnumerator RemoveHandCards(Google.Protobuf.Collections.RepeatedField<int> cardGuids)
    {
        foreach (var guid in cardGuids)
        {
            BattleHandCard model = GetHandCard(guid);
            battleInfo.BattleCards.Add(model);

            RemoveHandCard(guid);

            ViewHandCard view = GetViewHandCard(guid);

            view.transform.DOKill();
            view.transform.SetParent(battleCardList.transform, true);
            view.transform.localScale = Vector3.one;
            RemoveViewHandCard(guid);

            yield return view.UseCard();

            RefreshHandCardCount();

        }

        RefreshHandCards();
    }

    /// <summary>
    /// Plays a sound for damage types 101 to 106; other types are silent. Physical damage picks an
    /// effect by amount: under 30, 30 to 99, or 100 and up, so 45 plays the second. Other types
    /// play every anim listed in DmgTypeConfig. Hp itself is not changed here; UpdateHp does that.
    /// </summary>
    public IEnumerator BeHurt(int damage, int dmgType)
    {
        //播放音效
        switch (dmgType)
        {
            case 101:
                AudioManager.inst.Play("attack");
                break;
            case 102:
                AudioManager.inst.Play("attack_fire");
                break;
            case 103:
                AudioManager.inst.Play("attack_frost");
                break;
            case 104:
                AudioManager.inst.Play("attack_poison");
                break;
            case 105:
                AudioManager.inst.Play("attack_lightning");
                break;
            case 106:
                AudioManager.inst.Play("attack_chaos");
                break;
        }

        if (dmgType == 101) //物理伤害
        {
            if (damage < 30)
            {
                hurtEffect.Play("Anim/putong1.prefab");
            }
            else if (damage >= 30 && damage < 100)
            {
                hurtEffect.Play("Anim/putong2.prefab");
            }
            else
            {
                hurtEffect.Play("Anim/putong3.prefab");
            }
        }
        else
        {
            DmgTypeConfigItem item = DmgTypeConfig.GetItem(dmgType);
            if (item != null)
            {
                foreach (var name in item.anim)
                {
                    hurtEffect.Play(name);
                }
            }
        }


        (animPlayer.transform as RectTransform).DOShakeAnchorPos(0.3f, new Vector2(10f, 0f));
        // The wait matches the 0.3 second shake started just before it.
        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// The new equipment view is found later through equipParent's children, since it is not added
    /// to _equipCardList.
    /// </summary>
    public IEnumerator AddEquip(BattleHandCard equip)
    {
        playerInfo.Equips.Add(equip);

        var item = cardPool.GetItem(equipParent);
        item.Init(cardDragRect, equipParent, battleCardList.transform, this, false);
        item.ShowCardDirect(equip, true);


        yield return null;

        RefreshHandCards();
    }

    /// <summary>
    /// The guid may name a hand card or an item card. The card is moved into BattleCards and out of
    /// the hand data and view lists, and the hand lock set by UseCard is lifted. The view then goes
    /// to the in-use item row or into the battle area.
    /// </summary>
    public IEnumerator OnUseCard(int guid, int cost)
    {

        BattleHandCard card = GetHandCard(guid);
        if (card == null)
        {
            yield break;
        }

        battleInfo.BattleCards.Add(card);

        RemoveHandCard(guid);


        ViewHandCard item = GetViewHandCard(guid);

        RemoveViewHandCard(guid);
        RefreshHandCards();

        RefreshHandCardCount();

        SetHandCardsLockState(false);

        // Type204 cards go to itemTarget and ItemCards, and the row is re-laid out with tweens.
        if (CardConfig.GetItem(card.CardId).type == (int)CardType.Type204)
        {
            item.isInHand = false;
            playerInfo.ItemCards.Add(item.card);
            item.transform.SetParent(itemTarget, true);
            item.transform.localScale = Vector3.one;

            yield return RefreshItemTarget(true);
        }
        else
        {
            // A view that is already under battleCardList is left where it is, and its UseCard
            // animation is not played.
            if (!item.transform.IsChildOf(battleCardList.transform))
            {
                item.isInHand = false;
                item.transform.DOKill();
                item.transform.SetParent(battleCardList.transform, true);
                item.transform.localScale = Vector3.one;
                battleCardList.SetLayoutHorizontal(true);
                yield return item.GetComponent<ViewHandCard>().UseCard();
            }
        }

    }

    /// <summary>
    /// Item cards go to both the data list and _itemCardList so the hand-card lookups can use them.
    /// </summary>
    public void AddItem(BattleHandCard card)
    {
        playerInfo.Items.Add(card);

        var item = cardPool.GetItem(itemParent);
        item.Init(cardDragRect, itemParent, battleCardList.transform, this, false);
        item.ShowCardDirect(card, true);
        _itemCardList.Add(item);
    }

    /// <summary>
    /// Clears the data at once, but each view fades over 0.3 seconds before it is returned to the
    /// pool. Each closure captures its own loop-body variables, so each tween recycles its own
    /// view.
    /// </summary>
    public void ClearItems()
    {
        playerInfo.ItemCards.Clear();
        int count = itemTarget.childCount;
        for (int i = 0; i < count; i++)
        {
            var item = itemTarget.GetChild(i);
            var itemGroup = item.GetComponent<CanvasGroup>();
            DOTween.To(() => itemGroup.alpha, (v) =>
            {
                itemGroup.alpha = v;
            }, 0f, 0.3f).onComplete = () =>
            {
                cardPool.RecycleItem(item.GetComponent<ViewHandCard>(), true);
            };
        }
    }

    /// <summary>
    /// Spaces children 111 units apart, centred on itemTarget. Example: 3 children give offset -111
    /// and x positions -111, 0 and 111; a single child sits at 0. Every child is rotated 90 degrees
    /// about z.
    /// </summary>
    private IEnumerator RefreshItemTarget(bool isSmooth = true)
    {
        int count = itemTarget.childCount;
        float width = 111f;
        float halfWidth = width / 2f;
        float offset = -((count - 1) * halfWidth);
        for (int i = 0; i < count; i++)
        {
            var child = itemTarget.GetChild(i) as RectTransform;
            ViewHandCard card = child.GetComponent<ViewHandCard>();
            child.DOKill();
            child.pivot = new Vector2(0.5f, 0.5f);
            child.anchorMin = new Vector2(0.5f, 0.5f);
            child.anchorMax = new Vector2(0.5f, 0.5f);
            float posX = i * width + offset;

            if (isSmooth)
            {
                child.DOAnchorPos(new Vector3(posX, 0f, 0f), 0.4f);
                child.DORotate(new Vector3(0, 0, 90), 0.4f);

                // In smooth mode, a face-down opponent card is flipped: the back turns to -90
                // degrees, then the face turns in from -90, adding 0.4 seconds per flipped card.
                if (card is ViewEnemyHandCard)
                {
                    if (card.cardBack.gameObject.activeSelf)
                    {
                        card.cardBack.localRotation = Quaternion.Euler(0f, 0f, 0f);
                        card.cardBack.DOLocalRotate(new Vector3(0, -90, 0), 0.2f);
                        yield return new WaitForSeconds(0.2f);

                        card.item.gameObject.SetActive(true);
                        card.cardBack.gameObject.SetActive(false);
                        card.item.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                        card.item.transform.DOLocalRotate(Vector3.zero, 0.2f);
                        yield return new WaitForSeconds(0.2f);
                    }
                }

            }
            else
            {
                child.anchoredPosition = new Vector2(posX, 0f);
                child.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            }
        }
    }

    /// <summary>
    /// 战斗区卡牌进入弃牌堆
    /// </summary>
    public IEnumerator BattleCardIntoDeck(int guid)
    {
        RemoveBattleCard(guid);

        ViewHandCard battleCard = GetViewBattleCard(guid);

        battleCard.isInHand = false;
        RefreshHandCards();
        yield return MoveCard(battleCard, graveyardPos, true);
        RecycleCard(battleCard);
    }

    /// <summary>
    /// 数据中移除指定卡牌
    /// </summary>
    private BattleHandCard RemoveBattleCard(int guid)
    {
        for (int i = 0; i < battleInfo.BattleCards.Count; i++)
        {
            BattleHandCard card = battleInfo.BattleCards[i];
            if (card.Guid == guid)
            {
                battleInfo.BattleCards.RemoveAt(i);
                return card;
            }
        }
        return null;
    }

    /// <summary>
    /// Kills running tweens, reparents at the current world position, then tweens anchoredPosition
    /// to zero (the new parent's anchor) over 0.3 seconds, fading alpha too when hide is true. The
    /// wait matches the tween.
    /// </summary>
    private IEnumerator MoveCard(ViewHandCard card, Transform parent, bool hide = true)
    {
        RectTransform rt = card.transform as RectTransform;
        card.transform.DOKill();
        card.transform.SetParent(parent, true);
        card.transform.localScale = Vector3.one;
        rt.DOAnchorPos(Vector2.zero, 0.3f).Play();
        if (hide)
        {
            var cardGroup = card.GetComponent<CanvasGroup>();
            DOTween.To(() => cardGroup.alpha, (v) => { cardGroup.alpha = v; }, 0f, 0.3f);
        }

        yield return new WaitForSeconds(0.3f);
    }

    /// <summary>
    /// The child count is read up front and child 0 is taken each time, because MoveCard reparents
    /// that view to graveyardPos, which removes it from battleCardList. The graveyard data is then
    /// replaced with the server list.
    /// </summary>
    public IEnumerator EnterGraveyard(Google.Protobuf.Collections.RepeatedField<int> cards)
    {
        int count = battleCardList.transform.childCount;
        for (int i = 0; i < count; i++)
        {
            ViewHandCard card = battleCardList.transform.GetChild(0).GetComponent<ViewHandCard>();
            card.isInHand = false;
            yield return MoveCard(card, graveyardPos, true);
            RecycleCard(card);
        }

        battleInfo.BattleCards.Clear();
        playerInfo.GraveyardCards.Clear();
        playerInfo.GraveyardCards.AddRange(cards);
        RefreshGraveyardCount();
    }

    /// <summary>
    /// Marks whether this side's Index matches the active index, then redraws the hand.
    /// </summary>
    public void OnTurnChanged(int index)
    {
        playerInfo.IsInTurn = playerInfo.Index == index;
        RefreshHandCards();
    }

    /// <summary>
    /// Sends the request and locks the hand until OnUseCard or OnUseEquip unlocks it. It also
    /// clears the guide lock and fires the guide callback once.
    /// </summary>
    public void UseCard(int guid)
    {
        ModelBattle.inst.C2SUseCard(guid);
        SetHandCardsLockState(true);
        _guideHandCardIndex = -1;
        _onUseCardCallback?.Invoke();
        _onUseCardCallback = null;
    }

    public void UseEquip(int guid)
    {
        ModelBattle.inst.C2SUseEquip(guid);
        SetHandCardsLockState(true);
    }

    /// <summary>
    /// An empty or null list closes the selection panel; otherwise the stored choices are replaced
    /// and the panel opens with them.
    /// </summary>
    public void OnSelectCards(Google.Protobuf.Collections.RepeatedField<int> cardIds)
    {
        playerInfo.SelectCards.Clear();
        if (cardIds == null || cardIds.Count == 0)
        {
            PanelManager.inst.ClosePanel<PanelBattleSelectCards>();
        }
        else
        {
            playerInfo.SelectCards.AddRange(cardIds);
            PanelManager.inst.OpenPanel<PanelBattleSelectCards>(cardIds);
        }
    }

    /// <summary>
    /// Moves a hand card to viewEnemy. The data and view leave this side at once, the old view
    /// flips away over 0.2 seconds, and in the callback a fresh view from the other side's pool
    /// appears at the same world position. That view shows the face or the back depending on the
    /// old view's class, is given the receiver's OwnerIndex, and is added to the receiver's lists.
    /// </summary>
    public IEnumerator StealCard(int guid)
    {

        RemoveHandCard(guid);

        ViewHandCard viewHandCard = GetViewHandCard(guid);
        RemoveViewHandCard(guid);
        // Completes pending tweens so the flip starts from a settled pose.
        viewHandCard.DOComplete();
        if (viewHandCard is ViewEnemyHandCard)
        {

            viewHandCard.transform.SetParent(viewEnemy.listHandCards.transform, true);
            viewHandCard.transform.localScale = Vector3.one;
            viewHandCard.cardBack.DOLocalRotate(new Vector3(0, -90, 0), 0.2f).onComplete = () =>
                {
                    var item = viewEnemy.cardPool.GetItem(viewEnemy.listHandCards.transform);
                    item.Init(cardDragRect, viewEnemy.listHandCards.transform, battleCardList.transform, viewEnemy);
                    item.transform.localScale = Vector3.one;
                    item.ShowCardDirect(viewHandCard.card, false);
                    viewEnemy._handCardList.Add(item);
                    item.transform.position = viewHandCard.transform.position;
                    viewEnemy.listHandCards.SetLayoutHorizontal(true);

                    item.item.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                    item.item.transform.DOLocalRotate(Vector3.zero, 0.2f);

                    // Recycling happens inside the callback, after the new view has taken the old
                    // one's world position.
                    RecycleCard(viewHandCard);

                    item.card.OwnerIndex = viewEnemy.playerInfo.Index;
                    viewEnemy.playerInfo.HandCards.Add(item.card);
                    viewEnemy.RefreshHandCards();


                    viewEnemy.RefreshHandCardCount();
                };
        }
        else
        {
            viewHandCard.transform.SetParent(viewEnemy.listHandCards.transform, true);
            viewHandCard.transform.localScale = Vector3.one;
            viewHandCard.item.transform.DOLocalRotate(new Vector3(0, -90, 0), 0.2f).onComplete = () =>
                {
                    var item = viewEnemy.cardPool.GetItem();
                    item.Init(cardDragRect, viewEnemy.listHandCards.transform, battleCardList.transform, viewEnemy);
                    item.ShowCardDirect(viewHandCard.card, false);
                    viewEnemy._handCardList.Add(item);
                    item.transform.position = viewHandCard.transform.position;
                    item.transform.SetParent(viewEnemy.listHandCards.transform, true);
                    item.cardBack.gameObject.SetActive(true);
                    item.item.gameObject.SetActive(false);
                    item.transform.localScale = Vector3.one;

                    item.cardBack.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                    item.cardBack.transform.DOLocalRotate(Vector3.zero, 0.2f);


                    RecycleCard(viewHandCard);

                    item.card.OwnerIndex = viewEnemy.playerInfo.Index;
                    viewEnemy.playerInfo.HandCards.Add(item.card);
                    viewEnemy.RefreshHandCards();

                    viewEnemy.RefreshHandCardCount();
                    viewEnemy.listHandCards.SetLayoutHorizontal(true);
                };
        }

        RefreshHandCards();
        RefreshHandCardCount();
        yield return new WaitForSeconds(0.4f);
    }

    /// <summary>
    /// Moves equipment from this side's Equips into the owner's hand data, and reparents its view
    /// into the owner's hand, re-initialised with the owner. An opponent-class view is turned face
    /// down. The view joins owner._handCardList only if it was found.
    /// </summary>
    public IEnumerator EquipBackToOwner(int guid, ViewBattlePlayerInfo owner)
    {
        BattleHandCard targetEquip = null;
        for (int i = 0; i < playerInfo.Equips.Count; i++)
        {
            if (playerInfo.Equips[i].Guid == guid)
            {
                targetEquip = playerInfo.Equips[i];
                playerInfo.Equips.RemoveAt(i);
                break;
            }
        }

        if (targetEquip != null)
        {
            owner.playerInfo.HandCards.Add(targetEquip);
            ViewHandCard viewEquip = GetViewEquip(guid);

            if (viewEquip != null)
            {
                viewEquip.transform.SetParent(owner.listHandCards.transform, true);
                viewEquip.transform.localScale = Vector3.one;

                viewEquip.Init(owner.cardDragRect, owner.listHandCards.transform, battleCardList.transform, owner, false);
                if (viewEquip is ViewEnemyHandCard)
                {
                    viewEquip.item.transform.DOLocalRotate(new Vector3(0, -90, 0), 0.2f);
                    yield return new WaitForSeconds(0.2f);
                    viewEquip.cardBack.gameObject.SetActive(true);
                    viewEquip.cardBack.localRotation = Quaternion.Euler(0f, -90f, 0f);
                    viewEquip.cardBack.DOLocalRotate(new Vector3(0, 0, 0), 0.2f);
                }
                owner._handCardList.Add(viewEquip);
            }

        }

        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Moves the card's data from the hand (or items) to Equips, sends the view to equipParent,
    /// waits for its use animation, then lifts the hand lock set by UseEquip.
    /// </summary>
    public IEnumerator OnUseEquip(int guid)
    {

        BattleHandCard card = GetHandCard(guid);
        if (card == null)
        {
            yield break;
        }

        playerInfo.Equips.Add(card);
        RemoveHandCard(guid);


        ViewHandCard item = GetViewHandCard(guid);
        item.isInHand = false;
        RemoveViewHandCard(guid);
        _equipCardList.Add(item);
        item.transform.DOKill();
        item.transform.SetParent(equipParent, true);
        item.transform.localScale = Vector3.one;

        yield return item.UseCard();

        RefreshHandCards();


        RefreshHandCardCount();

        SetHandCardsLockState(false);

    }

    /// <summary>
    /// Only hand views are locked or unlocked; equipment and item views keep their state.
    /// </summary>
    public void SetHandCardsLockState(bool isLock)
    {
        int count = _handCardList.Count;
        for (int i = 0; i < count; i++)
        {
            _handCardList[i].lockState = isLock;
        }
    }

    /// <summary>
    /// Searches hand views first, then item views, so item cards are resolved by the same guid
    /// paths.
    /// </summary>
    private ViewHandCard GetViewHandCard(int guid)
    {
        if (_handCardList == null)
        {
            return null;
        }
        foreach (var item in _handCardList)
        {
            if (item.card.Guid == guid)
            {
                return item;
            }
        }
        foreach (var item in _itemCardList)
        {
            if (item.card.Guid == guid)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Only a match in the hand list can be recycled; an item view is just removed from
    /// _itemCardList.
    /// </summary>
    private void RemoveViewHandCard(int guid, bool isRecycle = false)
    {
        for (int i = 0; i < _handCardList.Count; i++)
        {
            ViewHandCard card = _handCardList[i];
            if (card.card.Guid == guid)
            {
                if (isRecycle)
                {
                    RecycleCard(card);
                }
                _handCardList.RemoveAt(i);
                return;
            }
        }
        for (int i = 0; i < _itemCardList.Count; i++)
        {
            ViewHandCard card = _itemCardList[i];
            if (card.card.Guid == guid)
            {
                _itemCardList.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Hand data is searched before Items, matching the order of GetViewHandCard.
    /// </summary>
    private BattleHandCard GetHandCard(int guid)
    {
        if (playerInfo == null || playerInfo.HandCards == null)
        {
            return null;
        }
        foreach (var item in playerInfo.HandCards)
        {
            if (item.Guid == guid)
            {
                return item;
            }
        }
        foreach (var item in playerInfo.Items)
        {
            if (item.Guid == guid)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Removes the first match from the hand, or else from Items.
    /// </summary>
    private void RemoveHandCard(int guid)
    {
        if(playerInfo == null || playerInfo.HandCards == null)
        {
            return;
        }
        for (int i = 0; i < playerInfo.HandCards.Count; i++)
        {
            if (playerInfo.HandCards[i].Guid == guid)
            {
                playerInfo.HandCards.RemoveAt(i);
                return;
            }
        }
        for (int i = 0; i < playerInfo.Items.Count; i++)
        {
            if (playerInfo.Items[i].Guid == guid)
            {
                playerInfo.Items.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// A card owned by this side goes back to this side's pool, except that on the Index 0 side a
    /// ViewEnemyHandCard is destroyed instead. A card owned by the other side goes to viewEnemy's
    /// pool.
    /// </summary>
    private void RecycleCard(ViewHandCard item)
    {
        if (item == null || item.card == null)
        {
            Debug.LogError("can't recycle null card");
            return;
        }

        item.isInHand = false;

        if (item.card.OwnerIndex == playerInfo.Index)
        {

            if (playerInfo.Index == 0 && item is ViewEnemyHandCard)
            {
                DestroyImmediate(item.gameObject);
            }
            else
            {
                cardPool.RecycleItem(item, true);
            }
        }
        else
        {
            viewEnemy.cardPool.RecycleItem(item, true);
        }
    }
    #endregion

    /// <summary>
    /// A call with the current mode invokes the callback with false and returns. A tweened change
    /// moves and scales the hand list together, clears isBigTween and invokes the callback with
    /// true when the scale tween ends. An instant change sets both values and does not invoke the
    /// callback.
    /// </summary>
    public void SetBigMode(bool value, bool isTween = false, System.Action<bool> onTweenComplete = null)
    {
        if (isBigMode == value)
        {
            if (onTweenComplete != null) onTweenComplete(false);
            return;
        }

        isBigMode = value;

        if (isBigMode)
        {
            if (isTween)
            {
                isBigTween = true;
                listHandCards.transform.DOLocalMove(HAND_CARD_LIST_BIG_POS, HAND_CARD_LIST_TWEEN_DURATION);
                listHandCards.transform.DOScale(HAND_CARD_LIST_BIG_SCALE, HAND_CARD_LIST_TWEEN_DURATION).onComplete = () =>
                {
                    isBigTween = false;
                    if (onTweenComplete != null) onTweenComplete(true);
                };
            }
            else
            {
                listHandCards.transform.localPosition = HAND_CARD_LIST_BIG_POS;
                listHandCards.transform.localScale = HAND_CARD_LIST_BIG_SCALE;
            }
        }
        else
        {
            if (isTween)
            {
                isBigTween = true;
                listHandCards.transform.DOLocalMove(HAND_CARD_LIST_SMALL_POS, HAND_CARD_LIST_TWEEN_DURATION);
                listHandCards.transform.DOScale(HAND_CARD_LIST_SMALL_SCALE, HAND_CARD_LIST_TWEEN_DURATION).onComplete = () =>
                {
                    isBigTween = false;
                    if (onTweenComplete != null) onTweenComplete(true);
                };
            }
            else
            {
                listHandCards.transform.localPosition = HAND_CARD_LIST_SMALL_POS;
                listHandCards.transform.localScale = HAND_CARD_LIST_SMALL_SCALE;
            }
        }
    }

    public bool CheckNeedBigMode()
    {
        return false;
    }

    /// <summary>
    /// Shrinks the hand list with a tween, only on the local side and only when no mode tween is
    /// running.
    /// </summary>
    public void OnBtnHandCardBottom()
    {
        if (!isSelf)
        {
            return;
        }
        if (isBigTween)
        {
            return;
        }
        SetBigMode(false, true);
    }
}
