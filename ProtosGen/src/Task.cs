/*
 * Holds the protobuf wire messages for tasks: a reward (item id, count, diamond), an adventure
 * entry that nests a reward alongside monster, hero and finish values, a task with id and count,
 * and a container holding lists of tasks and adventures plus a give-up time. TaskReflection builds
 * one file descriptor from an embedded serialized schema in its static constructor, and each
 * message class finds its own MessageDescriptor in it by position. Each message writes only fields
 * that differ from their defaults, sizes itself with CalculateSize, and reads back by switching on
 * wire tags. Tags it does not recognize are kept in an unknown field set so they survive a round
 * trip. Nested and repeated fields are read through TaskReward's, Task's and TaskAdventure's
 * parsers.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
public static partial class TaskReflection {
  #region Static variables
  /// <summary>
  /// Set once by the static constructor, which the runtime runs before the first access to any
  /// static member, so Descriptor is never read while unset.
  /// </summary>
  private static pbr::FileDescriptor descriptor;
  #endregion

  /// <summary>
  /// Each message class's static Descriptor indexes MessageTypes on this, so the position each
  /// class uses must match the message order inside the embedded schema.
  /// </summary>
  public static pbr::FileDescriptor Descriptor {
    get { return descriptor; }
  }

  #region Static constructor
  /// <summary>
  /// The empty dependency array means the schema imports no other proto file. The twelve type-info
  /// entries are bound to the schema's messages by position, and each string array gives the C#
  /// property names for that message's fields in order; C2SGiveUpTask's null array describes a
  /// message with no fields. Reordering this list without the schema would bind properties to the
  /// wrong descriptors.
  /// </summary>
  static TaskReflection() {
      descriptor = pbr::FileDescriptor.FromGeneratedCode(
          System.Convert.FromBase64String(
                      "Cgp0YXNrLnByb3RvEgR0YXNrIjwKClRhc2tSZXdhcmQSDgoGaXRlbUlkGAEg" + 
                      "ASgFEg0KBWNvdW50GAIgASgFEg8KB2RpYW1vbmQYAyABKAUiZgoNVGFza0Fk" + 
                      "dmVudHVyZRIgCgZyZXdhcmQYASABKAsyEC50YXNrLlRhc2tSZXdhcmQSEQoJ" + 
                      "bW9uc3RlcklkGAIgASgFEhAKCGlzRmluaXNoGAMgASgIEg4KBmhlcm9JZBgE" + 
                      "IAEoBSIhCgRUYXNrEgoKAmlkGAEgASgFEg0KBWNvdW50GAIgASgFImYKCFRh" + 
                      "c2tEYXRhEhkKBXRhc2tzGAEgAygLMgoudGFzay5UYXNrEisKDnRhc2tBZHZl" + 
                      "bnR1cmVzGAIgAygLMhMudGFzay5UYXNrQWR2ZW50dXJlEhIKCmdpdmVVcFRp" + 
                      "bWUYAyABKAMiMQoRUzJDVXBkYXRlVGFza0RhdGESHAoEZGF0YRgBIAEoCzIO" + 
                      "LnRhc2suVGFza0RhdGEiHwoNQzJTQWNjZXB0VGFzaxIOCgZ0YXNrSWQYASAB" + 
                      "KAUiRQoWUzJDVXBkYXRlVGFza0FkdmVudHVyZRIrCg50YXNrQWR2ZW50dXJl" + 
                      "cxgBIAMoCzITLnRhc2suVGFza0FkdmVudHVyZSIdCgxDMlNCZWdpblRhc2sS" + 
                      "DQoFaW5kZXgYASABKAUiQQoNUzJDVGFza1Jld2FyZBINCgVpbmRleBgBIAEo" + 
                      "BRIOCgZpdGVtSWQYAiABKAUSEQoJaXRlbUNvdW50GAMgASgFIg8KDUMyU0dp" + 
                      "dmVVcFRhc2siIwoNUzJDR2l2ZVVwVGFzaxISCgpnaXZlVXBUaW1lGAEgASgD" + 
                      "IioKDVMyQ1VwZGF0ZVRhc2sSCgoCaWQYASABKAUSDQoFY291bnQYAiABKAVC" + 
                      "C1oGcHJvdG9zqgIAYgZwcm90bzM="),
        new pbr::FileDescriptor[] { },
        new pbr::GeneratedClrTypeInfo(null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::TaskReward), global::TaskReward.Parser, new[]{ "ItemId", "Count", "Diamond" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::TaskAdventure), global::TaskAdventure.Parser, new[]{ "Reward", "MonsterId", "IsFinish", "HeroId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Task), global::Task.Parser, new[]{ "Id", "Count" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::TaskData), global::TaskData.Parser, new[]{ "Tasks", "TaskAdventures", "GiveUpTime" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateTaskData), global::S2CUpdateTaskData.Parser, new[]{ "Data" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SAcceptTask), global::C2SAcceptTask.Parser, new[]{ "TaskId" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateTaskAdventure), global::S2CUpdateTaskAdventure.Parser, new[]{ "TaskAdventures" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SBeginTask), global::C2SBeginTask.Parser, new[]{ "Index" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CTaskReward), global::S2CTaskReward.Parser, new[]{ "Index", "ItemId", "ItemCount" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::C2SGiveUpTask), global::C2SGiveUpTask.Parser, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CGiveUpTask), global::S2CGiveUpTask.Parser, new[]{ "GiveUpTime" }, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::S2CUpdateTask), global::S2CUpdateTask.Parser, new[]{ "Id", "Count" }, null, null, null)
        }));
  }
  #endregion
}
#region Messages
public sealed partial class TaskReward : pb::IMessage<TaskReward> {
  /// <summary>
  /// One parser is shared per class; its factory lambda gives each parse a fresh empty TaskReward,
  /// so parsed instances share no state.
  /// </summary>
  private static readonly pb::MessageParser<TaskReward> _parser = new pb::MessageParser<TaskReward>(() => new TaskReward());
  /// <summary>
  /// Stays null until a field with an unrecognized tag is read or merged in; the null checks below
  /// skip it in that case.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<TaskReward> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 0 is this message's position in the schema; it must stay aligned with the order in
    // TaskReflection.
    get { return global::TaskReflection.Descriptor.MessageTypes[0]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskReward() {
  }

  /// <summary>
  /// Copies all three ints and clones the unknown field set, so later changes to either instance do
  /// not show up in the other.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskReward(TaskReward other) : this() {
    itemId_ = other.itemId_;
    count_ = other.count_;
    diamond_ = other.diamond_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskReward Clone() {
    return new TaskReward(this);
  }

  /// <summary>Field number for the "itemId" field.</summary>
  public const int ItemIdFieldNumber = 1;
  /// <summary>
  /// proto3 int32 field 1; zero is its default and is never put on the wire.
  /// </summary>
  private int itemId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int ItemId {
    get { return itemId_; }
    set {
      itemId_ = value;
    }
  }

  /// <summary>Field number for the "count" field.</summary>
  public const int CountFieldNumber = 2;
  private int count_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  /// <summary>Field number for the "diamond" field.</summary>
  public const int DiamondFieldNumber = 3;
  private int diamond_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Diamond {
    get { return diamond_; }
    set {
      diamond_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    // The as cast yields null for anything that is not a TaskReward, which the typed Equals then
    // reports as unequal.
    return Equals(other as TaskReward);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(TaskReward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (ItemId != other.ItemId) return false;
    if (Count != other.Count) return false;
    if (Diamond != other.Diamond) return false;
    // Two rewards with identical known fields still differ if one kept unknown data from parsing
    // and the other did not.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    // Starts at 1 and XORs in only non-zero fields, so a default instance with no unknown fields
    // hashes to 1.
    int hash = 1;
    if (ItemId != 0) hash ^= ItemId.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (Diamond != 0) hash ^= Diamond.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    // Returns a JSON rendering meant for logs and debugging.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Each tag byte is the field number shifted left three bits, ORed with the wire type: field 1
    // as a varint gives 8, field 2 gives 16, field 3 gives 24. Zero fields are skipped, so a
    // default reward serializes to no bytes at all.
    if (ItemId != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(ItemId);
    }
    if (Count != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Count);
    }
    if (Diamond != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(Diamond);
    }
    // Unknown fields go last, re-emitting unrecognized data that was read so it is not lost on a
    // round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    // Must agree byte for byte with WriteTo. Each present field costs one tag byte plus its
    // varint: ItemId 300 needs 2 varint bytes, so 3 in total, while a negative int32 is
    // sign-extended and takes 10 varint bytes.
    int size = 0;
    if (ItemId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemId);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (Diamond != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Diamond);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  /// <summary>
  /// Copies only non-zero fields from other, so a merge can never reset a field here to 0; a value
  /// can only be cleared by assigning the property. A null argument leaves this instance unchanged.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(TaskReward other) {
    if (other == null) {
      return;
    }
    if (other.ItemId != 0) {
      ItemId = other.ItemId;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    if (other.Diamond != 0) {
      Diamond = other.Diamond;
    }
    // Unknown fields from both sides are combined, not replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input, or at the end of the current length-limited
    // nested message, which ends the loop. If the same tag appears twice, the later value
    // overwrites the earlier one.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed, including a known field number arriving with another wire type
          // such as 9, is stored as unknown instead of failing.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          ItemId = input.ReadInt32();
          break;
        }
        case 16: {
          Count = input.ReadInt32();
          break;
        }
        case 24: {
          Diamond = input.ReadInt32();
          break;
        }
      }
    }
  }

}

public sealed partial class TaskAdventure : pb::IMessage<TaskAdventure> {
  /// <summary>
  /// Same shared-parser arrangement as TaskReward: each parse starts from a new empty
  /// TaskAdventure.
  /// </summary>
  private static readonly pb::MessageParser<TaskAdventure> _parser = new pb::MessageParser<TaskAdventure>(() => new TaskAdventure());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<TaskAdventure> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 1 is this message's position in the schema.
    get { return global::TaskReflection.Descriptor.MessageTypes[1]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskAdventure() {
  }

  /// <summary>
  /// Reward is a reference, so it is cloned rather than shared; a null reward stays null in the
  /// copy.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskAdventure(TaskAdventure other) : this() {
    Reward = other.reward_ != null ? other.Reward.Clone() : null;
    monsterId_ = other.monsterId_;
    isFinish_ = other.isFinish_;
    heroId_ = other.heroId_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskAdventure Clone() {
    return new TaskAdventure(this);
  }

  /// <summary>Field number for the "reward" field.</summary>
  public const int RewardFieldNumber = 1;
  /// <summary>
  /// Message field 1; null means absent, while a set but all-default reward is still written as an
  /// empty nested message.
  /// </summary>
  private global::TaskReward reward_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public global::TaskReward Reward {
    get { return reward_; }
    set {
      reward_ = value;
    }
  }

  /// <summary>Field number for the "monsterId" field.</summary>
  public const int MonsterIdFieldNumber = 2;
  private int monsterId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int MonsterId {
    get { return monsterId_; }
    set {
      monsterId_ = value;
    }
  }

  /// <summary>Field number for the "isFinish" field.</summary>
  public const int IsFinishFieldNumber = 3;
  /// <summary>
  /// False is the default for this flag and is left off the wire, just as zero ints are.
  /// </summary>
  private bool isFinish_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool IsFinish {
    get { return isFinish_; }
    set {
      isFinish_ = value;
    }
  }

  /// <summary>Field number for the "heroId" field.</summary>
  public const int HeroIdFieldNumber = 4;
  private int heroId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int HeroId {
    get { return heroId_; }
    set {
      heroId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as TaskAdventure);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(TaskAdventure other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // object.Equals treats two null rewards as equal and one null as unequal before calling
    // TaskReward.Equals, so two adventures without rewards match on this field.
    if (!object.Equals(Reward, other.Reward)) return false;
    if (MonsterId != other.MonsterId) return false;
    if (IsFinish != other.IsFinish) return false;
    if (HeroId != other.HeroId) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // A null reward contributes nothing, while a present all-default reward XORs in its own hash
    // of 1.
    if (reward_ != null) hash ^= Reward.GetHashCode();
    if (MonsterId != 0) hash ^= MonsterId.GetHashCode();
    if (IsFinish != false) hash ^= IsFinish.GetHashCode();
    if (HeroId != 0) hash ^= HeroId.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // Tag 10 is field 1 with wire type 2 (length-delimited): WriteMessage puts the nested reward's
    // size before its bytes. Tags 16, 24 and 32 are fields 2, 3 and 4 as varints.
    if (reward_ != null) {
      output.WriteRawTag(10);
      output.WriteMessage(Reward);
    }
    if (MonsterId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(MonsterId);
    }
    if (IsFinish != false) {
      output.WriteRawTag(24);
      output.WriteBool(IsFinish);
    }
    if (HeroId != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(HeroId);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (reward_ != null) {
      // ComputeMessageSize counts the length prefix as well as the reward's own CalculateSize,
      // keeping this in step with WriteMessage above.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(Reward);
    }
    if (MonsterId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MonsterId);
    }
    if (IsFinish != false) {
      // One tag byte plus one byte for the bool varint, since true always encodes as a single
      // byte.
      size += 1 + 1;
    }
    if (HeroId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(TaskAdventure other) {
    if (other == null) {
      return;
    }
    // The nested reward is merged field by field, not replaced: if this reward has ItemId 5 and
    // Count 2 and other's has only Count 9, the result keeps ItemId 5 with Count 9. A reward is
    // created here first when this side had none.
    if (other.reward_ != null) {
      if (reward_ == null) {
        reward_ = new global::TaskReward();
      }
      Reward.MergeFrom(other.Reward);
    }
    if (other.MonsterId != 0) {
      MonsterId = other.MonsterId;
    }
    if (other.IsFinish != false) {
      IsFinish = other.IsFinish;
    }
    if (other.HeroId != 0) {
      HeroId = other.HeroId;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // A repeated tag 10 in the input merges into the same reward instead of replacing it,
          // matching the object-level merge.
          if (reward_ == null) {
            reward_ = new global::TaskReward();
          }
          // ReadMessage reads the length prefix and limits reading to that many bytes, so the loop
          // in TaskReward.MergeFrom stops at the reward's end.
          input.ReadMessage(reward_);
          break;
        }
        case 16: {
          MonsterId = input.ReadInt32();
          break;
        }
        case 24: {
          IsFinish = input.ReadBool();
          break;
        }
        case 32: {
          HeroId = input.ReadInt32();
          break;
        }
      }
    }
  }

}

public sealed partial class Task : pb::IMessage<Task> {
  /// <summary>
  /// Parser used by TaskData's repeated tasks codec as well as by direct callers.
  /// </summary>
  private static readonly pb::MessageParser<Task> _parser = new pb::MessageParser<Task>(() => new Task());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<Task> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 2 is this message's position in the schema.
    get { return global::TaskReflection.Descriptor.MessageTypes[2]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task() {
  }

  /// <summary>
  /// Both ints are copied and unknown fields cloned, giving an independent instance.
  /// </summary>
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task(Task other) : this() {
    id_ = other.id_;
    count_ = other.count_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public Task Clone() {
    return new Task(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  /// <summary>
  /// int32 field 1 with tag 8; Count below is field 2 with tag 16.
  /// </summary>
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "count" field.</summary>
  public const int CountFieldNumber = 2;
  private int count_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int Count {
    get { return count_; }
    set {
      count_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as Task);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(Task other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Equal only when id, count and retained unknown fields all match.
    if (Id != other.Id) return false;
    if (Count != other.Count) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // A default task with no unknown fields hashes to 1, like TaskReward.
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Count != 0) hash ^= Count.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // For Id 7 and Count 3 this writes four bytes: 8, 7, 16, 3.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (Count != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Count);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      // With Id 7 and Count 3 each field costs 1 + 1, so the size is 4, matching the bytes WriteTo
      // produces.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Count != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Count);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(Task other) {
    // Same zero-skipping rule as TaskReward: merging a task with Count 0 leaves this task's count
    // as it was; a null argument changes nothing.
    if (other == null) {
      return;
    }
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Count != 0) {
      Count = other.Count;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Unrecognized tags are kept for re-emission by WriteTo.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Count = input.ReadInt32();
          break;
        }
      }
    }
  }

}

public sealed partial class TaskData : pb::IMessage<TaskData> {
  /// <summary>
  /// Each parse starts from a new TaskData with two fresh empty lists.
  /// </summary>
  private static readonly pb::MessageParser<TaskData> _parser = new pb::MessageParser<TaskData>(() => new TaskData());
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pb::MessageParser<TaskData> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public static pbr::MessageDescriptor Descriptor {
    // Index 3 is this message's position in the schema.
    get { return global::TaskReflection.Descriptor.MessageTypes[3]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskData() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskData(TaskData other) : this() {
    // The empty lists made by the field initializers are replaced by clones of other's lists, so
    // adding or removing entries in the copy does not affect the source; assigning readonly fields
    // is allowed here because this is a constructor.
    tasks_ = other.tasks_.Clone();
    taskAdventures_ = other.taskAdventures_.Clone();
    giveUpTime_ = other.giveUpTime_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public TaskData Clone() {
    return new TaskData(this);
  }

  /// <summary>Field number for the "tasks" field.</summary>
  public const int TasksFieldNumber = 1;
  /// <summary>
  /// Codec for repeated message field 1 with tag 10 (field 1, length-delimited); each task is
  /// written as its own tagged, length-prefixed entry.
  /// </summary>
  private static readonly pb::FieldCodec<global::Task> _repeated_tasks_codec
      = pb::FieldCodec.ForMessage(10, global::Task.Parser);
  /// <summary>
  /// Readonly and never null; callers change its contents through Tasks rather than replacing the
  /// list.
  /// </summary>
  private readonly pbc::RepeatedField<global::Task> tasks_ = new pbc::RepeatedField<global::Task>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::Task> Tasks {
    get { return tasks_; }
  }

  /// <summary>Field number for the "taskAdventures" field.</summary>
  public const int TaskAdventuresFieldNumber = 2;
  /// <summary>
  /// Tag 18 is field 2 with wire type 2, one entry per adventure.
  /// </summary>
  private static readonly pb::FieldCodec<global::TaskAdventure> _repeated_taskAdventures_codec
      = pb::FieldCodec.ForMessage(18, global::TaskAdventure.Parser);
  private readonly pbc::RepeatedField<global::TaskAdventure> taskAdventures_ = new pbc::RepeatedField<global::TaskAdventure>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public pbc::RepeatedField<global::TaskAdventure> TaskAdventures {
    get { return taskAdventures_; }
  }

  /// <summary>Field number for the "giveUpTime" field.</summary>
  public const int GiveUpTimeFieldNumber = 3;
  /// <summary>
  /// int64 field 3, written with tag 24 as a varint; 0 means unset and is omitted.
  /// </summary>
  private long giveUpTime_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public long GiveUpTime {
    get { return giveUpTime_; }
    set {
      giveUpTime_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override bool Equals(object other) {
    return Equals(other as TaskData);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public bool Equals(TaskData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // RepeatedField.Equals compares elements pairwise in order, so the same tasks in a different
    // order make two TaskData unequal.
    if(!tasks_.Equals(other.tasks_)) return false;
    if(!taskAdventures_.Equals(other.taskAdventures_)) return false;
    if (GiveUpTime != other.GiveUpTime) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override int GetHashCode() {
    int hash = 1;
    // The lists are always mixed into the hash, even when empty, since they are never null.
    hash ^= tasks_.GetHashCode();
    hash ^= taskAdventures_.GetHashCode();
    if (GiveUpTime != 0L) hash ^= GiveUpTime.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public override string ToString() {
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void WriteTo(pb::CodedOutputStream output) {
    // An empty list writes nothing. The reader dispatches on tags, so the order of fields in the
    // bytes does not affect parsing.
    tasks_.WriteTo(output, _repeated_tasks_codec);
    taskAdventures_.WriteTo(output, _repeated_taskAdventures_codec);
    if (GiveUpTime != 0L) {
      output.WriteRawTag(24);
      output.WriteInt64(GiveUpTime);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public int CalculateSize() {
    int size = 0;
    // Each list's size sums, per element, the tag byte, the length prefix and the element's own
    // size.
    size += tasks_.CalculateSize(_repeated_tasks_codec);
    size += taskAdventures_.CalculateSize(_repeated_taskAdventures_codec);
    if (GiveUpTime != 0L) {
      size += 1 + pb::CodedOutputStream.ComputeInt64Size(GiveUpTime);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(TaskData other) {
    if (other == null) {
      return;
    }
    // Merging appends other's entries after this instance's, so merging the same data twice
    // duplicates every task and adventure. GiveUpTime is taken from other only when it is
    // non-zero.
    tasks_.Add(other.tasks_);
    taskAdventures_.Add(other.taskAdventures_);
    if (other.GiveUpTime != 0L) {
      GiveUpTime = other.GiveUpTime;
    }
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // AddEntriesFrom reads one element per tag occurrence and appends it, so tasks
          // accumulate in wire order even when tag-10 entries are interleaved with other fields.
          tasks_.AddEntriesFrom(input, _repeated_tasks_codec);
          break;
        }
        case 18: {
          // Adventures accumulate the same way under tag 18.
          taskAdventures_.AddEntriesFrom(input, _repeated_taskAdventures_codec);
          break;
        }
        case 24: {
          // Last value wins if tag 24 appears more than once.
          GiveUpTime = input.ReadInt64();
          break;
        }
      }
    }
  }

}

#endregion


#endregion Designer generated code
