/*
 * Decodes a serialized protobuf file description embedded as base64 and binds each message it
 * declares to a C# class, that class's parser and its property names. This lets Google.Protobuf
 * reflection and JSON formatting work on those classes.
 */
using pbr = global::Google.Protobuf.Reflection;

/// <summary>
/// Holds the descriptor of miner.proto: the messages of miner_ext.proto in their order, then
/// S2CReceiveMiner at 5, where its class in ProtosGen looks. Built once, before first use.
/// </summary>
public static class MinerReflection {
  /// <summary>
  /// Reading this runs the static constructor if it has not run yet, so callers get the built
  /// descriptor.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }
  private static pbr::FileDescriptor descriptor;

  static MinerReflection() {
    // The base64 pieces join into one serialized FileDescriptorProto before decoding; editing any
    // piece changes the messages described.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CgttaW5lci5wcm90bxIFbWluZXIiLgoNTWluZXJTbG90RGF0YRIKCgJpZBgB",
          "IAEoBRIRCgliZWdpblRpbWUYAiABKAMiQwoJTWluZXJEYXRhEiMKBXNsb3Rz",
          "GAEgAygLMhQubWluZXIuTWluZXJTbG90RGF0YRIRCglzbG90Q291bnQYAiAB",
          "KAUiNAoSUzJDVXBkYXRlTWluZXJEYXRhEh4KBGRhdGEYASABKAsyEC5taW5l",
          "ci5NaW5lckRhdGEiHQoPQzJTU2V0TWluZXJTbG90EgoKAmlkGAEgASgFIiAK",
          "D0MyU1JlY2VpdmVNaW5lchINCgVpbmRleBgBIAEoBSIgCg9TMkNSZWNlaXZl",
          "TWluZXISDQoFYm94SWQYASABKAVCC1oGcHJvdG9zqgIAYgZwcm90bzM="));
    // No other proto files are imported, and at file level there are no enums or extensions. The
    // inner entries pair with the file's messages by position, and each name array pairs with that
    // message's fields in order, so reordering either breaks the binding.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::MinerSlotData), global::MinerSlotData.Parser, new[]{ "Id", "BeginTime" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::MinerData), global::MinerData.Parser, new[]{ "Slots", "SlotCount" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateMinerData), global::S2CUpdateMinerData.Parser, new[]{ "Data" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SSetMinerSlot), global::C2SSetMinerSlot.Parser, new[]{ "Id" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SReceiveMiner), global::C2SReceiveMiner.Parser, new[]{ "Index" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::ProtosGen.S2CReceiveMiner), global::ProtosGen.S2CReceiveMiner.Parser, new[]{ "BoxId" }, null, null, null, null)
        }));
  }
}
