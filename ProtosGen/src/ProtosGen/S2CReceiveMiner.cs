/*
 * Protobuf message carrying a single int32 BoxId, which is written as varint tag 8 only when
 * non-zero. It is compared, merged and parsed in the same way as the other generated messages, and
 * unrecognised input fields are kept and re-emitted.
 */
using System;
using System.Diagnostics;
using Google.Protobuf;
using Google.Protobuf.Reflection;

namespace ProtosGen
{
    public sealed class S2CReceiveMiner : IMessage<S2CReceiveMiner>, IEquatable<S2CReceiveMiner>, IDeepCloneable<S2CReceiveMiner>
    {
        private static readonly MessageParser<S2CReceiveMiner> _parser = new MessageParser<S2CReceiveMiner>(() => new S2CReceiveMiner());

        private UnknownFieldSet _unknownFields;

        public const int BoxIdFieldNumber = 1;

        [DebuggerNonUserCode]
        public static MessageParser<S2CReceiveMiner> Parser
        {
            get { return _parser; }
        }

        [DebuggerNonUserCode]
        public static MessageDescriptor Descriptor
        {
            // Looks up this type as the sixth message of MinerReflection's file descriptor, so the
            // index has to follow the order of messages registered there.
            get { return MinerReflection.Descriptor.MessageTypes[5]; }
        }

        [DebuggerNonUserCode]
        MessageDescriptor IMessage.Descriptor
        {
            get { return Descriptor; }
        }

        [DebuggerNonUserCode]
        public S2CReceiveMiner()
        {
        }

        [DebuggerNonUserCode]
        public S2CReceiveMiner(S2CReceiveMiner other) : this()
        {
            // Other is dereferenced without a check, so a null argument throws
            // NullReferenceException.
            BoxId = other.BoxId;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [DebuggerNonUserCode]
        public S2CReceiveMiner Clone()
        {
            return new S2CReceiveMiner(this);
        }

        [DebuggerNonUserCode]
        public int BoxId { get; set; }

        [DebuggerNonUserCode]
        public override bool Equals(object other)
        {
            return Equals(other as S2CReceiveMiner);
        }

        [DebuggerNonUserCode]
        public bool Equals(S2CReceiveMiner other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }
            if (BoxId != other.BoxId)
            {
                return false;
            }
            // Static object.Equals treats two null unknown-field sets as equal.
            return Equals(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public override int GetHashCode()
        {
            // BoxId 4 gives 1 ^ 4 = 5; a zero BoxId leaves the seed 1.
            int hash = 1;
            if (BoxId != 0)
            {
                hash ^= BoxId.GetHashCode();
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
            if (BoxId != 0)
            {
                output.WriteRawTag(8);
                output.WriteInt32(BoxId);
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
            if (BoxId != 0)
            {
                // BoxId 127 fits one varint byte, giving 2 in total; 128 needs two bytes, giving
                // 3.
                size += 1 + CodedOutputStream.ComputeInt32Size(BoxId);
            }
            if (_unknownFields != null)
            {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [DebuggerNonUserCode]
        public void MergeFrom(S2CReceiveMiner other)
        {
            if (other == null)
            {
                return;
            }
            // A zero BoxId in the source leaves the current value unchanged.
            if (other.BoxId != 0)
            {
                BoxId = other.BoxId;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [DebuggerNonUserCode]
        public void MergeFrom(CodedInputStream input)
        {
            uint tag;
            // Loops until ReadTag returns 0; a repeated tag 8 keeps the last value read.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (tag)
                {
                    case 8:
                        BoxId = input.ReadInt32();
                        break;
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                        break;
                }
            }
        }
    }
}
