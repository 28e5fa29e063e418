/*
 * Holds one battle player's state as a Google.Protobuf message: integer, bool and float scalars,
 * plus repeated lists of card, token, skill and rune messages and of plain integers. WriteTo turns
 * the object into wire bytes. Each non-default scalar is written with a fixed tag, and each list
 * goes through its own static codec. CalculateSize must add up exactly the bytes WriteTo emits.
 * MergeFrom(CodedInputStream) reads tags in a loop and sends each one to its field, and Parser
 * builds empty instances for that loop. Equals, GetHashCode and MergeFrom(BattlePlayer) all treat
 * zero or false scalars as unset, and unrecognised tags are carried in _unknownFields so they are
 * written back out.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
/// <summary>
/// The type is sealed and implements IMessage&lt;BattlePlayer&gt;, so the protobuf runtime can
/// parse, write, merge and compare it without reflection over its members.
/// </summary>
public sealed class BattlePlayer : pb::IMessage<BattlePlayer> {
  /// <summary>
  /// The factory lambda gives the shared parser a fresh, all-default instance for each parse. The
  /// parser then fills it through MergeFrom(CodedInputStream), so a parsed object starts from zeros
  /// and empty lists.
  /// </summary>
  private static readonly pb::MessageParser<BattlePlayer> _parser = new pb::MessageParser<BattlePlayer>(() => new BattlePlayer());
  /// <summary>
  /// This stays null until a tag with no matching case is read or merged in. WriteTo, CalculateSize
  /// and GetHashCode check for null before using it.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<BattlePlayer> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Index 7 picks this message's descriptor out of the message types registered in
    // BattleReflection's file descriptor. It must match that position for reflection and JSON
    // formatting to describe the right fields.
    get { return global::BattleReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BattlePlayer() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BattlePlayer(BattlePlayer other) : this() {
    index_ = other.index_;
    heroId_ = other.heroId_;
    monsterId_ = other.monsterId_;
    handCards_ = other.handCards_.Clone();
    deckCards_ = other.deckCards_.Clone();
    graveyardCards_ = other.graveyardCards_.Clone();
    equips_ = other.equips_.Clone();
    items_ = other.items_.Clone();
    hp_ = other.hp_;
    hpMax_ = other.hpMax_;
    mp_ = other.mp_;
    mpMax_ = other.mpMax_;
    level_ = other.level_;
    tokens_ = other.tokens_.Clone();
    isInTurn_ = other.isInTurn_;
    addDamageOnce_ = other.addDamageOnce_;
    selectCards_ = other.selectCards_.Clone();
    skills_ = other.skills_.Clone();
    chooseCardGuid_ = other.chooseCardGuid_;
    deal_ = other.deal_;
    runes_ = other.runes_.Clone();
    dmgAdd_ = other.dmgAdd_;
    hpAdd_ = other.hpAdd_;
    itemCards_ = other.itemCards_.Clone();
    heroState_ = other.heroState_;
    chooseSkillId_ = other.chooseSkillId_;
    // Unknown fields are cloned too, so a copied message still writes out any tags the source read
    // but did not recognise.
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public BattlePlayer Clone() {
    // Clone goes through the copy constructor, so it copies exactly the fields listed there,
    // unknown fields included.
    return new BattlePlayer(this);
  }

  /// <summary>Field number for the "index" field.</summary>
  public const int IndexFieldNumber = 1;
  private int index_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Index {
    get { return index_; }
    set {
      index_ = value;
    }
  }

  /// <summary>Field number for the "heroId" field.</summary>
  public const int HeroIdFieldNumber = 2;
  private int heroId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HeroId {
    get { return heroId_; }
    set {
      heroId_ = value;
    }
  }

  /// <summary>Field number for the "monsterId" field.</summary>
  public const int MonsterIdFieldNumber = 3;
  private int monsterId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MonsterId {
    get { return monsterId_; }
    set {
      monsterId_ = value;
    }
  }

  /// <summary>Field number for the "handCards" field.</summary>
  public const int HandCardsFieldNumber = 4;
  /// <summary>
  /// Tag 34 is field 4 with wire type 2, which is (4 &lt;&lt; 3) | 2, meaning each hand card is
  /// written as its own length-delimited message.
  /// </summary>
  private static readonly pb::FieldCodec<global::BattleHandCard> _repeated_handCards_codec
      = pb::FieldCodec.ForMessage(34, global::BattleHandCard.Parser);
  /// <summary>
  /// The list is readonly and its property has no setter. Callers change the contents in place, and
  /// parsing and merging append to this same instance.
  /// </summary>
  private readonly pbc::RepeatedField<global::BattleHandCard> handCards_ = new pbc::RepeatedField<global::BattleHandCard>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleHandCard> HandCards {
    get { return handCards_; }
  }

  /// <summary>Field number for the "deckCards" field.</summary>
  public const int DeckCardsFieldNumber = 5;
  private static readonly pb::FieldCodec<global::BattleHandCard> _repeated_deckCards_codec
      = pb::FieldCodec.ForMessage(42, global::BattleHandCard.Parser);
  private readonly pbc::RepeatedField<global::BattleHandCard> deckCards_ = new pbc::RepeatedField<global::BattleHandCard>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleHandCard> DeckCards {
    get { return deckCards_; }
  }

  /// <summary>Field number for the "graveyardCards" field.</summary>
  public const int GraveyardCardsFieldNumber = 6;
  /// <summary>
  /// Tag 50 is (6 &lt;&lt; 3) | 2, so graveyard card numbers are written packed as one
  /// length-delimited block of varints rather than one tag per number.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_graveyardCards_codec
      = pb::FieldCodec.ForInt32(50);
  private readonly pbc::RepeatedField<int> graveyardCards_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> GraveyardCards {
    get { return graveyardCards_; }
  }

  /// <summary>Field number for the "equips" field.</summary>
  public const int EquipsFieldNumber = 7;
  private static readonly pb::FieldCodec<global::BattleHandCard> _repeated_equips_codec
      = pb::FieldCodec.ForMessage(58, global::BattleHandCard.Parser);
  private readonly pbc::RepeatedField<global::BattleHandCard> equips_ = new pbc::RepeatedField<global::BattleHandCard>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleHandCard> Equips {
    get { return equips_; }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 8;
  private static readonly pb::FieldCodec<global::BattleHandCard> _repeated_items_codec
      = pb::FieldCodec.ForMessage(66, global::BattleHandCard.Parser);
  private readonly pbc::RepeatedField<global::BattleHandCard> items_ = new pbc::RepeatedField<global::BattleHandCard>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleHandCard> Items {
    get { return items_; }
  }

  /// <summary>Field number for the "hp" field.</summary>
  public const int HpFieldNumber = 9;
  private int hp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Hp {
    get { return hp_; }
    set {
      hp_ = value;
    }
  }

  /// <summary>Field number for the "hpMax" field.</summary>
  public const int HpMaxFieldNumber = 10;
  private int hpMax_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HpMax {
    get { return hpMax_; }
    set {
      hpMax_ = value;
    }
  }

  /// <summary>Field number for the "mp" field.</summary>
  public const int MpFieldNumber = 11;
  private int mp_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Mp {
    get { return mp_; }
    set {
      mp_ = value;
    }
  }

  /// <summary>Field number for the "mpMax" field.</summary>
  public const int MpMaxFieldNumber = 12;
  private int mpMax_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MpMax {
    get { return mpMax_; }
    set {
      mpMax_ = value;
    }
  }

  /// <summary>Field number for the "level" field.</summary>
  public const int LevelFieldNumber = 13;
  private int level_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Level {
    get { return level_; }
    set {
      level_ = value;
    }
  }

  /// <summary>Field number for the "tokens" field.</summary>
  public const int TokensFieldNumber = 14;
  /// <summary>
  /// Tag 114 is (14 &lt;&lt; 3) | 2, the length-delimited form used for each token message.
  /// </summary>
  private static readonly pb::FieldCodec<global::BattleToken> _repeated_tokens_codec
      = pb::FieldCodec.ForMessage(114, global::BattleToken.Parser);
  private readonly pbc::RepeatedField<global::BattleToken> tokens_ = new pbc::RepeatedField<global::BattleToken>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleToken> Tokens {
    get { return tokens_; }
  }

  /// <summary>Field number for the "isInTurn" field.</summary>
  public const int IsInTurnFieldNumber = 15;
  private bool isInTurn_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsInTurn {
    get { return isInTurn_; }
    set {
      isInTurn_ = value;
    }
  }

  /// <summary>Field number for the "addDamageOnce" field.</summary>
  public const int AddDamageOnceFieldNumber = 16;
  private int addDamageOnce_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int AddDamageOnce {
    get { return addDamageOnce_; }
    set {
      addDamageOnce_ = value;
    }
  }

  /// <summary>Field number for the "selectCards" field.</summary>
  public const int SelectCardsFieldNumber = 17;
  /// <summary>
  /// Field 17 does not fit in one tag byte: (17 &lt;&lt; 3) | 2 = 138 is sent as the varint bytes
  /// 138, 1. The codec is built with the full value 138, the packed form.
  /// </summary>
  private static readonly pb::FieldCodec<int> _repeated_selectCards_codec
      = pb::FieldCodec.ForInt32(138);
  private readonly pbc::RepeatedField<int> selectCards_ = new pbc::RepeatedField<int>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<int> SelectCards {
    get { return selectCards_; }
  }

  /// <summary>Field number for the "skills" field.</summary>
  public const int SkillsFieldNumber = 18;
  private static readonly pb::FieldCodec<global::BattleSkill> _repeated_skills_codec
      = pb::FieldCodec.ForMessage(146, global::BattleSkill.Parser);
  private readonly pbc::RepeatedField<global::BattleSkill> skills_ = new pbc::RepeatedField<global::BattleSkill>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleSkill> Skills {
    get { return skills_; }
  }

  /// <summary>Field number for the "chooseCardGuid" field.</summary>
  public const int ChooseCardGuidFieldNumber = 19;
  private int chooseCardGuid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ChooseCardGuid {
    get { return chooseCardGuid_; }
    set {
      chooseCardGuid_ = value;
    }
  }

  /// <summary>Field number for the "deal" field.</summary>
  public const int DealFieldNumber = 20;
  private int deal_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Deal {
    get { return deal_; }
    set {
      deal_ = value;
    }
  }

  /// <summary>Field number for the "runes" field.</summary>
  public const int RunesFieldNumber = 21;
  private static readonly pb::FieldCodec<global::BattleRune> _repeated_runes_codec
      = pb::FieldCodec.ForMessage(170, global::BattleRune.Parser);
  private readonly pbc::RepeatedField<global::BattleRune> runes_ = new pbc::RepeatedField<global::BattleRune>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleRune> Runes {
    get { return runes_; }
  }

  /// <summary>Field number for the "dmgAdd" field.</summary>
  public const int DmgAddFieldNumber = 22;
  /// <summary>
  /// This is a float field sent as fixed32 (wire type 5). It always takes 4 payload bytes whatever
  /// its value, unlike the varint integers around it.
  /// </summary>
  private float dmgAdd_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float DmgAdd {
    get { return dmgAdd_; }
    set {
      dmgAdd_ = value;
    }
  }

  /// <summary>Field number for the "hpAdd" field.</summary>
  public const int HpAddFieldNumber = 23;
  private float hpAdd_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public float HpAdd {
    get { return hpAdd_; }
    set {
      hpAdd_ = value;
    }
  }

  /// <summary>Field number for the "itemCards" field.</summary>
  public const int ItemCardsFieldNumber = 24;
  private static readonly pb::FieldCodec<global::BattleHandCard> _repeated_itemCards_codec
      = pb::FieldCodec.ForMessage(194, global::BattleHandCard.Parser);
  private readonly pbc::RepeatedField<global::BattleHandCard> itemCards_ = new pbc::RepeatedField<global::BattleHandCard>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::BattleHandCard> ItemCards {
    get { return itemCards_; }
  }

  /// <summary>Field number for the "heroState" field.</summary>
  public const int HeroStateFieldNumber = 25;
  private int heroState_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int HeroState {
    get { return heroState_; }
    set {
      heroState_ = value;
    }
  }

  /// <summary>Field number for the "chooseSkillId" field.</summary>
  public const int ChooseSkillIdFieldNumber = 26;
  private int chooseSkillId_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ChooseSkillId {
    get { return chooseSkillId_; }
    set {
      chooseSkillId_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // A null or non-BattlePlayer argument becomes null through the as cast, and the typed overload
    // then returns false.
    return Equals(other as BattlePlayer);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(BattlePlayer other) {
    // These two early exits handle null and self-comparison before the field-by-field walk, whose
    // order decides only which mismatch ends the check first.
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    if (Index != other.Index) return false;
    if (HeroId != other.HeroId) return false;
    if (MonsterId != other.MonsterId) return false;
    // RepeatedField.Equals compares lists element by element in order, so the same cards in a
    // different order make the players unequal.
    if(!handCards_.Equals(other.handCards_)) return false;
    if(!deckCards_.Equals(other.deckCards_)) return false;
    if(!graveyardCards_.Equals(other.graveyardCards_)) return false;
    if(!equips_.Equals(other.equips_)) return false;
    if(!items_.Equals(other.items_)) return false;
    if (Hp != other.Hp) return false;
    if (HpMax != other.HpMax) return false;
    if (Mp != other.Mp) return false;
    if (MpMax != other.MpMax) return false;
    if (Level != other.Level) return false;
    if(!tokens_.Equals(other.tokens_)) return false;
    if (IsInTurn != other.IsInTurn) return false;
    if (AddDamageOnce != other.AddDamageOnce) return false;
    if(!selectCards_.Equals(other.selectCards_)) return false;
    if(!skills_.Equals(other.skills_)) return false;
    if (ChooseCardGuid != other.ChooseCardGuid) return false;
    if (Deal != other.Deal) return false;
    if(!runes_.Equals(other.runes_)) return false;
    // The floats are compared by their bit patterns, not with ==. Two NaNs with identical bits
    // count as equal, and 0.0 and -0.0 count as different.
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(DmgAdd, other.DmgAdd)) return false;
    if (!pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.Equals(HpAdd, other.HpAdd)) return false;
    if(!itemCards_.Equals(other.itemCards_)) return false;
    if (HeroState != other.HeroState) return false;
    if (ChooseSkillId != other.ChooseSkillId) return false;
    // Unknown fields take part in equality, so two players whose known fields match can still
    // differ if one carried unrecognised tags.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // Each field's hash is XOR-ed into the starting value 1. Scalars at their default are skipped,
    // so an unset field adds nothing and equal messages give equal hashes.
    int hash = 1;
    if (Index != 0) hash ^= Index.GetHashCode();
    if (HeroId != 0) hash ^= HeroId.GetHashCode();
    if (MonsterId != 0) hash ^= MonsterId.GetHashCode();
    hash ^= handCards_.GetHashCode();
    hash ^= deckCards_.GetHashCode();
    hash ^= graveyardCards_.GetHashCode();
    hash ^= equips_.GetHashCode();
    hash ^= items_.GetHashCode();
    if (Hp != 0) hash ^= Hp.GetHashCode();
    if (HpMax != 0) hash ^= HpMax.GetHashCode();
    if (Mp != 0) hash ^= Mp.GetHashCode();
    if (MpMax != 0) hash ^= MpMax.GetHashCode();
    if (Level != 0) hash ^= Level.GetHashCode();
    hash ^= tokens_.GetHashCode();
    if (IsInTurn != false) hash ^= IsInTurn.GetHashCode();
    if (AddDamageOnce != 0) hash ^= AddDamageOnce.GetHashCode();
    hash ^= selectCards_.GetHashCode();
    hash ^= skills_.GetHashCode();
    if (ChooseCardGuid != 0) hash ^= ChooseCardGuid.GetHashCode();
    if (Deal != 0) hash ^= Deal.GetHashCode();
    hash ^= runes_.GetHashCode();
    // The float hash uses the same bitwise comparer as Equals, which keeps hashing in line with
    // the bit-pattern equality above.
    if (DmgAdd != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(DmgAdd);
    if (HpAdd != 0F) hash ^= pbc::ProtobufEqualityComparers.BitwiseSingleEqualityComparer.GetHashCode(HpAdd);
    hash ^= itemCards_.GetHashCode();
    if (HeroState != 0) hash ^= HeroState.GetHashCode();
    if (ChooseSkillId != 0) hash ^= ChooseSkillId.GetHashCode();
    // When no unknown tag was ever seen, this stays null and does not change the hash.
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // This produces a JSON rendering for debugging, driven by the descriptor above. It does not
    // produce wire bytes.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Proto3 default values are never written. A player whose Index is 0 gives no bytes for field
    // 1, and a reader gets 0 back by default.
    if (Index != 0) {
      // Raw tag 8 is (1 << 3) | 0, meaning field 1 as a varint. The Int32 payload follows right
      // after.
      output.WriteRawTag(8);
      output.WriteInt32(Index);
    }
    if (HeroId != 0) {
      output.WriteRawTag(16);
      output.WriteInt32(HeroId);
    }
    if (MonsterId != 0) {
      output.WriteRawTag(24);
      output.WriteInt32(MonsterId);
    }
    // The repeated fields are written through their codecs, which handle tags, lengths and
    // packing. An empty list writes nothing.
    handCards_.WriteTo(output, _repeated_handCards_codec);
    deckCards_.WriteTo(output, _repeated_deckCards_codec);
    graveyardCards_.WriteTo(output, _repeated_graveyardCards_codec);
    equips_.WriteTo(output, _repeated_equips_codec);
    items_.WriteTo(output, _repeated_items_codec);
    if (Hp != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(Hp);
    }
    if (HpMax != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(HpMax);
    }
    if (Mp != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Mp);
    }
    if (MpMax != 0) {
      output.WriteRawTag(96);
      output.WriteInt32(MpMax);
    }
    if (Level != 0) {
      output.WriteRawTag(104);
      output.WriteInt32(Level);
    }
    tokens_.WriteTo(output, _repeated_tokens_codec);
    if (IsInTurn != false) {
      output.WriteRawTag(120);
      output.WriteBool(IsInTurn);
    }
    if (AddDamageOnce != 0) {
      // Field 16's tag is 16 << 3 = 128, which needs two varint bytes: 128 with the continuation
      // bit set, then 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(AddDamageOnce);
    }
    selectCards_.WriteTo(output, _repeated_selectCards_codec);
    skills_.WriteTo(output, _repeated_skills_codec);
    if (ChooseCardGuid != 0) {
      output.WriteRawTag(152, 1);
      output.WriteInt32(ChooseCardGuid);
    }
    if (Deal != 0) {
      output.WriteRawTag(160, 1);
      output.WriteInt32(Deal);
    }
    runes_.WriteTo(output, _repeated_runes_codec);
    if (DmgAdd != 0F) {
      // Tag 181, 1 is (22 << 3) | 5, field 22 as fixed32, followed by exactly four bytes of float.
      output.WriteRawTag(181, 1);
      output.WriteFloat(DmgAdd);
    }
    if (HpAdd != 0F) {
      output.WriteRawTag(189, 1);
      output.WriteFloat(HpAdd);
    }
    itemCards_.WriteTo(output, _repeated_itemCards_codec);
    if (HeroState != 0) {
      output.WriteRawTag(200, 1);
      output.WriteInt32(HeroState);
    }
    if (ChooseSkillId != 0) {
      output.WriteRawTag(208, 1);
      output.WriteInt32(ChooseSkillId);
    }
    // Unknown fields are written last, after every known field, so data this type does not
    // understand still survives a parse-and-write round trip.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each branch here must match a branch in WriteTo. A mismatch would make the length prefix
    // written for this message disagree with the bytes that follow.
    int size = 0;
    if (Index != 0) {
      // Fields 1 to 15 have a one-byte tag, hence the 1 +. A value like 300 adds a 2-byte varint,
      // for 3 bytes in total. A negative Int32 is sign-extended to a 10-byte varint.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Index);
    }
    if (HeroId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HeroId);
    }
    if (MonsterId != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MonsterId);
    }
    size += handCards_.CalculateSize(_repeated_handCards_codec);
    size += deckCards_.CalculateSize(_repeated_deckCards_codec);
    // For the packed graveyard list, the codec counts one tag, one length varint and the varints
    // of all numbers. An empty list counts 0.
    size += graveyardCards_.CalculateSize(_repeated_graveyardCards_codec);
    size += equips_.CalculateSize(_repeated_equips_codec);
    size += items_.CalculateSize(_repeated_items_codec);
    if (Hp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Hp);
    }
    if (HpMax != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(HpMax);
    }
    if (Mp != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Mp);
    }
    if (MpMax != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(MpMax);
    }
    if (Level != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Level);
    }
    size += tokens_.CalculateSize(_repeated_tokens_codec);
    if (IsInTurn != false) {
      // A true bool costs one tag byte plus a one-byte varint, and false is not written at all.
      size += 1 + 1;
    }
    if (AddDamageOnce != 0) {
      // Fields 16 and above have a two-byte tag, hence the 2 + ahead of the varint size.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(AddDamageOnce);
    }
    size += selectCards_.CalculateSize(_repeated_selectCards_codec);
    size += skills_.CalculateSize(_repeated_skills_codec);
    if (ChooseCardGuid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ChooseCardGuid);
    }
    if (Deal != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(Deal);
    }
    size += runes_.CalculateSize(_repeated_runes_codec);
    if (DmgAdd != 0F) {
      // A non-zero float adds a two-byte tag plus a fixed 4-byte payload, 6 bytes whatever its
      // value.
      size += 2 + 4;
    }
    if (HpAdd != 0F) {
      size += 2 + 4;
    }
    size += itemCards_.CalculateSize(_repeated_itemCards_codec);
    if (HeroState != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(HeroState);
    }
    if (ChooseSkillId != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ChooseSkillId);
    }
    if (_unknownFields != null) {
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(BattlePlayer other) {
    // Merging a null message is a no-op and not an error.
    if (other == null) {
      return;
    }
    // A scalar is taken over only when the other side's value is non-zero. If this Hp is 10 and
    // other.Hp is 0, Hp stays 10. If other.Hp is 5, it becomes 5. A merge can never reset a field
    // to 0 or false.
    if (other.Index != 0) {
      Index = other.Index;
    }
    if (other.HeroId != 0) {
      HeroId = other.HeroId;
    }
    if (other.MonsterId != 0) {
      MonsterId = other.MonsterId;
    }
    // Lists are appended, not replaced. Merging hand cards [b] into [a] gives [a, b], so merging
    // the same message twice duplicates its entries.
    handCards_.Add(other.handCards_);
    deckCards_.Add(other.deckCards_);
    graveyardCards_.Add(other.graveyardCards_);
    equips_.Add(other.equips_);
    items_.Add(other.items_);
    if (other.Hp != 0) {
      Hp = other.Hp;
    }
    if (other.HpMax != 0) {
      HpMax = other.HpMax;
    }
    if (other.Mp != 0) {
      Mp = other.Mp;
    }
    if (other.MpMax != 0) {
      MpMax = other.MpMax;
    }
    if (other.Level != 0) {
      Level = other.Level;
    }
    tokens_.Add(other.tokens_);
    if (other.IsInTurn != false) {
      IsInTurn = other.IsInTurn;
    }
    if (other.AddDamageOnce != 0) {
      AddDamageOnce = other.AddDamageOnce;
    }
    selectCards_.Add(other.selectCards_);
    skills_.Add(other.skills_);
    if (other.ChooseCardGuid != 0) {
      ChooseCardGuid = other.ChooseCardGuid;
    }
    if (other.Deal != 0) {
      Deal = other.Deal;
    }
    runes_.Add(other.runes_);
    if (other.DmgAdd != 0F) {
      DmgAdd = other.DmgAdd;
    }
    if (other.HpAdd != 0F) {
      HpAdd = other.HpAdd;
    }
    itemCards_.Add(other.itemCards_);
    if (other.HeroState != 0) {
      HeroState = other.HeroState;
    }
    if (other.ChooseSkillId != 0) {
      ChooseSkillId = other.ChooseSkillId;
    }
    // Unknown fields from both sides are combined. When both are null the result stays null.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
    // loop. Everything before that point is applied in the order it arrives.
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag without a case, including a known field sent with an unexpected wire type, is
          // kept as an unknown field instead of being dropped.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          // If a scalar tag appears more than once, each read overwrites the last, so the final
          // occurrence wins.
          Index = input.ReadInt32();
          break;
        }
        case 16: {
          HeroId = input.ReadInt32();
          break;
        }
        case 24: {
          MonsterId = input.ReadInt32();
          break;
        }
        case 34: {
          // Each tag-34 occurrence appends one parsed hand card, so cards spread across the stream
          // gather in arrival order.
          handCards_.AddEntriesFrom(input, _repeated_handCards_codec);
          break;
        }
        case 42: {
          deckCards_.AddEntriesFrom(input, _repeated_deckCards_codec);
          break;
        }
        // Both 50 (packed, wire type 2) and 48 (one varint per tag, wire type 0) are accepted for
        // graveyard cards, so either encoding of field 6 reads back into the same list.
        case 50:
        case 48: {
          graveyardCards_.AddEntriesFrom(input, _repeated_graveyardCards_codec);
          break;
        }
        case 58: {
          equips_.AddEntriesFrom(input, _repeated_equips_codec);
          break;
        }
        case 66: {
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
        case 72: {
          Hp = input.ReadInt32();
          break;
        }
        case 80: {
          HpMax = input.ReadInt32();
          break;
        }
        case 88: {
          Mp = input.ReadInt32();
          break;
        }
        case 96: {
          MpMax = input.ReadInt32();
          break;
        }
        case 104: {
          Level = input.ReadInt32();
          break;
        }
        case 114: {
          tokens_.AddEntriesFrom(input, _repeated_tokens_codec);
          break;
        }
        case 120: {
          IsInTurn = input.ReadBool();
          break;
        }
        // ReadTag returns the whole varint tag, so field 16 arrives here as 128 even though it
        // took two bytes on the wire.
        case 128: {
          AddDamageOnce = input.ReadInt32();
          break;
        }
        // As with the graveyard list, 138 is packed input and 136 = (17 << 3) | 0 is unpacked
        // input. Both append to selectCards_.
        case 138:
        case 136: {
          selectCards_.AddEntriesFrom(input, _repeated_selectCards_codec);
          break;
        }
        case 146: {
          skills_.AddEntriesFrom(input, _repeated_skills_codec);
          break;
        }
        case 152: {
          ChooseCardGuid = input.ReadInt32();
          break;
        }
        case 160: {
          Deal = input.ReadInt32();
          break;
        }
        case 170: {
          runes_.AddEntriesFrom(input, _repeated_runes_codec);
          break;
        }
        // Tag 181 is field 22 as fixed32, so ReadFloat takes exactly four bytes. Tag 189 below is
        // field 23 in the same form.
        case 181: {
          DmgAdd = input.ReadFloat();
          break;
        }
        case 189: {
          HpAdd = input.ReadFloat();
          break;
        }
        case 194: {
          itemCards_.AddEntriesFrom(input, _repeated_itemCards_codec);
          break;
        }
        case 200: {
          HeroState = input.ReadInt32();
          break;
        }
        case 208: {
          ChooseSkillId = input.ReadInt32();
          break;
        }
      }
    }
  }

}

#endregion


#pragma warning restore 1591, 0612, 3021
