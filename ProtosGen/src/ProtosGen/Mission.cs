/*
 * Defines protobuf message classes for mission data, and a holder class that builds the file
 * descriptor they share. MissionReflection's static constructor parses an embedded serialized
 * descriptor and pairs each message type in it, by position, with a CLR type, its parser and its
 * property names. Each message class's Descriptor property then looks itself up by that same
 * index. Every class writes with WriteTo, sizes with CalculateSize and parses with
 * MergeFrom(CodedInputStream); zero or null fields are left out of the output, so they are absent
 * on the wire. Unrecognised input fields are kept and written back out.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace ProtosGen
{
    public static class MissionReflection
    {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor
        {
            get { return descriptor; }
        }

        static MissionReflection()
        {
            // Base64 text of a serialized descriptor, decoded once when the class is first used.
            byte[] descriptorData = Convert.FromBase64String(string.Concat(
                "Cg1taXNzaW9uLnByb3RvEgdtaXNzaW9uIkoKB01pc3Npb24SCgoCaWQYASAB",
                "KAUSEwoLdGFyZ2V0VmFsdWUYAiABKAUSEAoIY3VyVmFsdWUYAyABKAUSDAoE",
                "Z29sZBgEIAEoBSIsCgtIZXJvTWlzc2lvbhIOCgZoZXJvSWQYASABKAUSDQoF",
                "Y291bnQYAiABKAUiXQoLTWlzc2lvbkRhdGESIgoIbWlzc2lvbnMYASADKAsy",
                "EC5taXNzaW9uLk1pc3Npb24SKgoMaGVyb01pc3Npb25zGAIgAygLMhQubWlz",
                "c2lvbi5IZXJvTWlzc2lvbiI0Cg5TMkNNaXNzaW9uRGF0YRIiCgRkYXRhGAEg",
                "ASgLMhQubWlzc2lvbi5NaXNzaW9uRGF0YSI3ChFTMkNVcGRhdGVNaXNzaW9u",
                "cxIiCghtaXNzaW9ucxgBIAMoCzIQLm1pc3Npb24uTWlzc2lvbiI1ChBTMkNV",
                "cGRhdGVNaXNzaW9uEiEKB21pc3Npb24YASABKAsyEC5taXNzaW9uLk1pc3Np",
                "b24iRQoQUzJDTWlzc2lvbkZpbmlzaBIhCgdtaXNzaW9uGAEgASgLMhAubWlz",
                "c2lvbi5NaXNzaW9uEg4KBmhlcm9JZBgCIAEoBSJBChRTMkNVcGRhdGVIZXJv",
                "TWlzc2lvbhIpCgtoZXJvTWlzc2lvbhgBIAEoCzIULm1pc3Npb24uSGVyb01p",
                "c3Npb25CC1oGcHJvdG9zqgIAYgZwcm90bzM="));
            // FromGeneratedCode pairs the descriptor's message types with this array by position.
            // The order here must therefore match the embedded data and the MessageTypes indices
            // used by each Descriptor property, and each name array must follow its message's
            // field order. The empty array means the descriptor has no dependencies.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { },
                new GeneratedClrTypeInfo(null, new GeneratedClrTypeInfo[]
                {
                    new GeneratedClrTypeInfo(typeof(Mission), Mission.Parser, new[] { "Id", "TargetValue", "CurValue", "Gold" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(HeroMission), HeroMission.Parser, new[] { "HeroId", "Count" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(MissionData), MissionData.Parser, new[] { "Missions", "HeroMissions" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(S2CMissionData), S2CMissionData.Parser, new[] { "Data" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(S2CUpdateMissions), S2CUpdateMissions.Parser, new[] { "Missions" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(S2CUpdateMission), S2CUpdateMission.Parser, new[] { "Mission" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(S2CMissionFinish), S2CMissionFinish.Parser, new[] { "Mission", "HeroId" }, null, null, null),
                    new GeneratedClrTypeInfo(typeof(S2CUpdateHeroMission), S2CUpdateHeroMission.Parser, new[] { "HeroMission" }, null, null, null)
                }));
        }
    }

    /// <summary>
    /// Message with four int32 fields, each written only when non-zero, so a field holding 0 cannot
    /// be told apart from one never set.
    /// </summary>
    public sealed class Mission : IMessage<Mission>, IEquatable<Mission>, IDeepCloneable<Mission>
    {
        /// <summary>
        /// One shared parser whose factory creates a fresh Mission for each parse.
        /// </summary>
        private static readonly MessageParser<Mission> _parser = new MessageParser<Mission>(() => new Mission());

        /// <summary>
        /// Collects fields read from input whose tags the switch does not recognise; it stays null
        /// until the first such field and is re-emitted by WriteTo, so those fields survive a round
        /// trip.
        /// </summary>
        private UnknownFieldSet _unknownFields;

        /// <summary>
        /// Field numbers; a wire tag is the field number shifted left by three, ORed with the wire
        /// type, which gives the tags 8, 16, 24 and 32 used below.
        /// </summary>
        public const int IdFieldNumber = 1;
        public const int TargetValueFieldNumber = 2;
        public const int CurValueFieldNumber = 3;
        public const int GoldFieldNumber = 4;

        [DebuggerNonUserCode]
        public static MessageParser<Mission> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 0 is Mission's position in MissionReflection's GeneratedClrTypeInfo array;
            // changing one order without the other would attach the wrong descriptor.
            get { return MissionReflection.Descriptor.MessageTypes[0]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public Mission()
        {
        }

        [DebuggerNonUserCode]
        public Mission(Mission other) : this()
        {
            // Other is read without a null check, so a null argument throws
            // NullReferenceException.
            Id = other.Id;
            TargetValue = other.TargetValue;
            CurValue = other.CurValue;
            Gold = other.Gold;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public Mission Clone()
        {
            return new Mission(this);
        }

        public int Id { get; set; }

        public int TargetValue { get; set; }

        public int CurValue { get; set; }

        public int Gold { get; set; }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            // The as cast yields null for an argument of another type, which the typed overload
            // reports as unequal.
            return Equals(other as Mission);
        }

        [DebuggerNonUserCode]
        public bool Equals(Mission other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (Id != other.Id)
            {
                return false;
            }
            if (TargetValue != other.TargetValue)
            {
                return false;
            }
            if (CurValue != other.CurValue)
            {
                return false;
            }
            if (Gold != other.Gold)
            {
                return false;
            }
            // Static object.Equals treats two null unknown-field sets as equal, so messages
            // without unknown fields compare by their four values alone.
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // XORs the hashes of non-zero fields into a seed of 1; an int hashes to itself, so Id
            // 3 and Gold 5 give 1 ^ 3 ^ 5 = 7. Skipping zeros keeps this consistent with Equals.
            int hash = 1;
            if (Id != 0)
            {
                hash ^= Id.GetHashCode();
            }
            if (TargetValue != 0)
            {
                hash ^= TargetValue.GetHashCode();
            }
            if (CurValue != 0)
            {
                hash ^= CurValue.GetHashCode();
            }
            if (Gold != 0)
            {
                hash ^= Gold.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            // Renders the message as JSON text for display.
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Fields go out in ascending field number; a zero value emits neither tag nor value.
            if (Id != 0)
            {
                // Tag 8 is field 1 with varint wire type (1 << 3 | 0).
                output.WriteRawTag(8);
                output.WriteInt32(Id);
            }
            if (TargetValue != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(TargetValue);
            }
            if (CurValue != 0)
            {
                output.WriteRawTag(24);
                output.WriteInt32(CurValue);
            }
            if (Gold != 0)
            {
                output.WriteRawTag(32);
                output.WriteInt32(Gold);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            // Must agree byte for byte with WriteTo: each non-zero field costs one tag byte plus
            // its varint length. For example, Id 300 needs two varint bytes, so it adds 3; a
            // negative int32 takes ten varint bytes.
            int size = 0;
            if (Id != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Id);
            }
            if (TargetValue != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(TargetValue);
            }
            if (CurValue != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(CurValue);
            }
            if (Gold != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Gold);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(Mission other)
        {
            // A null source leaves this message unchanged.
            if (other == null)
            {
                return;
            }
            // Only non-zero values overwrite, so a merge cannot reset a field to 0; merging {Id 0,
            // Gold 7} into {Id 4, Gold 2} yields {Id 4, Gold 7}.
            if (other.Id != 0)
            {
                Id = other.Id;
            }
            if (other.TargetValue != 0)
            {
                TargetValue = other.TargetValue;
            }
            if (other.CurValue != 0)
            {
                CurValue = other.CurValue;
            }
            if (other.Gold != 0)
            {
                Gold = other.Gold;
            }
            // Unknown fields from the source are added to this message's set.
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // ReadTag returns 0 at the end of the input or of the current length-limited message,
            // which ends the loop; a field that appears twice keeps its last value.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8:
                        Id = input.ReadInt32();
                        break;
                    case 16:
                        TargetValue = input.ReadInt32();
                        break;
                    case 24:
                        CurValue = input.ReadInt32();
                        break;
                    case 32:
                        Gold = input.ReadInt32();
                        break;
                    default:
                        // Any other tag is stored as an unknown field rather than rejected,
                        // including a known field number sent with a different wire type.
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Message with int32 HeroId and Count, following the same zero-skipping write and merge rules
    /// as Mission.
    /// </summary>
    public sealed class HeroMission : IMessage<HeroMission>, IEquatable<HeroMission>, IDeepCloneable<HeroMission>
    {
        private static readonly MessageParser<HeroMission> _parser = new MessageParser<HeroMission>(() => new HeroMission());

        private UnknownFieldSet _unknownFields;

        public const int HeroIdFieldNumber = 1;
        public const int CountFieldNumber = 2;

        [DebuggerNonUserCode]
        public static MessageParser<HeroMission> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 1 matches HeroMission's position in MissionReflection's type info array.
            get { return MissionReflection.Descriptor.MessageTypes[1]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public HeroMission()
        {
        }

        [DebuggerNonUserCode]
        public HeroMission(HeroMission other) : this()
        {
            HeroId = other.HeroId;
            Count = other.Count;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public HeroMission Clone()
        {
            return new HeroMission(this);
        }

        public int HeroId { get; set; }

        public int Count { get; set; }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as HeroMission);
        }

        [DebuggerNonUserCode]
        public bool Equals(HeroMission other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (HeroId != other.HeroId)
            {
                return false;
            }
            if (Count != other.Count)
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // With HeroId 2 and Count 3 the hash is 1 ^ 2 ^ 3 = 0, the same as for any pair that
            // cancels out this way; Equals still tells such messages apart.
            int hash = 1;
            if (HeroId != 0)
            {
                hash ^= HeroId.GetHashCode();
            }
            if (Count != 0)
            {
                hash ^= Count.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            if (HeroId != 0)
            {
                // Tag 8 is field 1 and tag 16 is field 2, both varint.
                output.WriteRawTag(8);
                output.WriteInt32(HeroId);
            }
            if (Count != 0)
            {
                output.WriteRawTag(16);
                output.WriteInt32(Count);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            // HeroId 1 and Count 0 give 1 + 1 = 2 bytes, because the zero Count is not written.
            int size = 0;
            if (HeroId != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(HeroId);
            }
            if (Count != 0)
            {
                size += 1 + CodedOutputStream.ComputeInt32Size(Count);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(HeroMission other)
        {
            if (other == null)
            {
                return;
            }
            // Zero in the source never overwrites an existing value.
            if (other.HeroId != 0)
            {
                HeroId = other.HeroId;
            }
            if (other.Count != 0)
            {
                Count = other.Count;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag reports the end; repeated occurrences of a field overwrite
            // earlier ones.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8:
                        HeroId = input.ReadInt32();
                        break;
                    case 16:
                        Count = input.ReadInt32();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Holds two repeated message lists that are always present, possibly empty.
    /// </summary>
    public sealed class MissionData : IMessage<MissionData>, IEquatable<MissionData>, IDeepCloneable<MissionData>
    {
        private static readonly MessageParser<MissionData> _parser = new MessageParser<MissionData>(() => new MissionData());

        /// <summary>
        /// Codec for field 1 with length-delimited wire type, tag 10 (1 &lt;&lt; 3 | 2); each
        /// element is framed by a length prefix and parsed with Mission.Parser.
        /// </summary>
        private static readonly FieldCodec<Mission> _repeated_missions_codec = FieldCodec.ForMessage(10, Mission.Parser);
        /// <summary>
        /// Tag 18 is field 2, length-delimited, parsed with HeroMission.Parser.
        /// </summary>
        private static readonly FieldCodec<HeroMission> _repeated_heroMissions_codec = FieldCodec.ForMessage(18, HeroMission.Parser);

        private UnknownFieldSet _unknownFields;

        public const int MissionsFieldNumber = 1;
        public const int HeroMissionsFieldNumber = 2;

        /// <summary>
        /// Created at construction and readonly, so Missions and HeroMissions are never null;
        /// callers change the lists in place instead of replacing them.
        /// </summary>
        private readonly RepeatedField<Mission> missions_ = new RepeatedField<Mission>();
        private readonly RepeatedField<HeroMission> heroMissions_ = new RepeatedField<HeroMission>();

        [DebuggerNonUserCode]
        public static MessageParser<MissionData> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            get { return MissionReflection.Descriptor.MessageTypes[2]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public MissionData()
        {
        }

        [DebuggerNonUserCode]
        public MissionData(MissionData other) : this()
        {
            // A constructor may reassign readonly fields; this replaces the empty lists from the
            // initializers with clones of the source lists.
            missions_ = other.missions_.Clone();
            heroMissions_ = other.heroMissions_.Clone();
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public MissionData Clone()
        {
            return new MissionData(this);
        }

        [DebuggerNonUserCode]
        public RepeatedField<Mission> Missions
        {
            get { return missions_; }
        }

        [DebuggerNonUserCode]
        public RepeatedField<HeroMission> HeroMissions
        {
            get { return heroMissions_; }
        }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as MissionData);
        }

        [DebuggerNonUserCode]
        public bool Equals(MissionData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // RepeatedField equality compares elements in order, so the same missions in a
            // different order are unequal.
            if (!missions_.Equals(other.missions_))
            {
                return false;
            }
            if (!heroMissions_.Equals(other.heroMissions_))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            // List hashes are always XORed in, with no emptiness check.
            hash ^= missions_.GetHashCode();
            hash ^= heroMissions_.GetHashCode();
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // Each element is written as its own tag and length-prefixed body; an empty list
            // writes nothing.
            missions_.WriteTo(output, _repeated_missions_codec);
            heroMissions_.WriteTo(output, _repeated_heroMissions_codec);
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            // Counts every element's tag, length prefix and body, matching what WriteTo emits.
            size += missions_.CalculateSize(_repeated_missions_codec);
            size += heroMissions_.CalculateSize(_repeated_heroMissions_codec);
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(MissionData other)
        {
            if (other == null)
            {
                return;
            }
            // Appends the source's elements after the existing ones, so repeated fields accumulate
            // rather than being replaced.
            missions_.Add(other.missions_);
            heroMissions_.Add(other.heroMissions_);
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        // Each tag 10 adds one Mission in stream order, so lists split across
                        // several occurrences are joined.
                        missions_.AddEntriesFrom(input, _repeated_missions_codec);
                        break;
                    case 18:
                        heroMissions_.AddEntriesFrom(input, _repeated_heroMissions_codec);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Wraps a single MissionData in field 1; null Data means the field is absent.
    /// </summary>
    public sealed class S2CMissionData : IMessage<S2CMissionData>, IEquatable<S2CMissionData>, IDeepCloneable<S2CMissionData>
    {
        private static readonly MessageParser<S2CMissionData> _parser = new MessageParser<S2CMissionData>(() => new S2CMissionData());

        private UnknownFieldSet _unknownFields;

        public const int DataFieldNumber = 1;

        [DebuggerNonUserCode]
        public static MessageParser<S2CMissionData> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Index 3 matches S2CMissionData's position in MissionReflection's type info array.
            get { return MissionReflection.Descriptor.MessageTypes[3]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public S2CMissionData()
        {
        }

        [DebuggerNonUserCode]
        public S2CMissionData(S2CMissionData other) : this()
        {
            // A null Data stays null in the copy; otherwise the nested message is cloned through
            // MissionData's copy constructor.
            Data = other.Data != null ? other.Data.Clone() : null;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public S2CMissionData Clone()
        {
            return new S2CMissionData(this);
        }

        public MissionData Data { get; set; }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as S2CMissionData);
        }

        [DebuggerNonUserCode]
        public bool Equals(S2CMissionData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            // Static Equals handles null on either side before it calls MissionData.Equals.
            if (!Equals(Data, other.Data))
            {
                return false;
            }
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            int hash = 1;
            if (Data != null)
            {
                hash ^= Data.GetHashCode();
            }
            if (_unknownFields != null)
            {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [DebuggerNonUserCode]
        public void WriteTo(CodedOutputStream output)
        {
            // A non-null but empty Data is still written, as tag 10 followed by length 0, so its
            // presence survives a round trip.
            if (Data != null)
            {
                output.WriteRawTag(10);
                output.WriteMessage(Data);
            }
            if (_unknownFields != null)
            {
                _unknownFields.WriteTo(output);
            }
        }

        [DebuggerNonUserCode]
        public int CalculateSize()
        {
            int size = 0;
            if (Data != null)
            {
                // One tag byte plus ComputeMessageSize, which counts the length prefix and the
                // body; an empty Data gives 1 + 1 = 2.
                size += 1 + CodedOutputStream.ComputeMessageSize(Data);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(S2CMissionData other)
        {
            if (other == null)
            {
                return;
            }
            // Creates an empty Data when needed and merges into it, so the nested lists are
            // appended rather than replaced.
            if (other.Data != null)
            {
                if (Data == null)
                {
                    Data = new MissionData();
                }
                Data.MergeFrom(other.Data);
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 10:
                        // If field 1 appears more than once, ReadMessage merges each occurrence
                        // into the same Data, so their lists are concatenated instead of the last
                        // one winning.
                        if (Data == null)
                        {
                            Data = new MissionData();
                        }
                        input.ReadMessage(Data);
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
