/*
 * Defines RuneInfo as a protobuf message carrying RuneId and Level as int32 fields 1 and 2, and
 * connects it to the Google.Protobuf runtime in the same way as CellCard. Its schema is entry 1 of
 * AdventureReflection's MessageTypes. Parser builds each instance through the static factory at
 * the end and then merges stream data into it. Fields it does not know are set aside so that
 * reading and rewriting a message keeps them.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

public sealed class RuneInfo : pb::IMessage<RuneInfo> {
    private pb::UnknownFieldSet _unknownFields;
    public const int RuneIdFieldNumber = 1;
    private int runeId_;
    public const int LevelFieldNumber = 2;
    private int level_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RuneInfo> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
        // Index 1 requires RuneInfo to be the second message both in the adventure descriptor and
        // in its type info list.
        get { return global::AdventureReflection.Descriptor.MessageTypes[1]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RuneInfo() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RuneInfo(RuneInfo other) : this() {
        runeId_ = other.runeId_;
        level_ = other.level_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RuneInfo Clone() {
        return new RuneInfo(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int RuneId {
        get { return runeId_; }
        set {
            runeId_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Level {
        get { return level_; }
        set {
            level_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
        return Equals(other as RuneInfo);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RuneInfo other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        // After the null and same-instance shortcuts, values are compared, so two messages that
        // differ only in their unknown fields are still unequal.
        if (RuneId != other.RuneId) return false;
        if (Level != other.Level) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
        // For RuneId 2 and Level 3 the hash is 1 ^ 2 ^ 3 = 0, so zero is a possible hash for a
        // non-default message.
        int hash = 1;
        if (RuneId != 0) hash ^= RuneId.GetHashCode();
        if (Level != 0) hash ^= Level.GetHashCode();
        if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
        }
        return hash;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
        return pb::JsonFormatter.ToDiagnosticString(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
        if (RuneId != 0) {
            // Tag 8 encodes field 1 with varint wire type and 16 encodes field 2; a zero value
            // writes nothing because proto3 treats zero as absent.
            output.WriteRawTag(8);
            output.WriteInt32(RuneId);
        }
        if (Level != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(Level);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
        int size = 0;
        if (RuneId != 0) {
            // For RuneId 7 and Level 5 the total is (1 + 1) + (1 + 1) = 4 bytes, matching what
            // WriteTo emits.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(RuneId);
        }
        if (Level != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RuneInfo other) {
        if (other == null) {
            return;
        }
        // Zero in the source counts as unset, so it never overwrites a non-zero value already
        // here.
        if (other.RuneId != 0) {
            RuneId = other.RuneId;
        }
        if (other.Level != 0) {
            Level = other.Level;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // A tag may appear more than once; each later value for a field replaces the earlier one.
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Any tag other than 8 or 16 is kept in _unknownFields instead of being
                    // dropped.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                case 8: {
                    RuneId = input.ReadInt32();
                    break;
                }
                case 16: {
                    Level = input.ReadInt32();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Parser calls this factory for an empty RuneInfo and then merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<RuneInfo> _parser = new pb::MessageParser<RuneInfo>(() => new RuneInfo());
}
