/*
 * Declares a protobuf descriptor registry and one message type, EmployeeInfo, which holds two
 * int32 fields. PlayerReflection builds a single FileDescriptor from an embedded base64 blob that
 * depends on ItemReflection's descriptor. It binds each listed CLR type to its parser and its
 * property names, in the order they appear. EmployeeInfo takes its own descriptor from slot 0 of
 * that list, so reading it runs PlayerReflection's static initialization first. EmployeeInfo
 * follows proto3 rules: zero values are skipped on write, size, merge and hash. Unrecognized wire
 * fields are kept in an unknown-field set and carried through clone, merge, equality and
 * re-serialization.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// Holds the file-level descriptor that the message classes in this document index into for their
/// own descriptors.
/// </summary>
public static class PlayerReflection {

  #region Descriptor
  /// <summary>
  /// The static constructor has finished before this getter returns, because the runtime runs it on
  /// first access to any static member, so callers see the assigned descriptor.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  /// <summary>
  /// Assigned exactly once, inside the static constructor, and never written again afterwards.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// Ordering matters here: ItemReflection.Descriptor is read as a dependency, which runs that
  /// class's initializer first, and fields in this file that reference item types resolve against
  /// it.
  /// </summary>
  static PlayerReflection() {
    // The chunks are concatenated into one base64 string and decoded into the serialized
    // descriptor bytes; Convert.FromBase64String throws FormatException on malformed input, which
    // would make the type initializer fail.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CgxwbGF5ZXIucHJvdG8SBnBsYXllchoKaXRlbS5wcm90byIpCgxFbXBsb3ll",
          "ZUluZm8SCgoCaWQYASABKAUSDQoFbGV2ZWwYAiABKAUiWQoNUnVuZVN0b25l",
          "SW5mbxIKCgJpZBgBIAEoBRINCgVsZXZlbBgCIAEoBRILCgNleHAYAyABKAUS",
          "DAoEZ3VpZBgEIAEoBRISCgplcXVpcENvdW50GAUgASgFIlQKDEJ1aWxkaW5n",
          "SW5mbxIKCgJpZBgBIAEoBRINCgVsZXZlbBgCIAEoBRIRCgliZWdpblRpbWUY",
          "AyABKAMSFgoOYWNjdW11bGF0ZUdvbGQYBCABKAUiJAoHQm94SW5mbxIKCgJp",
          "ZBgBIAEoBRINCgVjb3VudBgCIAEoBSKQAQoKUGxheWVySGVybxIKCgJpZBgB",
          "IAEoBRIQCghlbXBsb3llZRgCIAEoBRITCgtkYW1hZ2VMZXZlbBgDIAEoBRIT",
          "CgtoZWFsdGhMZXZlbBgEIAEoBRISCgpydW5lU3RvbmUwGAUgASgFEhIKCnJ1",
          "bmVTdG9uZTEYBiABKAUSEgoKcnVuZVN0b25lMhgHIAEoBSI7CglNb250aENh",
          "cmQSCgoCaWQYASABKAUSDAoEdGltZRgCIAEoAxIUCgxyZWNlaXZlZFRpbWUY",
          "AyABKAMiLgoKU2lnbkluSW5mbxIMCgRkYXlzGAEgASgFEhIKCnNpZ25JblRp",
          "bWUYAiABKAMihwQKClBsYXllckluZm8SDAoEbmFtZRgBIAEoCRIPCgdkaWFt",
          "b25kGAIgASgFEgwKBGdvbGQYAyABKAUSGgoScmVzdXJnZW5jZU1lZGljaW5l",
          "GAQgASgFEhQKDGFyZW5hVGlja2V0cxgFIAEoBRIQCghkbWdMZXZlbBgGIAEo",
          "BRIPCgdocExldmVsGAcgASgFEicKCWJ1aWxkaW5ncxgIIAMoCzIULnBsYXll",
          "ci5CdWlsZGluZ0luZm8SIgoGaGVyb2VzGAkgAygLMhIucGxheWVyLlBsYXll",
          "ckhlcm8SKQoKcnVuZVN0b25lcxgKIAMoCzIVLnBsYXllci5SdW5lU3RvbmVJ",
          "bmZvEicKCWVtcGxveWVlcxgLIAMoCzIULnBsYXllci5FbXBsb3llZUluZm8S",
          "FAoMZW1wbG95ZWVDb2luGAwgASgFEh0KBWl0ZW1zGA0gAygLMg4uaXRlbS5J",
          "dGVtSW5mbxIeCgVib3hlcxgOIAMoCzIPLnBsYXllci5Cb3hJbmZvEh0KBWdp",
          "ZnRzGA8gAygLMg4uaXRlbS5JdGVtSW5mbxITCgtmaXJzdENoYXJnZRgQIAMo",
          "BRIlCgptb250aENhcmRzGBEgAygLMhEucGxheWVyLk1vbnRoQ2FyZBImCgpz",
          "aWduSW5JbmZvGBIgASgLMhIucGxheWVyLlNpZ25JbkluZm8iMQoNUzJDUGxh",
          "eWVySW5mbxIgCgRpbmZvGAEgASgLMhIucGxheWVyLlBsYXllckluZm8iKwoU",
          "UzJDVXBkYXRlRmlyc3RDaGFyZ2USEwoLZmlyc3RDaGFyZ2UYASADKAUifAoT",
          "UzJDVXBkYXRlUGxheWVyQ29pbhIPCgdkaWFtb25kGAEgASgFEgwKBGdvbGQY",
          "AiABKAUSGgoScmVzdXJnZW5jZU1lZGljaW5lGAMgASgFEhQKDGFyZW5hVGlj",
          "a2V0cxgEIAEoBRIUCgxlbXBsb3llZUNvaW4YBSABKAUiJwoRQzJTVW5sb2Nr",
          "QnVpbGRpbmcSEgoKYnVpbGRpbmdJZBgBIAEoBSIoChJDMlNVcGdyYWRlQnVp",
          "bGRpbmcSEgoKYnVpbGRpbmdJZBgBIAEoBSI7ChFTMkNVcGRhdGVCdWlsZGlu",
          "ZxImCghidWlsZGluZxgBIAEoCzIULnBsYXllci5CdWlsZGluZ0luZm8iIwoN",
          "QzJTVW5sb2NrSGVybxISCgpidWlsZGluZ0lkGAEgASgFIjEKDVMyQ1VwZGF0",
          "ZUhlcm8SIAoEaGVybxgBIAEoCzISLnBsYXllci5QbGF5ZXJIZXJvIjoKElMy",
          "Q1VwZGF0ZVJ1bmVTdG9uZRIkCgVzdG9uZRgBIAEoCzIVLnBsYXllci5SdW5l",
          "U3RvbmVJbmZvIjwKE1MyQ1VwZGF0ZVJ1bmVTdG9uZXMSJQoGc3RvbmVzGAEg",
          "AygLMhUucGxheWVyLlJ1bmVTdG9uZUluZm8iIgoSUzJDUmVtb3ZlUnVuZVN0",
          "b25lEgwKBGd1aWQYASABKAUiMwoUQzJTUnVuZVN0b25lQ29tcG91bmQSDAoE",
          "Z3VpZBgBIAEoBRINCgVndWlkcxgCIAMoBSIkChRTMkNSdW5lU3RvbmVDb21w",
          "b3VuZBIMCgRjb2RlGAEgASgFIjUKEUMyU0VxdWlwUnVuZVN0b25lEg4KBmhl",
          "cm9JZBgBIAEoBRIQCghydW5lR3VpZBgCIAEoBSIfChFDMlNVbmxvY2tFbXBs",
          "b3llZRIKCgJpZBgBIAEoBSI3ChFTMkNVcGRhdGVFbXBsb3llZRIiCgRpbmZv",
          "GAEgASgLMhQucGxheWVyLkVtcGxveWVlSW5mbyI2ChBDMlNFcXVpcEVtcGxv",
          "eWVlEg4KBmhlcm9JZBgBIAEoBRISCgplbXBsb3llZUlkGAIgASgFIiAKEkMy",
          "U1VwZ3JhZGVFbXBsb3llZRIKCgJpZBgBIAEoBSItCg1TMkNVcGRhdGVJdGVt",
          "EhwKBGluZm8YASABKAsyDi5pdGVtLkl0ZW1JbmZvIi0KDFMyQ1VwZGF0ZUJv",
          "eBIdCgRpbmZvGAEgASgLMg8ucGxheWVyLkJveEluZm8iNQoOQzJTVXBncmFk",
          "ZUhlcm8SDgoGaGVyb0lkGAEgASgFEhMKC2RtZ09ySGVhbHRoGAIgASgIIhwK",
          "DkMyU09wZW5SdW5lQm94EgoKAmlkGAEgASgFIiEKDlMyQ09wZW5SdW5lQm94",
          "Eg8KB3J1bmVJZHMYASADKAUiEwoRQzJTT3BlbkFsbFJ1bmVCb3giKgoNQzJT",
          "QnV5UnVuZUJveBIKCgJpZBgBIAEoBRINCgVjb3VudBgCIAEoBSIqCg1TMkNC",
          "dXlSdW5lQm94EgoKAmlkGAEgASgFEg0KBWNvdW50GAIgASgFIg4KDEMyU0hl",
          "YXJ0YmVhdCIdCg1DMlNDaGFuZ2VOYW1lEgwKBG5hbWUYASABKAkiMAoNUzJD",
          "Q2hhbmdlTmFtZRIRCgllcnJvckNvZGUYASABKAUSDAoEbmFtZRgCIAEoCSIu",
          "Cg1TMkNHaWZ0Q2VudGVyEh0KBWl0ZW1zGAEgAygLMg4uaXRlbS5JdGVtSW5m",
          "byIQCg5DMlNSZWNlaXZlR2lmdCIQCg5DMlNSZWNlaXZlR29sZCIjChBTMkND",
          "aGFyZ2VTdWNjZXNzEg8KB2RpYW1vbmQYASABKAUiGgoKQzJTQnV5R29sZBIM",
          "CgRnb2xkGAEgASgFIiEKE0MyU1JlY2VpdmVNb250aENhcmQSCgoCaWQYASAB",
          "KAUiOgoSUzJDVXBkYXRlTW9udGhDYXJkEiQKCW1vbnRoQ2FyZBgBIAEoCzIR",
          "LnBsYXllci5Nb250aENhcmQiCwoJQzJTU2lnbkluIjcKE1MyQ1VwZGF0ZVNp",
          "Z25JbkluZm8SIAoEaW5mbxgBIAEoCzISLnBsYXllci5TaWduSW5JbmZvIhcK",
          "FUMyU1J1bmVDb21wb3VuZE9uZWtleUILWgZwcm90b3OqAgBiBnByb3RvMw=="));
    // Each inner entry pairs a CLR type and its parser with the property names for that message's
    // fields. The outer null means no file-level enums, and each trailing null means no oneofs,
    // nested enums or nested messages. Entries passing null for names, such as C2SHeartbeat, have
    // no fields. The list position must match the message's position in the descriptor, because
    // classes read MessageTypes by fixed index.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::ItemReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::EmployeeInfo), global::EmployeeInfo.Parser, new[]{ "Id", "Level" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::RuneStoneInfo), global::RuneStoneInfo.Parser, new[]{ "Id", "Level", "Exp", "Guid", "EquipCount" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BuildingInfo), global::BuildingInfo.Parser, new[]{ "Id", "Level", "BeginTime", "AccumulateGold" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::BoxInfo), global::BoxInfo.Parser, new[]{ "Id", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PlayerHero), global::PlayerHero.Parser, new[]{ "Id", "Employee", "DamageLevel", "HealthLevel", "RuneStone0", "RuneStone1", "RuneStone2" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::MonthCard), global::MonthCard.Parser, new[]{ "Id", "Time", "ReceivedTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::SignInInfo), global::SignInInfo.Parser, new[]{ "Days", "SignInTime" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::PlayerInfo), global::PlayerInfo.Parser, new[]{ "Name", "Diamond", "Gold", "ResurgenceMedicine", "ArenaTickets", "DmgLevel", "HpLevel", "Buildings", "Heroes", "RuneStones", "Employees", "EmployeeCoin", "Items", "Boxes", "Gifts", "FirstCharge", "MonthCards", "SignInInfo" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CPlayerInfo), global::S2CPlayerInfo.Parser, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateFirstCharge), global::S2CUpdateFirstCharge.Parser, new[]{ "FirstCharge" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdatePlayerCoin), global::S2CUpdatePlayerCoin.Parser, new[]{ "Diamond", "Gold", "ResurgenceMedicine", "ArenaTickets", "EmployeeCoin" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUnlockBuilding), global::C2SUnlockBuilding.Parser, new[]{ "BuildingId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUpgradeBuilding), global::C2SUpgradeBuilding.Parser, new[]{ "BuildingId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateBuilding), global::S2CUpdateBuilding.Parser, new[]{ "Building" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUnlockHero), global::C2SUnlockHero.Parser, new[]{ "BuildingId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateHero), global::S2CUpdateHero.Parser, new[]{ "Hero" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateRuneStone), global::S2CUpdateRuneStone.Parser, new[]{ "Stone" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateRuneStones), global::S2CUpdateRuneStones.Parser, new[]{ "Stones" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CRemoveRuneStone), global::S2CRemoveRuneStone.Parser, new[]{ "Guid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SRuneStoneCompound), global::C2SRuneStoneCompound.Parser, new[]{ "Guid", "Guids" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CRuneStoneCompound), global::S2CRuneStoneCompound.Parser, new[]{ "Code" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SEquipRuneStone), global::C2SEquipRuneStone.Parser, new[]{ "HeroId", "RuneGuid" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUnlockEmployee), global::C2SUnlockEmployee.Parser, new[]{ "Id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateEmployee), global::S2CUpdateEmployee.Parser, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SEquipEmployee), global::C2SEquipEmployee.Parser, new[]{ "HeroId", "EmployeeId" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUpgradeEmployee), global::C2SUpgradeEmployee.Parser, new[]{ "Id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateItem), global::S2CUpdateItem.Parser, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateBox), global::S2CUpdateBox.Parser, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SUpgradeHero), global::C2SUpgradeHero.Parser, new[]{ "HeroId", "DmgOrHealth" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SOpenRuneBox), global::C2SOpenRuneBox.Parser, new[]{ "Id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2COpenRuneBox), global::S2COpenRuneBox.Parser, new[]{ "RuneIds" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SOpenAllRuneBox), global::C2SOpenAllRuneBox.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SBuyRuneBox), global::C2SBuyRuneBox.Parser, new[]{ "Id", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CBuyRuneBox), global::S2CBuyRuneBox.Parser, new[]{ "Id", "Count" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SHeartbeat), global::C2SHeartbeat.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SChangeName), global::C2SChangeName.Parser, new[]{ "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CChangeName), global::S2CChangeName.Parser, new[]{ "ErrorCode", "Name" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CGiftCenter), global::S2CGiftCenter.Parser, new[]{ "Items" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveGift), global::C2SReceiveGift.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveGold), global::C2SReceiveGold.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CChargeSuccess), global::S2CChargeSuccess.Parser, new[]{ "Diamond" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SBuyGold), global::C2SBuyGold.Parser, new[]{ "Gold" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveMonthCard), global::C2SReceiveMonthCard.Parser, new[]{ "Id" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateMonthCard), global::S2CUpdateMonthCard.Parser, new[]{ "MonthCard" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SSignIn), global::C2SSignIn.Parser, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateSignInInfo), global::S2CUpdateSignInInfo.Parser, new[]{ "Info" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::C2SRuneCompoundOnekey), global::C2SRuneCompoundOnekey.Parser, null, null, null, null)
          }));
  }
  #endregion

}
#region Messages
/// <summary>
/// A message with two int32 fields, Id (field 1) and Level (field 2), whose zero values are treated
/// as absent on the wire.
/// </summary>
public sealed class EmployeeInfo : pb::IMessage<EmployeeInfo> {
  /// <summary>
  /// Stays null until a tag outside cases 8 and 16 is parsed or merged in; its contents are written
  /// back out after the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pb::MessageParser<EmployeeInfo> Parser { get { return _parser; } }
  /// <summary>
  /// The factory makes a new empty instance for each parse, so parsed messages never share state
  /// through the parser.
  /// </summary>
  private static readonly pb::MessageParser<EmployeeInfo> _parser = new pb::MessageParser<EmployeeInfo>(() => new EmployeeInfo());

  [global::System.Diagnostics.DebuggerNonUserCode]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is this message's position in the file descriptor's message list and must stay
    // aligned with the first GeneratedClrTypeInfo entry.
    get { return global::PlayerReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public EmployeeInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public EmployeeInfo(EmployeeInfo other) : this() {
    id_ = other.id_;
    level_ = other.level_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public EmployeeInfo Clone() {
    return new EmployeeInfo(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// Holds field 1; 0 is both the default and the "not set" value, so an explicit 0 is
  /// indistinguishable from absence after a round trip.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Id {
    get { return id_; }
    // Any int is accepted, including negatives, which int32 encoding writes as a 10-byte varint.
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 2;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCode]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    // The 'as' cast yields null for any other type, and the typed overload then returns false.
    return Equals(other as EmployeeInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(EmployeeInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Known fields are compared first; the static object.Equals then treats two null unknown-field
    // sets as equal and a null set against a non-null one as unequal.
    if (Id != other.Id) return false;
    if (Level != other.Level) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in only non-zero fields, so a default instance hashes to 1.
    // Int32.GetHashCode is the value itself, so Id=3 with Level=0 gives 1^3 = 2.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    // Produces a JSON rendering of the message, intended for logs and debugging rather than for
    // data exchange.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields equal to 0 are omitted entirely. Tag 8 is (1 << 3) | 0, meaning field 1 with varint
    // wire type, and tag 16 is (2 << 3) | 0 for field 2. Unknown fields are written last.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (Level != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Level);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    // This must match WriteTo byte for byte. Each tag costs 1 byte because both tags are below
    // 128. For example, Id=300 adds 1 + 2 = 3 bytes, since 300 needs two varint bytes, and
    // Level=-1 adds 1 + 10 = 11.
    int size = 0;
    if (Id != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(EmployeeInfo other) {
    if (other == null) {
      return;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    // The source's unknown fields are added to this instance's set, creating the set if it was
    // null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(pb::CodedInputStream input) {
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        // Any tag other than 8 or 16 lands here, including field 1 or 2 sent with a non-varint
        // wire type. The field is stored as unknown rather than raising an error.
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a field appears more than once in the stream, each read overwrites the previous
          // value, so the last occurrence wins.
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Level = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion

#endregion Designer generated code
