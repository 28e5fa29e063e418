/*
 * Lets a tester set up two fighters in one of ten save slots, check them, store them as JSON files
 * under the persistent data folder and send them to ModelBattle to start a test battle. OnOpen
 * builds the ten slot toggles. Turning one on loads that slot's file, or a blank pair of
 * PlayerInfo, into _curContent and hands each side to its ViewBattleTestPlayerInfo, which edits
 * those same objects in place. Begin checks both sides, saves the slot under _index and then sends
 * the request, so the request matches the saved file.
 */
using Framework;
using Framework.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class PanelBattleTest : UIPanel
{
    private static string BATTLE_TEST_INFO_NAME = "Info";
    private static string BATTLE_TEST_INFO_SUFFIX = ".asset";

    private static string BATTLE_TEST_INFO_PATH;
    public ViewBattleTestPlayerInfo self;

    public ViewBattleTestPlayerInfo enemy;
    public UIList toggleList;
    public Button btnBegin;
    public Button btnQuit;

    public Text textMsg;

    BattleTestContent _curContent;
    int _index;

    protected override void Awake()
    {
        base.Awake();
        // Must be set before OnToggleChanged or SaveContent build a path; the field stays null
        // until the first Awake.
        BATTLE_TEST_INFO_PATH = Application.persistentDataPath + "/BattleTestInfo/";
        btnBegin.onClick.AddListener(OnBtnBeginClick);
        btnQuit.onClick.AddListener(OnBtnQuitClick);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        toggleList.Refresh(10, delegate (int index, GameObject obj)
        {
            var toggle = obj.GetComponent<Toggle>();
            obj.GetComponentInChildren<Text>().text = index.ToString();
            // Clearing first keeps a reused toggle from also firing a handler added by an earlier
            // refresh.
            toggle.onValueChanged.RemoveAllListeners();
            toggle.onValueChanged.AddListener(delegate (bool isOn) {
                if (isOn)
                {
                    OnToggleChanged(index);
                }
            });
            // Turning slot 0 on fires the listener above, so opening the panel loads slot 0 at
            // once; if it is already on, no change event fires.
            if (index == 0)
            {
                toggle.isOn = true;
            }
        });
    }

    public void OnToggleChanged(int index)
    {
        _index = index;
        // Slot 3, for example, reads persistentDataPath/BattleTestInfo/Info3.asset.
        var path = BATTLE_TEST_INFO_PATH + BATTLE_TEST_INFO_NAME + index + BATTLE_TEST_INFO_SUFFIX;
        if (System.IO.File.Exists(path))
        {
            _curContent = JsonUtility.FromJson<BattleTestContent>(System.IO.File.ReadAllText(path));
        }
        else
        {
            // A missing file gives two empty sides, with ids, hp, mp and level at 0 and empty
            // lists, which CheckPlayer will reject until edited.
            _curContent = new BattleTestContent();
            _curContent.enemy = new PlayerInfo();
            _curContent.self = new PlayerInfo();
        }
        self.Refresh(_curContent.self);
        enemy.Refresh(_curContent.enemy);
    }

    void OnBtnBeginClick()
    {
        // Nothing is loaded until a slot toggle has been turned on.
        if (_curContent == null)
        {
            return;
        }
        if (!CheckPlayer(_curContent.self))
        {
            return;
        }
        if (!CheckPlayer(_curContent.enemy))
        {
            return;
        }
        // Saving comes after both checks, so a slot file is only written for content that passed
        // CheckPlayer.
        SaveContent();
        SingletonTemplate<ModelBattle>.inst.C2SBattleTest(GenPlayerInfo(_curContent.self), GenPlayerInfo(_curContent.enemy));
    }

    void OnBtnQuitClick()
    {
        GameStateManager.inst.EnterState(GameState.Main);
    }

    /// <summary>
    /// Copies an editing PlayerInfo into the request type: playerId goes to HeroId or MonsterId as
    /// isHero chooses, with the other set to 0, and each card, token and equip entry becomes one
    /// entry in the matching list.
    /// </summary>
    BattleTestPlayerInfo GenPlayerInfo(PlayerInfo info)
    {
        var playerInfo = new BattleTestPlayerInfo();
        playerInfo.HeroId = info.isHero ? info.playerId : 0;
        playerInfo.MonsterId = info.isHero ? 0 : info.playerId;
        foreach (var cardItem in info.cardList)
        {
            playerInfo.Cards.Add(new BattleDeckCard
            {
                CardId = cardItem.cardId,
                Count = cardItem.cardCount
            });
        }
        foreach (var token in info.tokenList)
        {
            playerInfo.Tokens.Add(new BattleToken
            {
                TokenId = token.tokenId,
                IntParam = token.tokenCount
            });
        }
        foreach (var cardItem in info.equipList)
        {
            playerInfo.Equips.Add(new BattleDeckCard
            {
                CardId = cardItem.cardId,
                Count = cardItem.cardCount
            });
        }
        playerInfo.Hp = info.hp;
        playerInfo.Mp = info.mp;
        playerInfo.Level = info.level;
        return playerInfo;
    }

    /// <summary>
    /// Stops at the first failed rule and shows its message for two seconds; the rules run in
    /// order: id exists in config, deck not empty, then hero level in range.
    /// </summary>
    bool CheckPlayer(PlayerInfo info)
    {
        if (info.isHero && HeroConfig.GetItem(info.playerId) == null)
        {
            StartCoroutine(ShowMessage("英雄id错误"));
            return false;
        }

        if (!info.isHero && MonsterConfig.GetItem(info.playerId) == null)
        {
            StartCoroutine(ShowMessage("怪物id错误"));
            return false;
        }

        if (info.cardList.Count == 0)
        {
            StartCoroutine(ShowMessage("牌组不能为空"));
            return false;
        }

        if (info.isHero)
        {
            // Valid hero levels run from 1 to the length of the hero's choupai array: with 5
            // entries, levels 1 to 5 pass and 0 or 6 fail.
            var choupaiLength = HerogrowConfig.GetItem(info.playerId).choupai.Length;
            if (info.level - 1 >= choupaiLength || info.level - 1 < 0)
            {
                StartCoroutine(ShowMessage("英雄等级错误"));
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Shows the text, waits two seconds of scaled game time, then hides it.
    /// </summary>
    IEnumerator ShowMessage(string msg)
    {
        textMsg.text = msg;
        textMsg.gameObject.SetActive(true);
        yield return new WaitForSeconds(2);
        textMsg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Editable state of one side; serializable so JsonUtility can write it to and read it from the
    /// slot file.
    /// </summary>
    [System.Serializable]
    public class PlayerInfo
    {
        [System.Serializable]
        public class CardInfo
        {
            public int cardId;
            public int cardCount;
        }
        [System.Serializable]
        public class TokenInfo
        {
            public int tokenId;
            public int tokenCount;
        }
        public List<CardInfo> cardList = new List<CardInfo>();
        public List<TokenInfo> tokenList = new List<TokenInfo>();
        public List<CardInfo> equipList = new List<CardInfo>();

        public int playerId;
        public bool isHero;
        public int hp;
        public int mp;
        public int level;

        public bool isAI;
    }

    [System.Serializable]
    public class BattleTestContent
    {
        public PlayerInfo enemy;
        public PlayerInfo self;
    }

    /// <summary>
    /// Writes _curContent as JSON to the current slot's file, creating the folder on first use and
    /// replacing any earlier file for that slot.
    /// </summary>
    public void SaveContent()
    {
        if (!System.IO.Directory.Exists(BATTLE_TEST_INFO_PATH))
        {
            System.IO.Directory.CreateDirectory(BATTLE_TEST_INFO_PATH);
        }
        var path = BATTLE_TEST_INFO_PATH + BATTLE_TEST_INFO_NAME + _index + BATTLE_TEST_INFO_SUFFIX;
        var json = JsonUtility.ToJson(_curContent);
        System.IO.File.WriteAllText(path, json);
    }
}
