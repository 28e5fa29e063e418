#pragma warning disable 1591

/// <summary>
/// The list and submessage properties hand out the live objects, so changes made through them alter
/// this instance and anything else holding it.
/// </summary>
public sealed class DungeonData : Google.Protobuf.IMessage<DungeonData>, Google.Protobuf.IMessage, System.IEquatable<DungeonData>, Google.Protobuf.IDeepCloneable<DungeonData> {
  /// <summary>
  /// One shared parser, whose factory lambda yields a fresh DungeonData for each parse that
  /// MergeFrom(CodedInputStream) then fills, so parsed instances share no state.
  /// </summary>
  private static readonly Google.Protobuf.MessageParser<DungeonData> _parser = new Google.Protobuf.MessageParser<DungeonData>(() => new DungeonData());
  /// <summary>
  /// Holds tags that match no case in MergeFrom(CodedInputStream). It stays null until the first
  /// such tag, so each use either checks for null or goes through UnknownFieldSet's static helpers,
  /// which accept null.
  /// </summary>
  private Google.Protobuf.UnknownFieldSet _unknownFields;

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.MessageParser<DungeonData> Parser { get { return _parser; } }

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // Index 3 picks this message from the file descriptor's list of message types, so it must
    // track the schema's declaration order or reflection and JSON output would describe another
    // message.
    get { return DungeonReflection.Descriptor.MessageTypes[3]; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonData() {
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonData(DungeonData other) : this() {
    curChallengeTimes_ = other.curChallengeTimes_;
    maxChallengeTimes_ = other.maxChallengeTimes_;
    dungeonExp_ = other.dungeonExp_;
    dungeonDiamond_ = other.dungeonDiamond_;
    currentLevel_ = other.currentLevel_;
    monsterIds_ = other.monsterIds_.Clone();
    totalDiamond_ = other.totalDiamond_;
    rank_ = other.rank_;
    diamondRewards_ = other.diamondRewards_.Clone();
    expRewards_ = other.expRewards_.Clone();
    bagCards_ = other.bagCards_.Clone();
    dailyReward_ = other.dailyReward_ != null ? other.dailyReward_.Clone() : null;
    monthReward_ = other.monthReward_ != null ? other.monthReward_.Clone() : null;
    buyChallengeTimes_ = other.buyChallengeTimes_;
    _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonData Clone() {
    return new DungeonData(this);
  }

  /// <summary>
  /// Wire tags used in WriteTo and MergeFrom come from these numbers as field number times 8 plus
  /// wire type; for example, field 1 as a varint gives 1*8+0 = 8.
  /// </summary>
  public const int CurChallengeTimesFieldNumber = 1;
  private int curChallengeTimes_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int CurChallengeTimes {
    get { return curChallengeTimes_; }
    set { curChallengeTimes_ = value; }
  }

  public const int MaxChallengeTimesFieldNumber = 2;
  private int maxChallengeTimes_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int MaxChallengeTimes {
    get { return maxChallengeTimes_; }
    set { maxChallengeTimes_ = value; }
  }

  public const int DungeonExpFieldNumber = 3;
  private int dungeonExp_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int DungeonExp {
    get { return dungeonExp_; }
    set { dungeonExp_ = value; }
  }

  public const int DungeonDiamondFieldNumber = 4;
  private int dungeonDiamond_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int DungeonDiamond {
    get { return dungeonDiamond_; }
    set { dungeonDiamond_ = value; }
  }

  public const int CurrentLevelFieldNumber = 5;
  private int currentLevel_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int CurrentLevel {
    get { return currentLevel_; }
    set { currentLevel_ = value; }
  }

  public const int MonsterIdsFieldNumber = 6;
  /// <summary>
  /// Tag 50 is field 6 with wire type 2 (6*8+2), so the ids are written packed: one tag, a byte
  /// length, then every id as a varint.
  /// </summary>
  private static readonly Google.Protobuf.FieldCodec<int> _repeated_monsterIds_codec
      = Google.Protobuf.FieldCodec.ForInt32(50);
  /// <summary>
  /// Readonly and never null, so callers edit the list returned by MonsterIds instead of replacing
  /// it; an empty list writes nothing.
  /// </summary>
  private readonly Google.Protobuf.Collections.RepeatedField<int> monsterIds_ = new Google.Protobuf.Collections.RepeatedField<int>();
  [System.Diagnostics.DebuggerNonUserCode]
  public Google.Protobuf.Collections.RepeatedField<int> MonsterIds {
    get { return monsterIds_; }
  }

  public const int TotalDiamondFieldNumber = 7;
  private int totalDiamond_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int TotalDiamond {
    get { return totalDiamond_; }
    set { totalDiamond_ = value; }
  }

  public const int RankFieldNumber = 8;
  private int rank_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int Rank {
    get { return rank_; }
    set { rank_ = value; }
  }

  public const int DiamondRewardsFieldNumber = 9;
  /// <summary>
  /// Tag 74 is field 9 with wire type 2 (9*8+2); each reward is written as its own length-delimited
  /// entry, not packed.
  /// </summary>
  private static readonly Google.Protobuf.FieldCodec<DungeonReward> _repeated_diamondRewards_codec
      = Google.Protobuf.FieldCodec.ForMessage(74, DungeonReward.Parser);
  private readonly Google.Protobuf.Collections.RepeatedField<DungeonReward> diamondRewards_ = new Google.Protobuf.Collections.RepeatedField<DungeonReward>();
  [System.Diagnostics.DebuggerNonUserCode]
  public Google.Protobuf.Collections.RepeatedField<DungeonReward> DiamondRewards {
    get { return diamondRewards_; }
  }

  public const int ExpRewardsFieldNumber = 10;
  private static readonly Google.Protobuf.FieldCodec<DungeonReward> _repeated_expRewards_codec
      = Google.Protobuf.FieldCodec.ForMessage(82, DungeonReward.Parser);
  private readonly Google.Protobuf.Collections.RepeatedField<DungeonReward> expRewards_ = new Google.Protobuf.Collections.RepeatedField<DungeonReward>();
  [System.Diagnostics.DebuggerNonUserCode]
  public Google.Protobuf.Collections.RepeatedField<DungeonReward> ExpRewards {
    get { return expRewards_; }
  }

  public const int BagCardsFieldNumber = 11;
  private static readonly Google.Protobuf.FieldCodec<CardInfo> _repeated_bagCards_codec
      = Google.Protobuf.FieldCodec.ForMessage(90, CardInfo.Parser);
  private readonly Google.Protobuf.Collections.RepeatedField<CardInfo> bagCards_ = new Google.Protobuf.Collections.RepeatedField<CardInfo>();
  [System.Diagnostics.DebuggerNonUserCode]
  public Google.Protobuf.Collections.RepeatedField<CardInfo> BagCards {
    get { return bagCards_; }
  }

  public const int DailyRewardFieldNumber = 12;
  /// <summary>
  /// Null means absent. Unlike the int fields, presence is tracked here, so an empty
  /// DungeonDailyReward is still written, as tag 98 and a zero length, while null writes nothing.
  /// </summary>
  private DungeonDailyReward dailyReward_;
  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonDailyReward DailyReward {
    get { return dailyReward_; }
    set { dailyReward_ = value; }
  }

  public const int MonthRewardFieldNumber = 13;
  private DungeonMonthReward monthReward_;
  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonMonthReward MonthReward {
    get { return monthReward_; }
    set { monthReward_ = value; }
  }

  public const int BuyChallengeTimesFieldNumber = 14;
  private int buyChallengeTimes_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int BuyChallengeTimes {
    get { return buyChallengeTimes_; }
    set { buyChallengeTimes_ = value; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    // The as cast turns any argument that is not a DungeonData into null, which the typed overload
    // rejects.
    return Equals(other as DungeonData);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(DungeonData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Scalars are checked first as cheap exits. Lists compare element by element in order, so ids
    // [1,2] and [2,1] are unequal.
    if (CurChallengeTimes != other.CurChallengeTimes) return false;
    if (MaxChallengeTimes != other.MaxChallengeTimes) return false;
    if (DungeonExp != other.DungeonExp) return false;
    if (DungeonDiamond != other.DungeonDiamond) return false;
    if (CurrentLevel != other.CurrentLevel) return false;
    if (!monsterIds_.Equals(other.monsterIds_)) return false;
    if (TotalDiamond != other.TotalDiamond) return false;
    if (Rank != other.Rank) return false;
    if (!diamondRewards_.Equals(other.diamondRewards_)) return false;
    if (!expRewards_.Equals(other.expRewards_)) return false;
    if (!bagCards_.Equals(other.bagCards_)) return false;
    // object.Equals treats two nulls as equal and null against a set submessage as unequal;
    // otherwise it calls the submessage's own Equals.
    if (!object.Equals(DailyReward, other.DailyReward)) return false;
    if (!object.Equals(MonthReward, other.MonthReward)) return false;
    if (BuyChallengeTimes != other.BuyChallengeTimes) return false;
    // Unknown fields take part, so two messages with the same known values differ if only one was
    // parsed from data carrying extra tags.
    return Equals(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    // Starts at 1 and XORs in each part, skipping zeros and nulls just as Equals and WriteTo treat
    // them as absent. XOR ignores which field a value came from, so Rank 3 with TotalDiamond 5
    // hashes the same as Rank 5 with TotalDiamond 3.
    int hash = 1;
    if (CurChallengeTimes != 0) hash ^= CurChallengeTimes.GetHashCode();
    if (MaxChallengeTimes != 0) hash ^= MaxChallengeTimes.GetHashCode();
    if (DungeonExp != 0) hash ^= DungeonExp.GetHashCode();
    if (DungeonDiamond != 0) hash ^= DungeonDiamond.GetHashCode();
    if (CurrentLevel != 0) hash ^= CurrentLevel.GetHashCode();
    // Lists are mixed in without a check, each contributing whatever its elements hash to.
    hash ^= monsterIds_.GetHashCode();
    if (TotalDiamond != 0) hash ^= TotalDiamond.GetHashCode();
    if (Rank != 0) hash ^= Rank.GetHashCode();
    hash ^= diamondRewards_.GetHashCode();
    hash ^= expRewards_.GetHashCode();
    hash ^= bagCards_.GetHashCode();
    if (dailyReward_ != null) hash ^= DailyReward.GetHashCode();
    if (monthReward_ != null) hash ^= MonthReward.GetHashCode();
    if (BuyChallengeTimes != 0) hash ^= BuyChallengeTimes.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    // Renders the message as JSON for logs and debugging, using the descriptor above.
    return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    // A scalar equal to 0 writes no bytes and still reads back as 0. CurChallengeTimes 3 writes
    // tag byte 8 and then varint 3, two bytes in all.
    if (CurChallengeTimes != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(CurChallengeTimes);
    }
    if (MaxChallengeTimes != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(MaxChallengeTimes);
    }
    if (DungeonExp != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(DungeonExp);
    }
    if (DungeonDiamond != 0) {
      output.WriteRawTag(32);
      output.WriteInt32(DungeonDiamond);
    }
    if (CurrentLevel != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(CurrentLevel);
    }
    // Writes nothing for an empty list; otherwise the packed codec emits tag 50, the byte length
    // and the ids.
    monsterIds_.WriteTo(output, _repeated_monsterIds_codec);
    if (TotalDiamond != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(TotalDiamond);
    }
    if (Rank != 0) {
      output.WriteRawTag(64);
      output.WriteInt32(Rank);
    }
    diamondRewards_.WriteTo(output, _repeated_diamondRewards_codec);
    expRewards_.WriteTo(output, _repeated_expRewards_codec);
    bagCards_.WriteTo(output, _repeated_bagCards_codec);
    // Tag 98 is field 12 with wire type 2; WriteMessage writes the submessage's length before its
    // bytes.
    if (dailyReward_ != null) {
      output.WriteRawTag(98);
      output.WriteMessage(DailyReward);
    }
    if (monthReward_ != null) {
      output.WriteRawTag(106);
      output.WriteMessage(MonthReward);
    }
    if (BuyChallengeTimes != 0) {
      output.WriteRawTag(112);
      output.WriteInt32(BuyChallengeTimes);
    }
    // Unknown fields go after all known ones, so their position relative to known fields is not
    // kept across a parse and write.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    // Must count exactly what WriteTo writes, under the same conditions, or buffers and length
    // prefixes sized from it would be wrong. Each 1 is the one-byte tag, which holds because every
    // field number here is at most 15. DungeonExp 300 adds 1 + 2 = 3 bytes, and a negative value
    // takes a 10-byte varint.
    int size = 0;
    if (CurChallengeTimes != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CurChallengeTimes);
    }
    if (MaxChallengeTimes != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(MaxChallengeTimes);
    }
    if (DungeonExp != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DungeonExp);
    }
    if (DungeonDiamond != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(DungeonDiamond);
    }
    if (CurrentLevel != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(CurrentLevel);
    }
    // The repeated codecs count their own tags and lengths, so no 1 is added.
    size += monsterIds_.CalculateSize(_repeated_monsterIds_codec);
    if (TotalDiamond != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(TotalDiamond);
    }
    if (Rank != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Rank);
    }
    size += diamondRewards_.CalculateSize(_repeated_diamondRewards_codec);
    size += expRewards_.CalculateSize(_repeated_expRewards_codec);
    size += bagCards_.CalculateSize(_repeated_bagCards_codec);
    if (dailyReward_ != null) {
      // ComputeMessageSize covers the length prefix plus the body; the 1 is the byte of tag 98.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(DailyReward);
    }
    if (monthReward_ != null) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(MonthReward);
    }
    if (BuyChallengeTimes != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(BuyChallengeTimes);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(DungeonData other) {
    // A null source is ignored rather than rejected.
    if (other == null) {
      return;
    }
    // Scalars copy only when the source value is nonzero, so a merge can never reset a value to 0.
    // With Rank 5 here, a Rank of 0 in other leaves it at 5, while 7 makes it 7.
    if (other.CurChallengeTimes != 0) {
      CurChallengeTimes = other.CurChallengeTimes;
    }
    if (other.MaxChallengeTimes != 0) {
      MaxChallengeTimes = other.MaxChallengeTimes;
    }
    if (other.DungeonExp != 0) {
      DungeonExp = other.DungeonExp;
    }
    if (other.DungeonDiamond != 0) {
      DungeonDiamond = other.DungeonDiamond;
    }
    if (other.CurrentLevel != 0) {
      CurrentLevel = other.CurrentLevel;
    }
    // Lists append instead of replacing and keep duplicates, so ids [1,2] merged with [2,3] give
    // [1,2,2,3].
    monsterIds_.Add(other.monsterIds_);
    if (other.TotalDiamond != 0) {
      TotalDiamond = other.TotalDiamond;
    }
    if (other.Rank != 0) {
      Rank = other.Rank;
    }
    diamondRewards_.Add(other.diamondRewards_);
    expRewards_.Add(other.expRewards_);
    bagCards_.Add(other.bagCards_);
    // A present daily reward is merged field by field into this one, which is created first if
    // absent, so values set only on this side survive.
    if (other.dailyReward_ != null) {
      if (dailyReward_ == null) {
        DailyReward = new DungeonDailyReward();
      }
      DailyReward.MergeFrom(other.DailyReward);
    }
    // Same rule as the daily reward.
    if (other.monthReward_ != null) {
      if (monthReward_ == null) {
        MonthReward = new DungeonMonthReward();
      }
      MonthReward.MergeFrom(other.MonthReward);
    }
    if (other.BuyChallengeTimes != 0) {
      BuyChallengeTimes = other.BuyChallengeTimes;
    }
    // Combines both unknown sets; if both are null, the result stays null.
    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(Google.Protobuf.CodedInputStream input) {
    // Reads until ReadTag returns 0, which marks the end of the input or of the enclosing
    // submessage. Nothing is cleared first, so parsing into a filled instance overwrites scalars
    // found in the input and appends to lists.
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          // Any tag without a case is kept instead of failing. That includes a known field
          // arriving with an unexpected wire type, such as field 1 sent as tag 10 (wire type 2)
          // rather than 8.
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a scalar tag appears more than once, the last value wins.
          CurChallengeTimes = input.ReadInt32();
          break;
        }
        case 16: {
          MaxChallengeTimes = input.ReadInt32();
          break;
        }
        case 24: {
          DungeonExp = input.ReadInt32();
          break;
        }
        case 32: {
          DungeonDiamond = input.ReadInt32();
          break;
        }
        case 40: {
          CurrentLevel = input.ReadInt32();
          break;
        }
        // Accepts ids both packed (50) and as one id per tag (48, 6*8+0); AddEntriesFrom branches
        // on the tag, so either encoding reads back the same list.
        case 50:
        case 48: {
          monsterIds_.AddEntriesFrom(input, _repeated_monsterIds_codec);
          break;
        }
        case 56: {
          TotalDiamond = input.ReadInt32();
          break;
        }
        case 64: {
          Rank = input.ReadInt32();
          break;
        }
        case 74: {
          diamondRewards_.AddEntriesFrom(input, _repeated_diamondRewards_codec);
          break;
        }
        case 82: {
          expRewards_.AddEntriesFrom(input, _repeated_expRewards_codec);
          break;
        }
        case 90: {
          bagCards_.AddEntriesFrom(input, _repeated_bagCards_codec);
          break;
        }
        case 98: {
          // A second tag 98 merges into the reward already read instead of replacing it, as
          // protobuf requires for embedded messages.
          if (dailyReward_ == null) {
            DailyReward = new DungeonDailyReward();
          }
          input.ReadMessage(DailyReward);
          break;
        }
        case 106: {
          if (monthReward_ == null) {
            MonthReward = new DungeonMonthReward();
          }
          input.ReadMessage(MonthReward);
          break;
        }
        case 112: {
          // Tag 112 is field 14 as a varint (14*8+0).
          BuyChallengeTimes = input.ReadInt32();
          break;
        }
      }
    }
  }
}

/// <summary>
/// An id and an integer value, used as the element type of DungeonData's diamond and experience
/// reward lists. A reward whose Value is 0 serializes only its Id.
/// </summary>
public sealed class DungeonReward : Google.Protobuf.IMessage<DungeonReward>, Google.Protobuf.IMessage, System.IEquatable<DungeonReward>, Google.Protobuf.IDeepCloneable<DungeonReward> {
  private static readonly Google.Protobuf.MessageParser<DungeonReward> _parser = new Google.Protobuf.MessageParser<DungeonReward>(() => new DungeonReward());
  private Google.Protobuf.UnknownFieldSet _unknownFields;

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.MessageParser<DungeonReward> Parser { get { return _parser; } }

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // Entry 4 of the same descriptor list, and it must follow the schema's declaration order.
    get { return DungeonReflection.Descriptor.MessageTypes[4]; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonReward() {
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonReward(DungeonReward other) : this() {
    // Both fields are ints, so copying them and cloning the unknown fields gives a fully
    // independent copy.
    id_ = other.id_;
    value_ = other.value_;
    _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonReward Clone() {
    return new DungeonReward(this);
  }

  public const int IdFieldNumber = 1;
  private int id_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int Id {
    get { return id_; }
    set { id_ = value; }
  }

  public const int ValueFieldNumber = 2;
  private int value_;
  [System.Diagnostics.DebuggerNonUserCode]
  public int Value {
    get { return value_; }
    set { value_ = value; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as DungeonReward);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(DungeonReward other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Id != other.Id) return false;
    if (Value != other.Value) return false;
    // Unknown fields count here too, after Id and Value match.
    return Equals(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    // Id 2 with Value 3 gives 1^2^3 = 0, the same as Id 3 with Value 2, so hashes may collide
    // while Equals still tells the two apart.
    if (Id != 0) hash ^= Id.GetHashCode();
    if (Value != 0) hash ^= Value.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    // Id 5 with Value 100 writes bytes 8, 5, 16, 100, four in all, matching CalculateSize's (1+1)
    // + (1+1).
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (Value != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(Value);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (Id != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Id);
    }
    if (Value != 0) {
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(Value);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(DungeonReward other) {
    if (other == null) {
      return;
    }
    // A zero in other leaves the value here unchanged.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.Value != 0) {
      Value = other.Value;
    }
    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(Google.Protobuf.CodedInputStream input) {
    uint tag;
    // Tags 8 and 16 are fields 1 and 2 as varints; any other tag is kept as unknown.
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Id = input.ReadInt32();
          break;
        }
        case 16: {
          Value = input.ReadInt32();
          break;
        }
      }
    }
  }
}

/// <summary>
/// Envelope carrying one optional DungeonData as field 1; all nested work is delegated to
/// DungeonData.
/// </summary>
public sealed class S2CDungeonData : Google.Protobuf.IMessage<S2CDungeonData>, Google.Protobuf.IMessage, System.IEquatable<S2CDungeonData>, Google.Protobuf.IDeepCloneable<S2CDungeonData> {
  private static readonly Google.Protobuf.MessageParser<S2CDungeonData> _parser = new Google.Protobuf.MessageParser<S2CDungeonData>(() => new S2CDungeonData());
  private Google.Protobuf.UnknownFieldSet _unknownFields;

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.MessageParser<S2CDungeonData> Parser { get { return _parser; } }

  [System.Diagnostics.DebuggerNonUserCode]
  public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
    // Entry 5 of the descriptor list, tied to the schema's declaration order like the others.
    get { return DungeonReflection.Descriptor.MessageTypes[5]; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  Google.Protobuf.Reflection.MessageDescriptor Google.Protobuf.IMessage.Descriptor {
    get { return Descriptor; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public S2CDungeonData() {
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public S2CDungeonData(S2CDungeonData other) : this() {
    // Deep-copies the payload so the two envelopes never share a DungeonData.
    data_ = other.data_ != null ? other.data_.Clone() : null;
    _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public S2CDungeonData Clone() {
    return new S2CDungeonData(this);
  }

  public const int DataFieldNumber = 1;
  private DungeonData data_;
  [System.Diagnostics.DebuggerNonUserCode]
  public DungeonData Data {
    get { return data_; }
    // Setting null marks the payload absent, and WriteTo and CalculateSize then emit nothing for
    // it.
    set { data_ = value; }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override bool Equals(object other) {
    return Equals(other as S2CDungeonData);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public bool Equals(S2CDungeonData other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (!object.Equals(Data, other.Data)) return false;
    return Equals(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override int GetHashCode() {
    int hash = 1;
    // With no payload and no unknown fields, the hash is 1.
    if (data_ != null) hash ^= Data.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public override string ToString() {
    return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void WriteTo(Google.Protobuf.CodedOutputStream output) {
    if (data_ != null) {
      // Tag 10 is field 1 with wire type 2 (1*8+2), followed by the payload's length and bytes.
      output.WriteRawTag(10);
      output.WriteMessage(Data);
    }
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public int CalculateSize() {
    int size = 0;
    if (data_ != null) {
      // The 1 is tag 10's byte; ComputeMessageSize adds the length prefix to DungeonData's own
      // CalculateSize.
      size += 1 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(Data);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(S2CDungeonData other) {
    if (other == null) {
      return;
    }
    // Other's payload is merged into a DungeonData owned by this envelope and never shared. Fields
    // that other leaves at zero keep their values here.
    if (other.data_ != null) {
      if (data_ == null) {
        Data = new DungeonData();
      }
      Data.MergeFrom(other.Data);
    }
    _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [System.Diagnostics.DebuggerNonUserCode]
  public void MergeFrom(Google.Protobuf.CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch (tag) {
        default:
          _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 10: {
          // Repeated tag 10 entries merge into a single DungeonData, so later entries append to
          // its lists and overwrite its nonzero scalars.
          if (data_ == null) {
            Data = new DungeonData();
          }
          input.ReadMessage(Data);
          break;
        }
      }
    }
  }
}
