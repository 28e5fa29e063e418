/*
 * Defines a protobuf message of 25 fields (fifteen int or bool scalars, two nested messages and
 * eight repeated message lists) and gives it copying, equality, hashing, sizing, writing and two
 * kinds of merge. Scalars at 0 or false and null nested messages count as unset, so WriteTo,
 * CalculateSize, GetHashCode and the message MergeFrom all skip them. As a result, a zero value is
 * not sent and cannot overwrite another value through a merge. CalculateSize must count exactly
 * the bytes WriteTo emits, because the library uses that count for the length prefix when this
 * message is nested inside another; the two methods share the per-list codecs. Parsing runs
 * through MergeFrom(CodedInputStream), which dispatches on the raw tag and keeps tags it does not
 * handle in _unknownFields so they survive a read-write round trip.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
public sealed class AdventureInfo : pb::IMessage<AdventureInfo> {
  /// <summary>
  /// Shared parser whose factory hands each parse a fresh empty message, which
  /// MergeFrom(CodedInputStream) then fills.
  /// </summary>
  private static readonly pb::MessageParser<AdventureInfo> _parser = new pb::MessageParser<AdventureInfo>(() => new AdventureInfo());
  /// <summary>
  /// Stays null until an unhandled tag is read or a merged message carries unknown fields. It is
  /// copied, compared, hashed, sized and written along with the known fields.
  /// </summary>
  private pb::UnknownFieldSet _unknownFields;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pb::MessageParser<AdventureInfo> Parser { get { return _parser; } }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public static pbr::MessageDescriptor Descriptor {
    // Position 7 in AdventureReflection's message list must match where this message sits in that
    // descriptor; otherwise reflection and the JSON output of ToString would describe the wrong
    // fields.
    get { return global::AdventureReflection.Descriptor.MessageTypes[7]; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  pbr::MessageDescriptor pb::IMessage.Descriptor {
    get { return Descriptor; }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AdventureInfo() {
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AdventureInfo(AdventureInfo other) : this() {
    id_ = other.id_;
    // A null nested message stays null rather than becoming an empty one, so the copy keeps the
    // same present or absent state that WriteTo and Equals test.
    heroInfo_ = other.heroInfo_ != null ? other.heroInfo_.Clone() : null;
    cardInfos_ = other.cardInfos_.Clone();
    cellInfos_ = other.cellInfos_.Clone();
    cellCount_ = other.cellCount_;
    equips_ = other.equips_.Clone();
    equipCount_ = other.equipCount_;
    items_ = other.items_.Clone();
    itemCount_ = other.itemCount_;
    coin_ = other.coin_;
    score_ = other.score_;
    upgradeChoice_ = other.upgradeChoice_.Clone();
    isTask_ = other.isTask_;
    runeInfos_ = other.runeInfos_.Clone();
    offeringTimes_ = other.offeringTimes_;
    maxOfferingTimes_ = other.maxOfferingTimes_;
    gotItems_ = other.gotItems_.Clone();
    abilityInfo_ = other.abilityInfo_ != null ? other.abilityInfo_.Clone() : null;
    isGuide_ = other.isGuide_;
    previewCells_ = other.previewCells_.Clone();
    resumeCount_ = other.resumeCount_;
    waitForResume_ = other.waitForResume_;
    curBattleCellGuid_ = other.curBattleCellGuid_;
    curFloor_ = other.curFloor_;
    isPause_ = other.isPause_;
    _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AdventureInfo Clone() {
    // Delegates to the copy constructor, so Clone returns an independent deep copy.
    return new AdventureInfo(this);
  }

  /// <summary>Field number for the "id" field.</summary>
  public const int IdFieldNumber = 1;
  private int id_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Id {
    get { return id_; }
    set {
      id_ = value;
    }
  }

  /// <summary>Field number for the "hero_info" field.</summary>
  public const int HeroInfoFieldNumber = 2;
  /// <summary>
  /// Null means absent. The setter accepts null, and every reader in this class checks for null
  /// before using the value.
  /// </summary>
  private HeroInfo heroInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public HeroInfo HeroInfo {
    get { return heroInfo_; }
    set {
      heroInfo_ = value;
    }
  }

  /// <summary>Field number for the "card_infos" field.</summary>
  public const int CardInfosFieldNumber = 3;
  /// <summary>
  /// Tag 26 is field 3 with wire type 2 (length-delimited): (3 &lt;&lt; 3) | 2 = 26. The codec
  /// writes this tag before each element, and the same value is the case label that reads the list
  /// back.
  /// </summary>
  private static readonly pb::FieldCodec<global::CardInfo> _repeated_cardInfos_codec
      = pb::FieldCodec.ForMessage(26, global::CardInfo.Parser);
  /// <summary>
  /// The list is readonly and has only a getter: callers can add to it or clear it but cannot
  /// replace it, so it is never null and needs no null checks.
  /// </summary>
  private readonly pbc::RepeatedField<global::CardInfo> cardInfos_ = new pbc::RepeatedField<global::CardInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CardInfo> CardInfos {
    get { return cardInfos_; }
  }

  /// <summary>Field number for the "cell_infos" field.</summary>
  public const int CellInfosFieldNumber = 4;
  private static readonly pb::FieldCodec<global::CellInfo> _repeated_cellInfos_codec
      = pb::FieldCodec.ForMessage(34, global::CellInfo.Parser);
  private readonly pbc::RepeatedField<global::CellInfo> cellInfos_ = new pbc::RepeatedField<global::CellInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CellInfo> CellInfos {
    get { return cellInfos_; }
  }

  /// <summary>Field number for the "cell_count" field.</summary>
  public const int CellCountFieldNumber = 5;
  private int cellCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CellCount {
    get { return cellCount_; }
    set {
      cellCount_ = value;
    }
  }

  /// <summary>Field number for the "equips" field.</summary>
  public const int EquipsFieldNumber = 6;
  /// <summary>
  /// Equips uses the same element type as CardInfos but has its own codec, because the tag differs:
  /// (6 &lt;&lt; 3) | 2 = 50.
  /// </summary>
  private static readonly pb::FieldCodec<global::CardInfo> _repeated_equips_codec
      = pb::FieldCodec.ForMessage(50, global::CardInfo.Parser);
  private readonly pbc::RepeatedField<global::CardInfo> equips_ = new pbc::RepeatedField<global::CardInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CardInfo> Equips {
    get { return equips_; }
  }

  /// <summary>Field number for the "equip_count" field.</summary>
  public const int EquipCountFieldNumber = 7;
  private int equipCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int EquipCount {
    get { return equipCount_; }
    set {
      equipCount_ = value;
    }
  }

  /// <summary>Field number for the "items" field.</summary>
  public const int ItemsFieldNumber = 8;
  /// <summary>
  /// Items is a third CardInfo list with tag (8 &lt;&lt; 3) | 2 = 66, so the three card lists stay
  /// apart on the wire.
  /// </summary>
  private static readonly pb::FieldCodec<global::CardInfo> _repeated_items_codec
      = pb::FieldCodec.ForMessage(66, global::CardInfo.Parser);
  private readonly pbc::RepeatedField<global::CardInfo> items_ = new pbc::RepeatedField<global::CardInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CardInfo> Items {
    get { return items_; }
  }

  /// <summary>Field number for the "item_count" field.</summary>
  public const int ItemCountFieldNumber = 9;
  private int itemCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ItemCount {
    get { return itemCount_; }
    set {
      itemCount_ = value;
    }
  }

  /// <summary>Field number for the "coin" field.</summary>
  public const int CoinFieldNumber = 10;
  private int coin_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Coin {
    get { return coin_; }
    set {
      coin_ = value;
    }
  }

  /// <summary>Field number for the "score" field.</summary>
  public const int ScoreFieldNumber = 11;
  private int score_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int Score {
    get { return score_; }
    set {
      score_ = value;
    }
  }

  /// <summary>Field number for the "upgrade_choice" field.</summary>
  public const int UpgradeChoiceFieldNumber = 12;
  /// <summary>
  /// Tag (12 &lt;&lt; 3) | 2 = 98, matching the case that reads UpgradeChoice entries back.
  /// </summary>
  private static readonly pb::FieldCodec<global::UpgradeChoice> _repeated_upgradeChoice_codec
      = pb::FieldCodec.ForMessage(98, global::UpgradeChoice.Parser);
  private readonly pbc::RepeatedField<global::UpgradeChoice> upgradeChoice_ = new pbc::RepeatedField<global::UpgradeChoice>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::UpgradeChoice> UpgradeChoice {
    get { return upgradeChoice_; }
  }

  /// <summary>Field number for the "is_task" field.</summary>
  public const int IsTaskFieldNumber = 13;
  private bool isTask_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsTask {
    get { return isTask_; }
    set {
      isTask_ = value;
    }
  }

  /// <summary>Field number for the "rune_infos" field.</summary>
  public const int RuneInfosFieldNumber = 14;
  /// <summary>
  /// Tag (14 &lt;&lt; 3) | 2 = 114 for the RuneInfo list.
  /// </summary>
  private static readonly pb::FieldCodec<global::RuneInfo> _repeated_runeInfos_codec
      = pb::FieldCodec.ForMessage(114, global::RuneInfo.Parser);
  private readonly pbc::RepeatedField<global::RuneInfo> runeInfos_ = new pbc::RepeatedField<global::RuneInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::RuneInfo> RuneInfos {
    get { return runeInfos_; }
  }

  /// <summary>Field number for the "offering_times" field.</summary>
  public const int OfferingTimesFieldNumber = 15;
  private int offeringTimes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int OfferingTimes {
    get { return offeringTimes_; }
    set {
      offeringTimes_ = value;
    }
  }

  /// <summary>Field number for the "max_offering_times" field.</summary>
  public const int MaxOfferingTimesFieldNumber = 16;
  private int maxOfferingTimes_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int MaxOfferingTimes {
    get { return maxOfferingTimes_; }
    set {
      maxOfferingTimes_ = value;
    }
  }

  /// <summary>Field number for the "got_items" field.</summary>
  public const int GotItemsFieldNumber = 17;
  /// <summary>
  /// Field 17 gives (17 &lt;&lt; 3) | 2 = 138, the first list tag that needs two varint bytes. The
  /// codec handles this itself, whereas the scalars from field 16 on write both tag bytes
  /// explicitly in WriteTo.
  /// </summary>
  private static readonly pb::FieldCodec<global::ItemInfo> _repeated_gotItems_codec
      = pb::FieldCodec.ForMessage(138, global::ItemInfo.Parser);
  private readonly pbc::RepeatedField<global::ItemInfo> gotItems_ = new pbc::RepeatedField<global::ItemInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::ItemInfo> GotItems {
    get { return gotItems_; }
  }

  /// <summary>Field number for the "ability_info" field.</summary>
  public const int AbilityInfoFieldNumber = 18;
  private AbilityInfo abilityInfo_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public AbilityInfo AbilityInfo {
    get { return abilityInfo_; }
    set {
      abilityInfo_ = value;
    }
  }

  /// <summary>Field number for the "is_guide" field.</summary>
  public const int IsGuideFieldNumber = 19;
  private bool isGuide_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsGuide {
    get { return isGuide_; }
    set {
      isGuide_ = value;
    }
  }

  /// <summary>Field number for the "preview_cells" field.</summary>
  public const int PreviewCellsFieldNumber = 20;
  /// <summary>
  /// PreviewCells shares the CellInfo type with CellInfos but is kept apart by its tag, (20
  /// &lt;&lt; 3) | 2 = 162.
  /// </summary>
  private static readonly pb::FieldCodec<global::CellInfo> _repeated_previewCells_codec
      = pb::FieldCodec.ForMessage(162, global::CellInfo.Parser);
  private readonly pbc::RepeatedField<global::CellInfo> previewCells_ = new pbc::RepeatedField<global::CellInfo>();
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public pbc::RepeatedField<global::CellInfo> PreviewCells {
    get { return previewCells_; }
  }

  /// <summary>Field number for the "resume_count" field.</summary>
  public const int ResumeCountFieldNumber = 21;
  private int resumeCount_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int ResumeCount {
    get { return resumeCount_; }
    set {
      resumeCount_ = value;
    }
  }

  /// <summary>Field number for the "wait_for_resume" field.</summary>
  public const int WaitForResumeFieldNumber = 22;
  private bool waitForResume_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool WaitForResume {
    get { return waitForResume_; }
    set {
      waitForResume_ = value;
    }
  }

  /// <summary>Field number for the "cur_battle_cell_guid" field.</summary>
  public const int CurBattleCellGuidFieldNumber = 23;
  private int curBattleCellGuid_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurBattleCellGuid {
    get { return curBattleCellGuid_; }
    set {
      curBattleCellGuid_ = value;
    }
  }

  /// <summary>Field number for the "cur_floor" field.</summary>
  public const int CurFloorFieldNumber = 24;
  private int curFloor_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CurFloor {
    get { return curFloor_; }
    set {
      curFloor_ = value;
    }
  }

  /// <summary>Field number for the "is_pause" field.</summary>
  public const int IsPauseFieldNumber = 25;
  private bool isPause_;
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool IsPause {
    get { return isPause_; }
    set {
      isPause_ = value;
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override bool Equals(object other) {
    // The as cast turns an argument of any other type into null, which the typed overload answers
    // with false.
    return Equals(other as AdventureInfo);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public bool Equals(AdventureInfo other) {
    if (ReferenceEquals(other, null)) {
      return false;
    }
    if (ReferenceEquals(other, this)) {
      return true;
    }
    // Fields are compared in field-number order, and the first difference returns false.
    if (Id != other.Id) return false;
    // object.Equals makes two null nested messages equal, and makes null against a present message
    // unequal.
    if (!object.Equals(HeroInfo, other.HeroInfo)) return false;
    // RepeatedField equality compares the count and then the elements in order, so the same cards
    // in a different order make the messages unequal.
    if(!cardInfos_.Equals(other.cardInfos_)) return false;
    if(!cellInfos_.Equals(other.cellInfos_)) return false;
    if (CellCount != other.CellCount) return false;
    if(!equips_.Equals(other.equips_)) return false;
    if (EquipCount != other.EquipCount) return false;
    if(!items_.Equals(other.items_)) return false;
    if (ItemCount != other.ItemCount) return false;
    if (Coin != other.Coin) return false;
    if (Score != other.Score) return false;
    if(!upgradeChoice_.Equals(other.upgradeChoice_)) return false;
    if (IsTask != other.IsTask) return false;
    if(!runeInfos_.Equals(other.runeInfos_)) return false;
    if (OfferingTimes != other.OfferingTimes) return false;
    if (MaxOfferingTimes != other.MaxOfferingTimes) return false;
    if(!gotItems_.Equals(other.gotItems_)) return false;
    if (!object.Equals(AbilityInfo, other.AbilityInfo)) return false;
    if (IsGuide != other.IsGuide) return false;
    if(!previewCells_.Equals(other.previewCells_)) return false;
    if (ResumeCount != other.ResumeCount) return false;
    if (WaitForResume != other.WaitForResume) return false;
    if (CurBattleCellGuid != other.CurBattleCellGuid) return false;
    if (CurFloor != other.CurFloor) return false;
    if (IsPause != other.IsPause) return false;
    // Unknown fields count toward equality, so two messages that differ only in unrecognised data
    // are unequal.
    return Equals(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override int GetHashCode() {
    // The hash starts at 1 and XORs in each present field. Scalars at 0 or false and null nested
    // messages are skipped; Equals treats them the same way, so equal messages hash alike.
    int hash = 1;
    if (Id != 0) hash ^= Id.GetHashCode();
    if (heroInfo_ != null) hash ^= HeroInfo.GetHashCode();
    // Lists are folded in even when empty, because their own hash already accounts for their
    // contents.
    hash ^= cardInfos_.GetHashCode();
    hash ^= cellInfos_.GetHashCode();
    if (CellCount != 0) hash ^= CellCount.GetHashCode();
    hash ^= equips_.GetHashCode();
    if (EquipCount != 0) hash ^= EquipCount.GetHashCode();
    hash ^= items_.GetHashCode();
    if (ItemCount != 0) hash ^= ItemCount.GetHashCode();
    if (Coin != 0) hash ^= Coin.GetHashCode();
    if (Score != 0) hash ^= Score.GetHashCode();
    hash ^= upgradeChoice_.GetHashCode();
    if (IsTask != false) hash ^= IsTask.GetHashCode();
    hash ^= runeInfos_.GetHashCode();
    if (OfferingTimes != 0) hash ^= OfferingTimes.GetHashCode();
    if (MaxOfferingTimes != 0) hash ^= MaxOfferingTimes.GetHashCode();
    hash ^= gotItems_.GetHashCode();
    if (abilityInfo_ != null) hash ^= AbilityInfo.GetHashCode();
    if (IsGuide != false) hash ^= IsGuide.GetHashCode();
    hash ^= previewCells_.GetHashCode();
    if (ResumeCount != 0) hash ^= ResumeCount.GetHashCode();
    if (WaitForResume != false) hash ^= WaitForResume.GetHashCode();
    if (CurBattleCellGuid != 0) hash ^= CurBattleCellGuid.GetHashCode();
    if (CurFloor != 0) hash ^= CurFloor.GetHashCode();
    if (IsPause != false) hash ^= IsPause.GetHashCode();
    if (_unknownFields != null) {
      hash ^= _unknownFields.GetHashCode();
    }
    return hash;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public override string ToString() {
    // Produces the library's diagnostic JSON, which is meant for logging rather than for parsing
    // back.
    return pb::JsonFormatter.ToDiagnosticString(this);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void WriteTo(pb::CodedOutputStream output) {
    // Fields are written in field-number order, and each scalar is written only when non-default,
    // so a reader sees the default when a field is missing. Tag 8 is field 1 with wire type 0: (1
    // << 3) | 0.
    if (Id != 0) {
      output.WriteRawTag(8);
      output.WriteInt32(Id);
    }
    if (heroInfo_ != null) {
      // 18 = (2 << 3) | 2. WriteMessage puts the nested message's length, taken from its
      // CalculateSize, before its bytes.
      output.WriteRawTag(18);
      output.WriteMessage(HeroInfo);
    }
    // Each element becomes its own tag-plus-length record, and an empty list writes nothing.
    cardInfos_.WriteTo(output, _repeated_cardInfos_codec);
    cellInfos_.WriteTo(output, _repeated_cellInfos_codec);
    if (CellCount != 0) {
      output.WriteRawTag(40);
      output.WriteInt32(CellCount);
    }
    equips_.WriteTo(output, _repeated_equips_codec);
    if (EquipCount != 0) {
      output.WriteRawTag(56);
      output.WriteInt32(EquipCount);
    }
    items_.WriteTo(output, _repeated_items_codec);
    if (ItemCount != 0) {
      output.WriteRawTag(72);
      output.WriteInt32(ItemCount);
    }
    if (Coin != 0) {
      output.WriteRawTag(80);
      output.WriteInt32(Coin);
    }
    if (Score != 0) {
      output.WriteRawTag(88);
      output.WriteInt32(Score);
    }
    upgradeChoice_.WriteTo(output, _repeated_upgradeChoice_codec);
    if (IsTask != false) {
      // 104 = (13 << 3) | 0. WriteBool emits a single byte, which CalculateSize counts as the
      // second 1.
      output.WriteRawTag(104);
      output.WriteBool(IsTask);
    }
    runeInfos_.WriteTo(output, _repeated_runeInfos_codec);
    if (OfferingTimes != 0) {
      output.WriteRawTag(120);
      output.WriteInt32(OfferingTimes);
    }
    if (MaxOfferingTimes != 0) {
      // From field 16 on, the tag no longer fits in one varint byte. (16 << 3) | 0 = 128 goes out
      // as 128 (the low seven bits, all zero, plus the continuation bit) followed by 128 >> 7 = 1.
      output.WriteRawTag(128, 1);
      output.WriteInt32(MaxOfferingTimes);
    }
    gotItems_.WriteTo(output, _repeated_gotItems_codec);
    if (abilityInfo_ != null) {
      // (18 << 3) | 2 = 146. Its low seven bits are 18, which becomes 146 once the continuation
      // bit is added, and 146 >> 7 = 1 follows.
      output.WriteRawTag(146, 1);
      output.WriteMessage(AbilityInfo);
    }
    if (IsGuide != false) {
      output.WriteRawTag(152, 1);
      output.WriteBool(IsGuide);
    }
    previewCells_.WriteTo(output, _repeated_previewCells_codec);
    if (ResumeCount != 0) {
      output.WriteRawTag(168, 1);
      output.WriteInt32(ResumeCount);
    }
    if (WaitForResume != false) {
      output.WriteRawTag(176, 1);
      output.WriteBool(WaitForResume);
    }
    if (CurBattleCellGuid != 0) {
      output.WriteRawTag(184, 1);
      output.WriteInt32(CurBattleCellGuid);
    }
    if (CurFloor != 0) {
      output.WriteRawTag(192, 1);
      output.WriteInt32(CurFloor);
    }
    if (IsPause != false) {
      output.WriteRawTag(200, 1);
      output.WriteBool(IsPause);
    }
    // Unknown fields go out last, after every known field, in the form in which they were read.
    if (_unknownFields != null) {
      _unknownFields.WriteTo(output);
    }
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public int CalculateSize() {
    // Each present scalar adds its tag length plus its value length: 1 tag byte for fields 1 to 15
    // and 2 for fields 16 and up, matching the raw tags in WriteTo.
    int size = 0;
    if (Id != 0) {
      // ComputeInt32Size returns the varint length, and a negative int32 is sign-extended to 10
      // bytes. So Id = 5 costs 1 + 1 = 2 bytes, while Id = -1 costs 1 + 10 = 11.
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
    }
    if (heroInfo_ != null) {
      // ComputeMessageSize already includes the varint length prefix that WriteMessage emits
      // before the nested bytes.
      size += 1 + pb::CodedOutputStream.ComputeMessageSize(HeroInfo);
    }
    // The codec gives the list's total, tag and length prefix included for each element, and 0 for
    // an empty list.
    size += cardInfos_.CalculateSize(_repeated_cardInfos_codec);
    size += cellInfos_.CalculateSize(_repeated_cellInfos_codec);
    if (CellCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(CellCount);
    }
    size += equips_.CalculateSize(_repeated_equips_codec);
    if (EquipCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(EquipCount);
    }
    size += items_.CalculateSize(_repeated_items_codec);
    if (ItemCount != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(ItemCount);
    }
    if (Coin != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Coin);
    }
    if (Score != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(Score);
    }
    size += upgradeChoice_.CalculateSize(_repeated_upgradeChoice_codec);
    if (IsTask != false) {
      // A bool always takes one value byte, so no size call is needed: 1 tag byte plus 1 value
      // byte.
      size += 1 + 1;
    }
    size += runeInfos_.CalculateSize(_repeated_runeInfos_codec);
    if (OfferingTimes != 0) {
      size += 1 + pb::CodedOutputStream.ComputeInt32Size(OfferingTimes);
    }
    if (MaxOfferingTimes != 0) {
      // Two tag bytes here match the 128, 1 tag that WriteTo writes for this field.
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(MaxOfferingTimes);
    }
    size += gotItems_.CalculateSize(_repeated_gotItems_codec);
    if (abilityInfo_ != null) {
      size += 2 + pb::CodedOutputStream.ComputeMessageSize(AbilityInfo);
    }
    if (IsGuide != false) {
      size += 2 + 1;
    }
    size += previewCells_.CalculateSize(_repeated_previewCells_codec);
    if (ResumeCount != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(ResumeCount);
    }
    if (WaitForResume != false) {
      size += 2 + 1;
    }
    if (CurBattleCellGuid != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurBattleCellGuid);
    }
    if (CurFloor != 0) {
      size += 2 + pb::CodedOutputStream.ComputeInt32Size(CurFloor);
    }
    if (IsPause != false) {
      size += 2 + 1;
    }
    if (_unknownFields != null) {
      // The unknown fields add their own recorded size, so the total still matches what WriteTo
      // re-emits.
      size += _unknownFields.CalculateSize();
    }
    return size;
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(AdventureInfo other) {
    if (other == null) {
      return;
    }
    // A scalar in other at 0 or false is taken as unset and does not overwrite this one, so a
    // merge cannot reset a value to zero. To do that, set the property directly.
    if (other.Id != 0) {
      Id = other.Id;
    }
    if (other.heroInfo_ != null) {
      // An empty nested message is created first, so this object gets its own HeroInfo filled from
      // other's rather than taking other's reference.
      if (heroInfo_ == null) {
        HeroInfo = new global::HeroInfo();
      }
      HeroInfo.MergeFrom(other.HeroInfo);
    }
    // Lists are appended, not replaced: merging a message with 2 cards into one holding 3 gives 5,
    // duplicates included.
    cardInfos_.Add(other.cardInfos_);
    cellInfos_.Add(other.cellInfos_);
    if (other.CellCount != 0) {
      CellCount = other.CellCount;
    }
    equips_.Add(other.equips_);
    if (other.EquipCount != 0) {
      EquipCount = other.EquipCount;
    }
    items_.Add(other.items_);
    if (other.ItemCount != 0) {
      ItemCount = other.ItemCount;
    }
    if (other.Coin != 0) {
      Coin = other.Coin;
    }
    if (other.Score != 0) {
      Score = other.Score;
    }
    upgradeChoice_.Add(other.upgradeChoice_);
    if (other.IsTask != false) {
      IsTask = other.IsTask;
    }
    runeInfos_.Add(other.runeInfos_);
    if (other.OfferingTimes != 0) {
      OfferingTimes = other.OfferingTimes;
    }
    if (other.MaxOfferingTimes != 0) {
      MaxOfferingTimes = other.MaxOfferingTimes;
    }
    gotItems_.Add(other.gotItems_);
    if (other.abilityInfo_ != null) {
      if (abilityInfo_ == null) {
        AbilityInfo = new global::AbilityInfo();
      }
      AbilityInfo.MergeFrom(other.AbilityInfo);
    }
    if (other.IsGuide != false) {
      IsGuide = other.IsGuide;
    }
    previewCells_.Add(other.previewCells_);
    if (other.ResumeCount != 0) {
      ResumeCount = other.ResumeCount;
    }
    if (other.WaitForResume != false) {
      WaitForResume = other.WaitForResume;
    }
    if (other.CurBattleCellGuid != 0) {
      CurBattleCellGuid = other.CurBattleCellGuid;
    }
    if (other.CurFloor != 0) {
      CurFloor = other.CurFloor;
    }
    if (other.IsPause != false) {
      IsPause = other.IsPause;
    }
    // Unknown fields from both sides are combined rather than replaced.
    _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
  }

  [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
  public void MergeFrom(pb::CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
        default:
          // Any tag not listed below goes to _unknownFields instead of raising an error. This
          // includes a known field number arriving with a different wire type, such as field 1 as
          // tag 10. WriteTo can then re-emit these tags.
          _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
          break;
        case 8: {
          Id = input.ReadInt32();
          break;
        }
        case 18: {
          // If HeroInfo already exists, the incoming bytes merge into it, so two records for field
          // 2 combine rather than the second replacing the first.
          if (heroInfo_ == null) {
            HeroInfo = new global::HeroInfo();
          }
          input.ReadMessage(HeroInfo);
          break;
        }
        case 26: {
          // Each record with tag 26 adds one CardInfo. Records for the same list need not be
          // adjacent, and all of them are kept.
          cardInfos_.AddEntriesFrom(input, _repeated_cardInfos_codec);
          break;
        }
        case 34: {
          cellInfos_.AddEntriesFrom(input, _repeated_cellInfos_codec);
          break;
        }
        case 40: {
          CellCount = input.ReadInt32();
          break;
        }
        case 50: {
          equips_.AddEntriesFrom(input, _repeated_equips_codec);
          break;
        }
        case 56: {
          EquipCount = input.ReadInt32();
          break;
        }
        case 66: {
          items_.AddEntriesFrom(input, _repeated_items_codec);
          break;
        }
        case 72: {
          ItemCount = input.ReadInt32();
          break;
        }
        case 80: {
          Coin = input.ReadInt32();
          break;
        }
        case 88: {
          Score = input.ReadInt32();
          break;
        }
        case 98: {
          upgradeChoice_.AddEntriesFrom(input, _repeated_upgradeChoice_codec);
          break;
        }
        case 104: {
          IsTask = input.ReadBool();
          break;
        }
        case 114: {
          runeInfos_.AddEntriesFrom(input, _repeated_runeInfos_codec);
          break;
        }
        case 120: {
          OfferingTimes = input.ReadInt32();
          break;
        }
        // ReadTag decodes the whole varint tag, so the two bytes 128, 1 written by WriteTo arrive
        // here as the single value 128.
        case 128: {
          MaxOfferingTimes = input.ReadInt32();
          break;
        }
        case 138: {
          gotItems_.AddEntriesFrom(input, _repeated_gotItems_codec);
          break;
        }
        case 146: {
          // Same create-then-merge pattern as HeroInfo: repeated field-18 records merge into one
          // AbilityInfo.
          if (abilityInfo_ == null) {
            AbilityInfo = new global::AbilityInfo();
          }
          input.ReadMessage(AbilityInfo);
          break;
        }
        case 152: {
          IsGuide = input.ReadBool();
          break;
        }
        case 162: {
          previewCells_.AddEntriesFrom(input, _repeated_previewCells_codec);
          break;
        }
        case 168: {
          ResumeCount = input.ReadInt32();
          break;
        }
        case 176: {
          WaitForResume = input.ReadBool();
          break;
        }
        case 184: {
          CurBattleCellGuid = input.ReadInt32();
          break;
        }
        case 192: {
          CurFloor = input.ReadInt32();
          break;
        }
        // 200 = (25 << 3) | 0, the highest field, which reaches this case only after ReadTag has
        // joined its two bytes 200, 1.
        case 200: {
          IsPause = input.ReadBool();
          break;
        }
      }
    }
  }
}

#endregion

#endregion
