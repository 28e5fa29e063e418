/*
 * Defines CellCard as a protobuf message of three int32 fields (Guid, CardId, Price) and connects
 * it to the Google.Protobuf runtime. WriteTo and CalculateSize serialize it, while the stream
 * MergeFrom, driven by the shared Parser, reads it back. Equals, GetHashCode and Clone compare or
 * copy it field by field. Its schema is entry 0 of AdventureReflection's descriptor, and tags it
 * does not recognise are kept so they survive a read-then-write round trip.
 */
using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

public sealed class CellCard : pb::IMessage<CellCard> {
    /// <summary>
    /// Stays null until an unrecognised tag is read or another message's unknown fields are merged
    /// in.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    public const int GuidFieldNumber = 1;
    private int guid_;
    public const int CardIdFieldNumber = 2;
    private int cardId_;
    public const int PriceFieldNumber = 3;
    private int price_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<CellCard> Parser { get { return _parser; } }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
        get { return global::AdventureReflection.Descriptor.MessageTypes[0]; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
        get { return Descriptor; }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CellCard() {
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CellCard(CellCard other) : this() {
        guid_ = other.guid_;
        cardId_ = other.cardId_;
        price_ = other.price_;
        _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public CellCard Clone() {
        return new CellCard(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Guid {
        get { return guid_; }
        set {
            guid_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CardId {
        get { return cardId_; }
        set {
            cardId_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int Price {
        get { return price_; }
        set {
            price_ = value;
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
        return Equals(other as CellCard);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(CellCard other) {
        if (ReferenceEquals(other, null)) {
            return false;
        }
        if (ReferenceEquals(other, this)) {
            return true;
        }
        if (Guid != other.Guid) return false;
        if (CardId != other.CardId) return false;
        if (Price != other.Price) return false;
        return Equals(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
        // Seeded with 1 and XORed with each non-zero field, whose int hash is the value itself.
        // For Guid 3 and CardId 5 the result is 1 ^ 3 ^ 5 = 7, and an all-zero message hashes to
        // 1.
        int hash = 1;
        if (Guid != 0) hash ^= Guid.GetHashCode();
        if (CardId != 0) hash ^= CardId.GetHashCode();
        if (Price != 0) hash ^= Price.GetHashCode();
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
        // Proto3 leaves out fields equal to their default of zero, so an all-zero message writes
        // only its unknown fields, possibly nothing at all.
        if (Guid != 0) {
            // Tag 8 is field number 1 shifted left three bits with wire type 0 (varint); 16 and 24
            // follow the same rule for fields 2 and 3.
            output.WriteRawTag(8);
            output.WriteInt32(Guid);
        }
        if (CardId != 0) {
            output.WriteRawTag(16);
            output.WriteInt32(CardId);
        }
        if (Price != 0) {
            output.WriteRawTag(24);
            output.WriteInt32(Price);
        }
        if (_unknownFields != null) {
            _unknownFields.WriteTo(output);
        }
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
        int size = 0;
        if (Guid != 0) {
            // One byte for the tag plus the varint length of the value. Guid 300 needs two varint
            // bytes and adds 3, while a negative int32 is written as a 10-byte varint and adds 11.
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Guid);
        }
        if (CardId != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(CardId);
        }
        if (Price != 0) {
            size += 1 + pb::CodedOutputStream.ComputeInt32Size(Price);
        }
        if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
        }
        return size;
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(CellCard other) {
        // A null source leaves this message unchanged.
        if (other == null) {
            return;
        }
        // Only non-zero values overwrite, so a merge can never reset a field to zero; a source
        // with Price 0 keeps this message's Price.
        if (other.Guid != 0) {
            Guid = other.Guid;
        }
        if (other.CardId != 0) {
            CardId = other.CardId;
        }
        if (other.Price != 0) {
            Price = other.Price;
        }
        _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
        uint tag;
        // ReadTag returns 0 at the end of the input, which ends the loop; the cases match the tags
        // WriteTo emits.
        while ((tag = input.ReadTag()) != 0) {
            switch(tag) {
                default:
                    // Unrecognised tags are stored rather than dropped, so a later WriteTo emits
                    // them again.
                    _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
                    break;
                case 8: {
                    Guid = input.ReadInt32();
                    break;
                }
                case 16: {
                    CardId = input.ReadInt32();
                    break;
                }
                case 24: {
                    Price = input.ReadInt32();
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Parser calls this factory for a fresh all-zero CellCard and merges the input into it.
    /// </summary>
    private static readonly pb::MessageParser<CellCard> _parser = new pb::MessageParser<CellCard>(() => new CellCard());
}
