public static class GameConst
{
    public static string[] ServerList = 
    {
        "203.0.113.10:20086",
        "203.0.113.11:10085",
        "127.0.0.1:10085",
        "203.0.113.10:20086",
    };
    
    /// <summary>
    /// The numeric values are fixed explicitly, since they are compared with ids coming from data.
    /// Renumbering them changes their meaning.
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
    
    /// <summary>
    /// Explicit values in the 300 range must keep matching the data ids.
    /// </summary>
    public enum CardRace
    {
        Race301 = 301,
        Race302 = 302,
        Race303 = 303,
        Race304 = 304,
        Race305 = 305,
    }
    
    /// <summary>
    /// Member names do not follow the values, for example Type1 is 201. Use the numbers when
    /// matching data.
    /// </summary>
    public enum CardType
    {
        Type1 = 201,
        Type2 = 202,
        Type3 = 203,
        Type4 = 204,
        Type5 = 205,
    }
}
