/*
 * Edits one side of a battle test in place: the PlayerInfo passed to Refresh is the object
 * PanelBattleTest later saves and sends, so every input writes straight into it. Input fields
 * parse into hp, mp, level and playerId as they change. Add buttons append a card, token or equip
 * after checking that the id exists in config and is not already listed, and clicking a listed
 * entry removes it. RefreshPlayer writes the fields back from the data and plays the animation of
 * the chosen hero or monster.
 */
using Framework;
using Framework.UI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewBattleTestPlayerInfo : MonoBehaviour
{
    public Button btnAddCard;
    public Button btnAddToken;
    public Button btnAddEquip;

    public InputField inputCardId;
    public InputField inputCardCount;
    public InputField inputTokenId;
    public InputField inputTokenCount;
    public InputField inputEquipId;
   
    public UIList listCard;
    public UIList listToken;
    public UIList listEquip;

    public Toggle isHeroToggle;

    public InputField playerIdField;

    public AnimationPlayer anim;

    public InputField inputHP;
    public InputField inputMP;
    public InputField inputLevel;

    /// <summary>
    /// Null until Refresh runs; every handler here reads or writes it.
    /// </summary>
    PanelBattleTest.PlayerInfo _playerInfo;

    private void Awake()
    {
        btnAddCard.onClick.AddListener(OnBtnAddCardClick);
        btnAddToken.onClick.AddListener(OnBtnAddTokenClick);
        btnAddEquip.onClick.AddListener(OnBtnAddEquipClick);
        isHeroToggle.onValueChanged.AddListener(OnHeroToggleChanged);
        // A failed parse, as for an empty or non-numeric field, stores 0, since int.TryParse sets
        // its out value to 0 on failure.
        inputHP.onValueChanged.AddListener(delegate (string text) {
            int.TryParse(text, out _playerInfo.hp);
        });
        inputMP.onValueChanged.AddListener(delegate (string text) {
            int.TryParse(text, out _playerInfo.mp);
        });
        inputLevel.onValueChanged.AddListener(delegate (string text) {
            int.TryParse(text, out _playerInfo.level);
        });
        // Changing the id also redraws the preview, so the animation follows the new id.
        playerIdField.onValueChanged.AddListener(delegate (string text) {
            int.TryParse(text, out _playerInfo.playerId);
            RefreshPlayer();
        });
    }

    void OnHeroToggleChanged(bool isOn)
    {
        // The level field is shown only for heroes, matching CheckPlayer's hero-only level rule.
        inputLevel.gameObject.SetActive(isOn);
        _playerInfo.isHero = isOn;
        RefreshPlayer();
    }

    void OnBtnAddCardClick()
    {
        if (int.TryParse(inputCardId.text, out int cardId))
        {
            // An empty or invalid count parses to 0, which becomes 1 below.
            int.TryParse(inputCardCount.text, out int cardCount);
            var cardItem = CardConfig.GetItem(cardId);
            if (cardItem != null)
            {
                // A card already listed is ignored rather than added twice or merged, and the id
                // field then keeps its text.
                var exist = false;
                foreach (var card in _playerInfo.cardList)
                {
                    if (card.cardId == cardId)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    if (cardCount == 0)
                    {
                        cardCount = 1;
                    }
                    _playerInfo.cardList.Add(new PanelBattleTest.PlayerInfo.CardInfo { cardId = cardId, cardCount = cardCount });
                    RefreshCardList();
                    inputCardId.text = "";
                }
            }
        }
    }

    void OnBtnAddTokenClick()
    {
        // Tokens need both id and count to parse, and a typed count of 0 is kept as 0.
        if (int.TryParse(inputTokenId.text, out int tokenId) && int.TryParse(inputTokenCount.text, out int count))
        {
            var tokenItem = TokenConfig.GetItem(tokenId);
            if (tokenItem != null)
            {
                var exist = false;
                foreach (var token in _playerInfo.tokenList)
                {
                    if (token.tokenId == tokenId)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    _playerInfo.tokenList.Add(new PanelBattleTest.PlayerInfo.TokenInfo { tokenId = tokenId, tokenCount = count });
                    RefreshTokenList();
                    inputTokenId.text = "";
                }
            }
        }
    }

    void OnBtnAddEquipClick()
    {
        if (int.TryParse(inputEquipId.text, out int cardId))
        {
            var cardItem = CardConfig.GetItem(cardId);
            if (cardItem != null)
            {
                var exist = false;
                foreach (var card in _playerInfo.equipList)
                {
                    if (card.cardId == cardId)
                    {
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    // Equips always get count 1.
                    _playerInfo.equipList.Add(new PanelBattleTest.PlayerInfo.CardInfo { cardId = cardId, cardCount = 1 });
                    RefreshEquipList();
                    inputEquipId.text = "";
                }
            }
        }
    }

    public void Refresh(PanelBattleTest.PlayerInfo playerInfo)
    {
        _playerInfo = playerInfo;
        // Setting the toggle to a new state fires OnHeroToggleChanged, which also shows or hides
        // the level field.
        isHeroToggle.isOn = playerInfo.isHero;
        RefreshCardList();
        RefreshTokenList();
        RefreshEquipList();
        RefreshPlayer();
    }

    void RefreshEquipList()
    {
        listEquip.Refresh(_playerInfo.equipList.Count, delegate (int index, GameObject obj)
        {
            CardItem cardItem = obj.GetComponent<CardItem>();
            var cardInfo = _playerInfo.equipList[index];
            cardItem.Init(cardInfo.cardId, cardInfo.cardCount, true);
            // Rows get a Button added if they lack one; clearing its listeners keeps a reused row
            // from also removing the card it showed earlier.
            var btn = obj.GetOrAddComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate () {
                // Removal goes by the card id captured when the row was drawn.
                OnEquipClick(cardInfo.cardId);
            });
        });
    }

    void RefreshCardList()
    {
        listCard.Refresh(_playerInfo.cardList.Count, delegate (int index, GameObject obj)
        {
            CardItem cardItem = obj.GetComponent<CardItem>();
            var cardInfo = _playerInfo.cardList[index];
            cardItem.Init(cardInfo.cardId, cardInfo.cardCount, true);
            var btn = obj.GetOrAddComponent<Button>();
            btn.onClick.RemoveAllListeners();
            btn.onClick.AddListener(delegate () {
                OnCardClick(cardInfo.cardId);
            });
        });
    }

    void RefreshTokenList()
    {
        listToken.Refresh(_playerInfo.tokenList.Count, delegate (int index, GameObject obj)
        {
            ViewBattleTestTokenItem tokenItem = obj.GetComponent<ViewBattleTestTokenItem>();
            var token = _playerInfo.tokenList[index];
            // Clicking a token row calls OnTokenClick, which removes that token.
            tokenItem.Init(token.tokenId, token.tokenCount, OnTokenClick);
        });
    }

    void OnCardClick(int cardId)
    {
        foreach (var card in _playerInfo.cardList)
        {
            // Only the first entry with the id is removed; breaking right after Remove keeps the
            // foreach from going on over a changed list.
            if (card.cardId == cardId)
            {
                _playerInfo.cardList.Remove(card);
                break;
            }
        }
        RefreshCardList();
    }

    void OnEquipClick(int cardId)
    {
        foreach (var card in _playerInfo.equipList)
        {
            if (card.cardId == cardId)
            {
                _playerInfo.equipList.Remove(card);
                break;
            }
        }
        RefreshEquipList();
    }

    void OnTokenClick(int tokenId)
    {
        foreach (var token in _playerInfo.tokenList)
        {
            if (token.tokenId == tokenId)
            {
                _playerInfo.tokenList.Remove(token);
                break;
            }
        }
        RefreshTokenList();
    }

    void RefreshPlayer()
    {
        isHeroToggle.isOn = _playerInfo.isHero;
        // A value of 0 shows as an empty field, so 0 and unset look the same.
        inputHP.text = _playerInfo.hp != 0 ? _playerInfo.hp.ToString() : "";
        inputMP.text = _playerInfo.mp != 0 ? _playerInfo.mp.ToString() : "";
        inputLevel.text = _playerInfo.level != 0 ? _playerInfo.level.ToString() : "";
        playerIdField.text = _playerInfo.playerId != 0 ? _playerInfo.playerId.ToString() : "";

        // An id with no config entry, or an entry with no anim name, stops the preview instead of
        // playing it.
        string animName = null;
        if (_playerInfo.isHero)
        {
            var heroItem = HeroConfig.GetItem(_playerInfo.playerId);
            if (heroItem != null)
            {
                animName = heroItem.anim;
            }
        }
        else
        {
            var monsterItem = MonsterConfig.GetItem(_playerInfo.playerId);
            if (monsterItem != null)
            {
                animName = monsterItem.anim;
            }
        }
        if (string.IsNullOrEmpty(animName))
        {
            this.anim.Stop();
        }
        else
        {
            this.anim.Play(animName);
        }
    }
}
