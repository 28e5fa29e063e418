/// <summary>
/// Gathers the client's shared constants: a list of server endpoints, and enums whose numbers match
/// ids used in config tables and in battle messages from the server. Those outside sources fix the
/// numbers, so a member's value must not change; only its name can.
/// </summary>
public static class GameConst
{
    /// <summary>
    /// Each entry is a "host:port" string; the array is public and writable, so any code may
    /// replace or reorder entries at run time.
    /// </summary>
    public static string[] ServerList = 
    {
        "203.0.113.10:20086",
        "203.0.113.11:10085",
        "127.0.0.1:10085",
        "203.0.113.10:20086",
    };
    
    /// <summary>
    /// Property values sit in 101–109, type values in 201–205 and race values in 301–305, so the
    /// three ranges never overlap and a bare int shows which set it came from.
    /// </summary>
    public enum CardProp
    {
        Prop101 = 101,
        Prop102 = 102,
        Prop103 = 103,
        Prop104 = 104,
        Prop105 = 105,
        Prop106 = 106,
        Prop107 = 107,
        Prop108 = 108,
        Prop109 = 109,
    }
    
    public enum CardRace
    {
        Race301 = 301,
        Race302 = 302,
        Race303 = 303,
        Race304 = 304,
        Race305 = 305,
    }
    
    public enum CardType
    {
        /// <summary>
        /// Type1–Type5 share their numbers with Type201–Type205, so each pair compares equal;
        /// turning 203 back into a name may give either Type3 or Type203.
        /// </summary>
        Type1 = 201,
        Type2 = 202,
        Type3 = 203,
        Type4 = 204,
        Type5 = 205,
        Type201 = 201,
        Type202 = 202,
        Type203 = 203,
        Type204 = 204,
        Type205 = 205,
    }
    
    /// <summary>
    /// Same values as ModelBattle.EBattleType. No battle is of type BTArena or BTRaffle yet.
    /// </summary>
    public enum BattleType
    {
        Adventure = 0,
        Dungeon = 1,
        Ladder = 2,
        BTArena = 3,
        BTRaffle = 4,
        Test = 999,
    }
    
    /// <summary>
    /// Battle event types sent by the server in BattleEvent.type. 0 is left for the event that
    /// only carries the battle result.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Values run from 1 to 40 with no gaps; a server number outside that range still casts to
        /// EventType but matches no member, so a switch over it falls to its default.
        /// </summary>
        DealCard = 1,
        BeHurt = 2,
        SwitchTurn = 3,
        RoundStart = 4,
        AddEquip = 5,
        RefreshDeck = 6,
        AddToken = 7,
        RemoveToken = 8,
        UpdateHp = 9,
        RemoveEquip = 10,
        UpdateMp = 11,
        UpdateMaxHp = 12,
        UpdateMaxMp = 13,
        UpdateToken = 14,
        AddHandCard = 15,
        RemoveHandCard = 16,
        BattleCardIntoDeck = 17,
        UpdateBattleCard = 18,
        UpdateHandCard = 19,
        RemoveBattleCard = 20,
        UpdateGraveyard = 21,
        BattleCardBackToEquip = 22,
        UseEquip = 23,
        StealCard = 24,
        NotifyClientSelect = 25,
        UpdateEquip = 26,
        UpdateSkill = 27,
        BattleCardEnterHand = 28,
        ChooseCard = 29,
        UpdateRune = 30,
        ClearItem = 31,
        AddItem = 32,
        ChangeState = 33,
        ChangeSkill = 34,
        TriggerRune = 35,
        StealEquip = 36,
        ChooseSkillCard = 37,
        MetamorphicCard = 38,
        HandCardIntoDeck = 39,
        EquipBackToOwner = 40,
    }
    
    /// <summary>
    /// Card ids that hand cards treat specially; each name carries its CardConfig id.
    /// </summary>
    public enum HandCard
    {
        /// <summary>
        /// Compare against a config id with a cast, e.g. (int)HandCard.Card100054 == 100054.
        /// </summary>
        Card100054 = 100054,
        Card100066 = 100066,
        Card100093 = 100093,
        Card100139 = 100139,
        Card100141 = 100141,
        Card100177 = 100177,
        Card100183 = 100183,
        Card100207 = 100207,
        Card100208 = 100208,
        Card100209 = 100209,
        Card100220 = 100220,
        Card100364 = 100364,
        Card100365 = 100365,
        Card100421 = 100421,
        Card100450 = 100450,
        Card100481 = 100481,
        Card100494 = 100494,
        Card100500 = 100500,
        Card100540 = 100540,
        Card100551 = 100551,
        Card100553 = 100553,
        Card100585 = 100585,
        Card100702 = 100702,
        Card100703 = 100703,
        Card100731 = 100731,
        Card100822 = 100822,
        Card100845 = 100845,
        Card100847 = 100847,
        Card100905 = 100905,
        Card100920 = 100920,
        Card100971 = 100971,
    }
    
    /// <summary>
    /// Equipment card ids; each name carries its CardConfig id.
    /// </summary>
    public enum CardItem
    {
        /// <summary>
        /// As with HandCard, each value equals the digits in its name, so casting either way loses
        /// nothing.
        /// </summary>
        Card100071 = 100071,
        Card100084 = 100084,
        Card100224 = 100224,
        Card100329 = 100329,
        Card100448 = 100448,
        Card100578 = 100578,
        Card100641 = 100641,
        Card100725 = 100725,
        Card100977 = 100977,
    }
    
    /// <summary>
    /// Token ids; each name carries its TokenConfig id.
    /// </summary>
    public enum Token
    {
        Token1012 = 1012,
        Token1026 = 1026,
        Token1030 = 1030,
        Token1037 = 1037,
        Token1057 = 1057,
        Token1062 = 1062,
        Token1093 = 1093,
        Token1101 = 1101,
    }
    
    /// <summary>
    /// RuneConfig.color values.
    /// </summary>
    public enum RuneColor
    {
        /// <summary>
        /// Only one colour is named; other RuneConfig.color values still cast to RuneColor but
        /// match no member.
        /// </summary>
        Color2 = 2,
    }
}
