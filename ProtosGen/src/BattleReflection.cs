#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>Holder for reflection information generated from battle.proto</summary>
public static class BattleReflection {

  #region Descriptor
  /// <summary>
  /// Reading this property first forces the static constructor to finish, so callers see the fully
  /// linked descriptor. If construction threw, every access raises TypeInitializationException
  /// instead of returning null.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    // Hands back the same shared instance on every call, so all callers see one descriptor object.
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned once, inside the static constructor, and has no setter, so it cannot change after
  /// type initialization.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The CLR runs this at most once per application domain, before the first static member access,
  /// and blocks other threads until it completes. Initialization is therefore single and lazy
  /// without explicit locking.
  /// </summary>
  static BattleReflection() {
    // The chunks are joined before decoding, so where the literal is split has no effect. Editing
    // any character by hand either makes FromBase64String throw FormatException or yields bytes
    // that fail to parse as a descriptor.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CgxiYXR0bGUucHJvdG8SBmJhdHRsZSLXAgoLQmF0dGxlRXZlbnQSDAoEdHlw",
          "ZRgBIAEoBRIQCghpbnRQYXJhbRgCIAEoBRIVCg1pbnRBcnJheVBhcmFtGAMg",
          "AygFEhIKCmZsb2F0UGFyYW0YBCABKAISFwoPZmxvYXRBcnJheVBhcmFtGAUg",
          "AygCEikKCWRlY2tDYXJkcxgGIAMoCzIWLmJhdHRsZS5CYXR0bGVIYW5kQ2Fy",
          "ZBIoCghoYW5kQ2FyZBgHIAEoCzIWLmJhdHRsZS5CYXR0bGVIYW5kQ2FyZBIk",
          "CgZyZXN1bHQYCCABKAsyFC5iYXR0bGUuQmF0dGxlUmVzdWx0EiIKBXNraWxs",
          "GAkgASgLMhMuYmF0dGxlLkJhdHRsZVNraWxsEiAKBHJ1bmUYCiABKAsyEi5i",
          "YXR0bGUuQmF0dGxlUnVuZRIjCgZza2lsbHMYCyADKAsyEy5iYXR0bGUuQmF0",
          "dGxlU2tpbGwiOgoMQmF0dGxlUmVzdWx0EgwKBHR5cGUYASABKAUSDQoFc2Nv",
          "cmUYAiABKAUSDQoFaXNXaW4YAyABKAgiMAoLQmF0dGxlVG9rZW4SDwoHdG9r",
          "ZW5JZBgBIAEoBRIQCghpbnRQYXJhbRgCIAEoBSIvCg5CYXR0bGVEZWNrQ2Fy",
          "ZBIOCgZjYXJkSWQYASABKAUSDQoFY291bnQYAiABKAUiQgoLQmF0dGxlU2tp",
          "bGwSDwoHc2tpbGxJZBgBIAEoBRIQCghjb29sRG93bhgCIAEoBRIQCghpbnRU",
          "aW1lcxgDIAEoBSKcAQoOQmF0dGxlSGFuZENhcmQSDgoGY2FyZElkGAEgASgF",
          "Eg4KBmlzVGVtcBgCIAEoCBIQCghwcm9wZXJ0eRgDIAEoBRIPCgdhZGRDb3N0",
          "GAQgASgFEgwKBGd1aWQYBSABKAUSEwoLaXNGaXhlZENvc3QYBiABKAgSEgoK",
          "b3duZXJJbmRleBgHIAEoBRIQCghtdWx0aXBsZRgIIAEoBSI9CgpCYXR0bGVS",
          "dW5lEg4KBnJ1bmVJZBgBIAEoBRIQCghjb29sRG93bhgCIAEoBRINCgVsZXZl",
          "bBgDIAEoBSKHBQoMQmF0dGxlUGxheWVyEg0KBWluZGV4GAEgASgFEg4KBmhl",
          "cm9JZBgCIAEoBRIRCgltb25zdGVySWQYAyABKAUSKQoJaGFuZENhcmRzGAQg",
          "AygLMhYuYmF0dGxlLkJhdHRsZUhhbmRDYXJkEikKCWRlY2tDYXJkcxgFIAMo",
          "CzIWLmJhdHRsZS5CYXR0bGVIYW5kQ2FyZBIWCg5ncmF2ZXlhcmRDYXJkcxgG",
          "IAMoBRImCgZlcXVpcHMYByADKAsyFi5iYXR0bGUuQmF0dGxlSGFuZENhcmQS",
          "JQoFaXRlbXMYCCADKAsyFi5iYXR0bGUuQmF0dGxlSGFuZENhcmQSCgoCaHAY",
          "CSABKAUSDQoFaHBNYXgYCiABKAUSCgoCbXAYCyABKAUSDQoFbXBNYXgYDCAB",
          "KAUSDQoFbGV2ZWwYDSABKAUSIwoGdG9rZW5zGA4gAygLMhMuYmF0dGxlLkJh",
          "dHRsZVRva2VuEhAKCGlzSW5UdXJuGA8gASgIEhUKDWFkZERhbWFnZU9uY2UY",
          "ECABKAUSEwoLc2VsZWN0Q2FyZHMYESADKAUSIwoGc2tpbGxzGBIgAygLMhMu",
          "YmF0dGxlLkJhdHRsZVNraWxsEhYKDmNob29zZUNhcmRHdWlkGBMgASgFEgwK",
          "BGRlYWwYFCABKAUSIQoFcnVuZXMYFSADKAsyEi5iYXR0bGUuQmF0dGxlUnVu",
          "ZRIOCgZkbWdBZGQYFiABKAISDQoFaHBBZGQYFyABKAISKQoJaXRlbUNhcmRz",
          "GBggAygLMhYuYmF0dGxlLkJhdHRsZUhhbmRDYXJkEhEKCWhlcm9TdGF0ZRgZ",
          "IAEoBRIVCg1jaG9vc2VTa2lsbElkGBogASgFInwKCkJhdHRsZUluZm8SDAoE",
          "dHlwZRgBIAEoBRIlCgdwbGF5ZXJzGAIgAygLMhQuYmF0dGxlLkJhdHRsZVBs",
          "YXllchIMCgR0dXJuGAMgASgFEisKC2JhdHRsZUNhcmRzGAQgAygLMhYuYmF0",
          "dGxlLkJhdHRsZUhhbmRDYXJkIuIBChRCYXR0bGVUZXN0UGxheWVySW5mbxIl",
          "CgVjYXJkcxgBIAMoCzIWLmJhdHRsZS5CYXR0bGVEZWNrQ2FyZBIjCgZ0b2tl",
          "bnMYAiADKAsyEy5iYXR0bGUuQmF0dGxlVG9rZW4SJgoGZXF1aXBzGAMgAygL",
          "MhYuYmF0dGxlLkJhdHRsZURlY2tDYXJkEg4KBmhlcm9JZBgEIAEoBRIRCglt",
          "b25zdGVySWQYBSABKAUSCgoCaHAYBiABKAUSCgoCbXAYByABKAUSDAoEaXNB",
          "SRgIIAEoCBINCgVsZXZlbBgJIAEoBSJoCg1DMlNCYXR0bGVUZXN0EioKBHNl",
          "bGYYASABKAsyHC5iYXR0bGUuQmF0dGxlVGVzdFBsYXllckluZm8SKwoFZW5l",
          "bXkYAiABKAsyHC5iYXR0bGUuQmF0dGxlVGVzdFBsYXllckluZm8iEgoQQzJT",
          "QmF0dGxlRW5kVHVybiISChBDMlNCYXR0bGVTdWljaWRlIjIKDlMyQ0VudGVy",
          "QmF0dGxlEiAKBGluZm8YASABKAsyEi5iYXR0bGUuQmF0dGxlSW5mbyIxCg1T",
          "MkNCYXR0bGVJbmZvEiAKBGluZm8YASABKAsyEi5iYXR0bGUuQmF0dGxlSW5m",
          "byIzCg5TMkNCYXR0bGVFdmVudBIhCgRldnRzGAEgAygLMhMuYmF0dGxlLkJh",
          "dHRsZUV2ZW50IhoKCkMyU1VzZUNhcmQSDAoEZ3VpZBgBIAEoBSIbCgtDMlNV",
          "c2VFcXVpcBIMCgRndWlkGAEgASgFIjcKD1MyQ0JhdHRsZVJlc3VsdBIkCgZy",
          "ZXN1bHQYASABKAsyFC5iYXR0bGUuQmF0dGxlUmVzdWx0IiYKFEMyU0JhdHRs",
          "ZVNlbGVjdENhcmRzEg4KBmNhcmRJZBgBIAEoBSIkChFDMlNVc2VCYXR0bGVT",
          "a2lsbBIPCgdza2lsbElkGAEgASgFIiMKE0MyU0JhdHRsZUNob29zZUNhcmQS",
          "DAoEZ3VpZBgBIAEoBSIiChBDMlNVc2VCYXR0bGVSdW5lEg4KBnJ1bmVJZBgB",
          "IAEoBUILWgZwcm90b3OqAgBiBnByb3RvMw=="));
    // The empty FileDescriptor array declares that this file depends on no other descriptors, so
    // the serialized data must not reference outside types. The leading null in the outer
    // GeneratedClrTypeInfo means the file declares no top-level enum types to bind. The inner
    // array has one entry per message, paired with the descriptor's messages by position, so its
    // order must match the blob. Each entry gives the CLR type, its static parser and the C#
    // property names for its fields in field order. For example, BattleHandCard lists eight names,
    // CardId through Multiple, and each name is bound by reflection to the matching field.
    // C2SBattleEndTurn and C2SBattleSuicide pass null because they carry no fields. The three
    // trailing nulls mean no oneofs, nested enums or nested messages. Changing a message means
    // regenerating the blob and this table together, or the pairing breaks at load time.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleEvent), global::BattleEvent.Parser, new[]{ "Type", "IntParam", "IntArrayParam", "FloatParam", "FloatArrayParam", "DeckCards", "HandCard", "Result", "Skill", "Rune", "Skills" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleResult), global::BattleResult.Parser, new[]{ "Type", "Score", "IsWin" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleToken), global::BattleToken.Parser, new[]{ "TokenId", "IntParam" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleDeckCard), global::BattleDeckCard.Parser, new[]{ "CardId", "Count" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleSkill), global::BattleSkill.Parser, new[]{ "SkillId", "CoolDown", "IntTimes" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleHandCard), global::BattleHandCard.Parser, new[]{ "CardId", "IsTemp", "Property", "AddCost", "Guid", "IsFixedCost", "OwnerIndex", "Multiple" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleRune), global::BattleRune.Parser, new[]{ "RuneId", "CoolDown", "Level" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattlePlayer), global::BattlePlayer.Parser, new[]{ "Index", "HeroId", "MonsterId", "HandCards", "DeckCards", "GraveyardCards", "Equips", "Items", "Hp", "HpMax", "Mp", "MpMax", "Level", "Tokens", "IsInTurn", "AddDamageOnce", "SelectCards", "Skills", "ChooseCardGuid", "Deal", "Runes", "DmgAdd", "HpAdd", "ItemCards", "HeroState", "ChooseSkillId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleInfo), global::BattleInfo.Parser, new[]{ "Type", "Players", "Turn", "BattleCards" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::BattleTestPlayerInfo), global::BattleTestPlayerInfo.Parser, new[]{ "Cards", "Tokens", "Equips", "HeroId", "MonsterId", "Hp", "Mp", "IsAI", "Level" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBattleTest), global::C2SBattleTest.Parser, new[]{ "Self", "Enemy" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBattleEndTurn), global::C2SBattleEndTurn.Parser, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBattleSuicide), global::C2SBattleSuicide.Parser, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CEnterBattle), global::S2CEnterBattle.Parser, new[]{ "Info" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CBattleInfo), global::S2CBattleInfo.Parser, new[]{ "Info" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CBattleEvent), global::S2CBattleEvent.Parser, new[]{ "Evts" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SUseCard), global::C2SUseCard.Parser, new[]{ "Guid" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SUseEquip), global::C2SUseEquip.Parser, new[]{ "Guid" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CBattleResult), global::S2CBattleResult.Parser, new[]{ "Result" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBattleSelectCards), global::C2SBattleSelectCards.Parser, new[]{ "CardId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SUseBattleSkill), global::C2SUseBattleSkill.Parser, new[]{ "SkillId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBattleChooseCard), global::C2SBattleChooseCard.Parser, new[]{ "Guid" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SUseBattleRune), global::C2SUseBattleRune.Parser, new[]{ "RuneId" }, null, null, null)
        }));
  }
  #endregion

}
#endregion Designer generated code
