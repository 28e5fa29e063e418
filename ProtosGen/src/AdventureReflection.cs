/// <summary>
/// Holds the protobuf file descriptor that the message classes listed in the type info below use
/// for their schema. The static constructor decodes a serialized descriptor stored as base64 and
/// links it to the item descriptor it imports. It then pairs each message in it with a generated C#
/// class, that class's parser and its property names. Message classes such as CellCard and RuneInfo
/// then take their own MessageDescriptor by position from this descriptor's MessageTypes list. So
/// the order of the type info entries must stay in step with the order of messages inside the
/// serialized bytes.
/// </summary>
public static class AdventureReflection {
    /// <summary>
    /// Assigned only inside the static constructor and exposed through a getter with no setter, so
    /// every reader sees the same descriptor instance for the life of the process.
    /// </summary>
    private static Google.Protobuf.Reflection.FileDescriptor descriptor;
    /// <summary>
    /// The first read of this property runs the static constructor, so callers never see the field
    /// before it has been filled. CellCard.Descriptor reads MessageTypes[0] and RuneInfo.Descriptor
    /// reads MessageTypes[1]. Inserting a message ahead of them, in the descriptor or in the type
    /// info list, would hand those classes the wrong schema.
    /// </summary>
    public static Google.Protobuf.Reflection.FileDescriptor Descriptor {
        get {
            return descriptor;
        }
    }
    /// <summary>
    /// The runtime runs this type initializer once, before the first use of any static member of
    /// the class, so the descriptor is parsed lazily and only once. ItemReflection.Descriptor is
    /// read while the argument list is built. That means the item file's descriptor is initialized
    /// before this one, which FromGeneratedCode needs because it is passed in as a dependency. If
    /// building the descriptor throws here, later accesses to this class fail with a type
    /// initialization error rather than returning null.
    /// </summary>
    static AdventureReflection() {
        // FromGeneratedCode takes the serialized descriptor bytes, the descriptors of the files it
        // imports, and a GeneratedClrTypeInfo tree whose outer node passes null for file-level
        // enums. Each child node gives a message's CLR type, its static Parser and its C# property
        // names in field order. For example, CellCard maps fields 1, 2 and 3 to Guid, CardId and
        // Price, matching its FieldNumber constants. Field accessors used through the descriptor,
        // including by JsonFormatter in ToString, are bound through these names. Messages without
        // fields, such as C2SGiveUpAdventure, pass null names, and the trailing nulls mean no
        // oneofs, nested enums or nested messages.
        descriptor = Google.Protobuf.Reflection.FileDescriptor.FromGeneratedCode(System.Convert.FromBase64String("Cg9hZHZlbnR1cmUucHJvdG8SCWFkdmVudHVyZRoKaXRlbS5wcm90byI3CghDZWxsQ2Fy" +
        "ZBIMCgRndWlkGAEgASgFEg4KBmNhcmRJZBgCIAEoBRINCgVwcmljZRgDIAEoBSIpCghS" +
        "dW5lSW5mbxIOCgZydW5lSWQYASABKAUSDQoFbGV2ZWwYAiABKAUipQEKCENlbGxJbmZv" +
        "EgwKBGd1aWQYASABKAUSDgoGY2VsbElkGAIgASgFEhEKCW1vbnN0ZXJJZBgDIAEoBRIO" +
        "CgZpc0Jvc3MYBCABKAgSEAoIdXNlQ291bnQYBSABKAUSIgoFY2FyZHMYBiADKAsyEy5h" +
        "ZHZlbnR1cmUuQ2VsbENhcmQSDQoFcHJpY2UYByABKAUSEwoLaXNGaXJzdE1lZXQYCCAB" +
        "KAgiKQoIQ2FyZEluZm8SDgoGY2FyZElkGAEgASgFEg0KBWNvdW50GAIgASgFInwKCEhl" +
        "cm9JbmZvEg4KBmhlcm9JZBgBIAEoBRIKCgJocBgCIAEoBRINCgVocE1heBgDIAEoBRIK" +
        "CgJtcBgEIAEoBRINCgVtcE1heBgFIAEoBRINCgVsZXZlbBgGIAEoBRILCgNleHAYByAB" +
        "KAUSDgoGZXhwTWF4GAggASgFIh4KDVVwZ3JhZGVDaG9pY2USDQoFQ2FyZHMYASADKAUi" +
        "MwoLQWJpbGl0eUluZm8SEgoKYWJsaWxpdHlJZBgBIAEoBRIQCghjb2xkRG93bhgCIAEo" +
        "BSLBBQoNQWR2ZW50dXJlSW5mbxIKCgJpZBgBIAEoBRIlCghoZXJvSW5mbxgCIAEoCzIT" +
        "LmFkdmVudHVyZS5IZXJvSW5mbxImCgljYXJkSW5mb3MYAyADKAsyEy5hZHZlbnR1cmUu" +
        "Q2FyZEluZm8SJgoJY2VsbEluZm9zGAQgAygLMhMuYWR2ZW50dXJlLkNlbGxJbmZvEhEK" +
        "CWNlbGxDb3VudBgFIAEoBRIjCgZlcXVpcHMYBiADKAsyEy5hZHZlbnR1cmUuQ2FyZElu" +
        "Zm8SEgoKZXF1aXBDb3VudBgHIAEoBRIiCgVpdGVtcxgIIAMoCzITLmFkdmVudHVyZS5D" +
        "YXJkSW5mbxIRCglpdGVtQ291bnQYCSABKAUSDAoEY29pbhgKIAEoBRINCgVzY29yZRgL" +
        "IAEoBRIvCg11cGdyYWRlQ2hvaWNlGAwgAygLMhguYWR2ZW50dXJlLlVwZ3JhZGVDaG9p" +
        "Y2USDgoGaXNUYXNrGA0gASgIEiYKCXJ1bmVJbmZvcxgOIAMoCzITLmFkdmVudHVyZS5S" +
        "dW5lSW5mbxIVCg1vZmZlcmluZ1RpbWVzGA8gASgFEhgKEG1heE9mZmVyaW5nVGltZXMY" +
        "ECABKAUSIAoIZ290SXRlbXMYESADKAsyDi5pdGVtLkl0ZW1JbmZvEisKC2FiaWxpdHlJ" +
        "bmZvGBIgASgLMhYuYWR2ZW50dXJlLkFiaWxpdHlJbmZvEg8KB2lzR3VpZGUYEyABKAgS" +
        "KQoMcHJldmlld0NlbGxzGBQgAygLMhMuYWR2ZW50dXJlLkNlbGxJbmZvEhMKC3Jlc3Vt" +
        "ZUNvdW50GBUgASgFEhUKDXdhaXRGb3JSZXN1bWUYFiABKAgSGQoRY3VyQmF0dGxlQ2Vs" +
        "bEd1aWQYFyABKAUSEAoIY3VyRmxvb3IYGCABKAUSDwoHaXNQYXVzZRgZIAEoCCJSChJB" +
        "ZHZlbnR1cmVMZXZlbEluZm8SCgoCaWQYASABKAUSDAoEYm9zcxgCIAEoBRITCgtwcm9m" +
        "ZXNzaW9ucxgDIAMoBRINCgVzY29yZRgEIAEoBSJGChFTMkNBZHZlbnR1cmVMZXZlbBIx" +
        "CgpsZXZlbEluZm9zGAEgAygLMh0uYWR2ZW50dXJlLkFkdmVudHVyZUxldmVsSW5mbyI6" +
        "ChBTMkNBZHZlbnR1cmVJbmZvEiYKBGluZm8YASABKAsyGC5hZHZlbnR1cmUuQWR2ZW50" +
        "dXJlSW5mbyIvChFDMlNFbnRlckFkdmVudHVyZRIKCgJpZBgBIAEoBRIOCgZoZXJvSWQY" +
        "AiABKAUiTgoRUzJDRW50ZXJBZHZlbnR1cmUSEQoJZXJyb3JDb2RlGAEgASgFEiYKBGlu" +
        "Zm8YAiABKAsyGC5hZHZlbnR1cmUuQWR2ZW50dXJlSW5mbyI2CgxTMkNBZHZlbnR1cmUS" +
        "JgoEaW5mbxgBIAEoCzIYLmFkdmVudHVyZS5BZHZlbnR1cmVJbmZvIjAKC0MyU0RvT3B0" +
        "aW9uEgwKBGd1aWQYASABKAUSEwoLb3B0aW9uSW5kZXgYAiABKAUiIAoLUzJDRG9PcHRp" +
        "b24SEQoJZXJyb3JDb2RlGAEgASgFIhQKEkMyU0dpdmVVcEFkdmVudHVyZSITChFDMlNQ" +
        "YXVzZUFkdmVudHVyZSISChBTMkNBZHZlbnR1cmVGYWlsIjIKD1MyQ0FkdmVudHVyZVdp" +
        "bhINCgVzY29yZRgBIAEoBRIQCghtb25zdGVycxgCIAMoBSI8ChZDMlNBZHZlbnR1cmVD" +
        "aG9vc2VDYXJkEhAKCGNlbGxHdWlkGAEgASgFEhAKCGNhcmRHdWlkGAIgASgFIkAKFlMy" +
        "Q1VwZGF0ZUFkdmVudHVyZUluZm8SJgoEaW5mbxgBIAEoCzIYLmFkdmVudHVyZS5BZHZl" +
        "bnR1cmVJbmZvIjsKF0MyU0FkdmVudHVyZVVwZ3JhZGVDYXJkEhAKCGNlbGxHdWlkGAEg" +
        "ASgFEg4KBmNhcmRJZBgCIAEoBSI6ChZDMlNBZHZlbnR1cmVEZWxldGVDYXJkEhAKCGNl" +
        "bGxHdWlkGAEgASgFEg4KBmNhcmRJZBgCIAEoBSIqChhDMlNBZHZlbnR1cmVVcGdyYWRl" +
        "QXdhcmQSDgoGY2FyZElkGAEgASgFIhYKFEMyU0FkdmVudHVyZU9mZmVyaW5nIiIKFFMy" +
        "Q0FkdmVudHVyZU9mZmVyaW5nEgoKAmlkGAEgASgFIj8KEFMyQ0FkdmVudHVyZURyb3AS" +
        "HQoFaXRlbXMYASADKAsyDi5pdGVtLkl0ZW1JbmZvEgwKBGNvaW4YAiABKAUiHwoNQzJT" +
        "VXNlQWJpbGl0eRIOCgZwYXJhbTEYASABKAUiDwoNUzJDUmVzZXRDZWxscyIvCgxDMlNF" +
        "cXVpcENhcmQSDgoGY2FyZElkGAEgASgFEg8KB2lzRXF1aXAYAiABKAgiJgoSQzJTQWR2" +
        "ZW50dXJlUmVzdW1lEhAKCGlzUmVzdW1lGAEgASgIIiQKElMyQ0FkdmVudHVyZVJlc3Vt" +
        "ZRIOCgZyZXN1bHQYASABKAgiIAoQUzJDV2luQmF0dGxlQ2VsbBIMCgRndWlkGAEgASgF" +
        "IhMKEVMyQ1BhdXNlQWR2ZW50dXJlQgtaBnByb3Rvc6oCAGIGcHJvdG8z"), new Google.Protobuf.Reflection.FileDescriptor[] { global::ItemReflection.Descriptor, }, new Google.Protobuf.Reflection.GeneratedClrTypeInfo(null, new Google.Protobuf.Reflection.GeneratedClrTypeInfo[] {
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::CellCard), global::CellCard.Parser, new[]{ "Guid", "CardId", "Price" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::RuneInfo), global::RuneInfo.Parser, new[]{ "RuneId", "Level" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::CellInfo), global::CellInfo.Parser, new[]{ "Guid", "CellId", "MonsterId", "IsBoss", "UseCount", "Cards", "Price", "IsFirstMeet" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::CardInfo), global::CardInfo.Parser, new[]{ "CardId", "Count" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::HeroInfo), global::HeroInfo.Parser, new[]{ "HeroId", "Hp", "HpMax", "Mp", "MpMax", "Level", "Exp", "ExpMax" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::UpgradeChoice), global::UpgradeChoice.Parser, new[]{ "Cards" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::AbilityInfo), global::AbilityInfo.Parser, new[]{ "AblilityId", "ColdDown" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::AdventureInfo), global::AdventureInfo.Parser, new[]{ "Id", "HeroInfo", "CardInfos", "CellInfos", "CellCount", "Equips", "EquipCount", "Items", "ItemCount", "Coin", "Score", "UpgradeChoice", "IsTask", "RuneInfos", "OfferingTimes", "MaxOfferingTimes", "GotItems", "AbilityInfo", "IsGuide", "PreviewCells", "ResumeCount", "WaitForResume", "CurBattleCellGuid", "CurFloor", "IsPause" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::AdventureLevelInfo), global::AdventureLevelInfo.Parser, new[]{ "Id", "Boss", "Professions", "Score" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureLevel), global::S2CAdventureLevel.Parser, new[]{ "LevelInfos" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureInfo), global::S2CAdventureInfo.Parser, new[]{ "Info" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SEnterAdventure), global::C2SEnterAdventure.Parser, new[]{ "Id", "HeroId" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CEnterAdventure), global::S2CEnterAdventure.Parser, new[]{ "ErrorCode", "Info" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventure), global::S2CAdventure.Parser, new[]{ "Info" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SDoOption), global::C2SDoOption.Parser, new[]{ "Guid", "OptionIndex" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CDoOption), global::S2CDoOption.Parser, new[]{ "ErrorCode" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SGiveUpAdventure), global::C2SGiveUpAdventure.Parser, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SPauseAdventure), global::C2SPauseAdventure.Parser, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureFail), global::S2CAdventureFail.Parser, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureWin), global::S2CAdventureWin.Parser, new[]{ "Score", "Monsters" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureChooseCard), global::C2SAdventureChooseCard.Parser, new[]{ "CellGuid", "CardGuid" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CUpdateAdventureInfo), global::S2CUpdateAdventureInfo.Parser, new[]{ "Info" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureUpgradeCard), global::C2SAdventureUpgradeCard.Parser, new[]{ "CellGuid", "CardId" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureDeleteCard), global::C2SAdventureDeleteCard.Parser, new[]{ "CellGuid", "CardId" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureUpgradeAward), global::C2SAdventureUpgradeAward.Parser, new[]{ "CardId" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureOffering), global::C2SAdventureOffering.Parser, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureOffering), global::S2CAdventureOffering.Parser, new[]{ "Id" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureDrop), global::S2CAdventureDrop.Parser, new[]{ "Items", "Coin" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SUseAbility), global::C2SUseAbility.Parser, new[]{ "Param1" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CResetCells), global::S2CResetCells.Parser, null, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SEquipCard), global::C2SEquipCard.Parser, new[]{ "CardId", "IsEquip" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::C2SAdventureResume), global::C2SAdventureResume.Parser, new[]{ "IsResume" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CAdventureResume), global::S2CAdventureResume.Parser, new[]{ "Result" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CWinBattleCell), global::S2CWinBattleCell.Parser, new[]{ "Guid" }, null, null, null),
            new Google.Protobuf.Reflection.GeneratedClrTypeInfo(typeof(global::S2CPauseAdventure), global::S2CPauseAdventure.Parser, null, null, null, null)
        }));
    }
}
