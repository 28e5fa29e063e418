/*
 * Holds the dungeon messages' file descriptor, built from serialized descriptor bytes together
 * with the CLR types that back each message. C# runs the static constructor once, on the first use
 * of the class, so the first read of Descriptor pays the whole cost and every later read returns
 * the same instance. Building it reads AdventureReflection.Descriptor, which runs that class's own
 * static constructor first.
 */
using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// Holds the descriptor of dungeon.proto: the messages of dungeon_ext.proto in their order, with
/// DungeonData, DungeonReward and S2CDungeonData at 3 to 5, where the classes in DungeonGen.cs look.
/// Built once, with the adventure file's descriptor for CardInfo.
/// </summary>
public static class DungeonReflection {
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned only in the static constructor, which runs before any member of the class is used, so
  /// Descriptor never returns it unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  static DungeonReflection() {
    // The concatenated pieces form one base64 string; decoding it gives the serialized file
    // descriptor, which FromGeneratedCode pairs message by message, in order, with the type list
    // below.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "Cg1kdW5nZW9uLnByb3RvEgdkdW5nZW9uGg9hZHZlbnR1cmUucHJvdG8iLwoS",
          "RHVuZ2VvbkRhaWx5UmV3YXJkEgwKBHJhbmsYASABKAUSCwoDZXhwGAIgASgF",
          "IlgKEkR1bmdlb25Nb250aFJld2FyZBIMCgRyYW5rGAEgASgFEhYKDmR1bmdl",
          "b25EaWFtb25kGAIgASgFEg8KB2RpYW1vbmQYAyABKAUSCwoDYm94GAQgASgF",
          "IjAKD0R1bmdlb25SYW5rRGF0YRIMCgRuYW1lGAEgASgJEg8KB2RpYW1vbmQY",
          "AiABKAUivwMKC0R1bmdlb25EYXRhEhkKEWN1ckNoYWxsZW5nZVRpbWVzGAEg",
          "ASgFEhkKEW1heENoYWxsZW5nZVRpbWVzGAIgASgFEhIKCmR1bmdlb25FeHAY",
          "AyABKAUSFgoOZHVuZ2VvbkRpYW1vbmQYBCABKAUSFAoMY3VycmVudExldmVs",
          "GAUgASgFEhIKCm1vbnN0ZXJJZHMYBiADKAUSFAoMdG90YWxEaWFtb25kGAcg",
          "ASgFEgwKBHJhbmsYCCABKAUSLgoOZGlhbW9uZFJld2FyZHMYCSADKAsyFi5k",
          "dW5nZW9uLkR1bmdlb25SZXdhcmQSKgoKZXhwUmV3YXJkcxgKIAMoCzIWLmR1",
          "bmdlb24uRHVuZ2VvblJld2FyZBIlCghiYWdDYXJkcxgLIAMoCzITLmFkdmVu",
          "dHVyZS5DYXJkSW5mbxIwCgtkYWlseVJld2FyZBgMIAEoCzIbLmR1bmdlb24u",
          "RHVuZ2VvbkRhaWx5UmV3YXJkEjAKC21vbnRoUmV3YXJkGA0gASgLMhsuZHVu",
          "Z2Vvbi5EdW5nZW9uTW9udGhSZXdhcmQSGQoRYnV5Q2hhbGxlbmdlVGltZXMY",
          "DiABKAUiKgoNRHVuZ2VvblJld2FyZBIKCgJpZBgBIAEoBRINCgV2YWx1ZRgC",
          "IAEoBSI0Cg5TMkNEdW5nZW9uRGF0YRIiCgRkYXRhGAEgASgLMhQuZHVuZ2Vv",
          "bi5EdW5nZW9uRGF0YSI5ChVDMlNCZWdpbkR1bmdlb25CYXR0bGUSEQoJaGVy",
          "b0luZGV4GAEgASgFEg0KBWxldmVsGAIgASgFIjYKFlMyQ0R1bmdlb25CYXR0",
          "bGVSZXN1bHQSDwoHZGlhbW9uZBgBIAEoBRILCgNleHAYAiABKAUiJQoUQzJT",
          "RXhjaGFuZ2VFeHBSZXdhcmQSDQoFaW5kZXgYASABKAUiKQoYQzJTRXhjaGFu",
          "Z2VEaWFtb25kUmV3YXJkEg0KBWluZGV4GAEgASgFIhAKDkMyU0R1bmdlb25S",
          "YW5rIjkKDlMyQ0R1bmdlb25SYW5rEicKBXJhbmtzGAEgAygLMhguZHVuZ2Vv",
          "bi5EdW5nZW9uUmFua0RhdGEiGAoWQzJTUmVjZWl2ZUR1bmdlb25EYWlseSIY",
          "ChZDMlNSZWNlaXZlRHVuZ2Vvbk1vbnRoIh0KG0MyU0R1bmdlb25CdXlDaGFs",
          "bGVuZ2VUaW1lc0ILWgZwcm90b3OqAgBiBnByb3RvMw=="));
    // The two nulls in the outer info mean the file declares no top-level enums or extensions.
    // Each inner entry pairs a message class with its parser and its property names in field
    // order, such as DungeonReward's Id and Value, and reflection finds the accessors by these
    // names. A null name list, as for C2SDungeonRank, marks a message with no fields. The last
    // four nulls of each entry stand for oneof names, nested enums, extensions and nested types.
    // Fifteen messages are listed, indexed 0 to 14 in this order.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::AdventureReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::DungeonDailyReward), global::DungeonDailyReward.Parser, new[]{ "Rank", "Exp" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DungeonMonthReward), global::DungeonMonthReward.Parser, new[]{ "Rank", "DungeonDiamond", "Diamond", "Box" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DungeonRankData), global::DungeonRankData.Parser, new[]{ "Name", "Diamond" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DungeonData), global::DungeonData.Parser, new[]{ "CurChallengeTimes", "MaxChallengeTimes", "DungeonExp", "DungeonDiamond", "CurrentLevel", "MonsterIds", "TotalDiamond", "Rank", "DiamondRewards", "ExpRewards", "BagCards", "DailyReward", "MonthReward", "BuyChallengeTimes" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::DungeonReward), global::DungeonReward.Parser, new[]{ "Id", "Value" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CDungeonData), global::S2CDungeonData.Parser, new[]{ "Data" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBeginDungeonBattle), global::C2SBeginDungeonBattle.Parser, new[]{ "HeroIndex", "Level" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CDungeonBattleResult), global::S2CDungeonBattleResult.Parser, new[]{ "Diamond", "Exp" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SExchangeExpReward), global::C2SExchangeExpReward.Parser, new[]{ "Index" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SExchangeDiamondReward), global::C2SExchangeDiamondReward.Parser, new[]{ "Index" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SDungeonRank), global::C2SDungeonRank.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CDungeonRank), global::S2CDungeonRank.Parser, new[]{ "Ranks" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveDungeonDaily), global::C2SReceiveDungeonDaily.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveDungeonMonth), global::C2SReceiveDungeonMonth.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SDungeonBuyChallengeTimes), global::C2SDungeonBuyChallengeTimes.Parser, null, null, null, null, null)
        }));
  }
}
