/*
 * Holds one pass record as a Protocol Buffers message and converts it to and from the binary wire
 * format. Plain int, enum and bool fields treat zero, None or false as absent. The nullable int
 * and string fields travel inside wrapper messages, so null and zero or empty stay distinct, and
 * Timestamp fields are absent when null. Writing goes WriteTo → InternalWriteTo, whose byte count
 * must match CalculateSize, while reading goes Parser or MergeFrom(CodedInputStream) →
 * InternalMergeFrom. MergeFrom(Pass) applies similar overwrite rules in memory, Clone deep-copies
 * through the copy constructor, and unrecognised fields are kept in _unknownFields so they survive
 * a round trip.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services
{
  /// <summary>
  /// The debugger shows this message as the unquoted diagnostic JSON that ToString returns.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class Pass : pb::IMessage<Pass>
      , pb::IBufferMessage
  {
    /// <summary>
    /// Shared parser whose factory gives every parse a fresh empty Pass, so parsed results never
    /// share state with each other.
    /// </summary>
    private static readonly pb::MessageParser<Pass> _parser = new pb::MessageParser<Pass>(() => new Pass());
    /// <summary>
    /// Stays null until an unrecognised tag is read or merged in. It is written back out after the
    /// known fields and counts toward equality, hashing and size.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<Pass> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Picks this message's descriptor by its position in PassReflection's message list, so the
      // index has to stay in step with that list.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassReflection.Descriptor.MessageTypes[33]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      // The explicit interface member returns the same static descriptor, so code holding only an
      // IMessage sees identical metadata.
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Pass() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Pass(Pass other) : this() {
      // Ints, the enum, the bool and the nullable ints are plain values, and strings are
      // immutable, so assigning them directly is enough. Only the Timestamp fields and the
      // unknown-field set need their own copies.
      id_ = other.id_;
      personId_ = other.personId_;
      passCategoryId_ = other.passCategoryId_;
      status_ = other.status_;
      CardId = other.CardId;
      AccessLevelId = other.AccessLevelId;
      priority_ = other.priority_;
      // Each Timestamp is cloned so that editing the copy's dates leaves the source untouched. A
      // null stays null, so the copy keeps the same absent or present state.
      createDate_ = other.createDate_ != null ? other.createDate_.Clone() : null;
      activationTime_ = other.activationTime_ != null ? other.activationTime_.Clone() : null;
      issueDate_ = other.issueDate_ != null ? other.issueDate_.Clone() : null;
      startDate_ = other.startDate_ != null ? other.startDate_.Clone() : null;
      endDate_ = other.endDate_ != null ? other.endDate_.Clone() : null;
      VisitGoalId = other.VisitGoalId;
      ConfirmPersonId = other.ConfirmPersonId;
      ReturnReasonId = other.ReturnReasonId;
      returnDate_ = other.returnDate_ != null ? other.returnDate_.Clone() : null;
      disableAntiPassBackCheck_ = other.disableAntiPassBackCheck_;
      AcceptPersonId = other.AcceptPersonId;
      AcceptDepartmentId = other.AcceptDepartmentId;
      BlockReasonId = other.BlockReasonId;
      blockedDate_ = other.blockedDate_ != null ? other.blockedDate_.Clone() : null;
      unblockedDate_ = other.unblockedDate_ != null ? other.unblockedDate_.Clone() : null;
      Comment = other.Comment;
      Number = other.Number;
      // The unknown fields are cloned as well, so later merges into either message do not leak
      // into the other.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public Pass Clone() {
      // Produces an independent message by going through the copy constructor above.
      return new Pass(this);
    }

    /// <summary>Field number for the "id" field.</summary>
    public const int IdFieldNumber = 1;
    /// <summary>
    /// Zero is the default and InternalWriteTo skips it, so a receiver cannot tell an explicit 0
    /// from an unset id. MergeFrom(Pass) also never overwrites with 0.
    /// </summary>
    private int id_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Id {
      get { return id_; }
      set {
        id_ = value;
      }
    }

    /// <summary>Field number for the "person_id" field.</summary>
    public const int PersonIdFieldNumber = 2;
    private int personId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PersonId {
      get { return personId_; }
      set {
        personId_ = value;
      }
    }

    /// <summary>Field number for the "pass_category_id" field.</summary>
    public const int PassCategoryIdFieldNumber = 3;
    private int passCategoryId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int PassCategoryId {
      get { return passCategoryId_; }
      set {
        passCategoryId_ = value;
      }
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 4;
    /// <summary>
    /// Starts at None, which is treated as absent: it is not written, not hashed and not copied by
    /// MergeFrom(Pass).
    /// </summary>
    private global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus status_ = global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "card_id" field.</summary>
    public const int CardIdFieldNumber = 5;
    /// <summary>
    /// Codec for field 5 as a nested int wrapper message. Tag 42 = (5 &lt;&lt; 3) | 2, where wire
    /// type 2 marks a length-delimited value.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_cardId_codec = pb::FieldCodec.ForStructWrapper<int>(42);
    /// <summary>
    /// Null means absent and is skipped on write. A value of 0 is still present and is written,
    /// unlike the plain int fields.
    /// </summary>
    private int? cardId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? CardId {
      get { return cardId_; }
      set {
        cardId_ = value;
      }
    }

    /// <summary>Field number for the "access_level_id" field.</summary>
    public const int AccessLevelIdFieldNumber = 6;
    /// <summary>
    /// Wrapper codec for field 6, with tag 50 = (6 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_accessLevelId_codec = pb::FieldCodec.ForStructWrapper<int>(50);
    private int? accessLevelId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? AccessLevelId {
      get { return accessLevelId_; }
      set {
        accessLevelId_ = value;
      }
    }

    /// <summary>Field number for the "priority" field.</summary>
    public const int PriorityFieldNumber = 7;
    /// <summary>
    /// Follows the same zero-means-absent rule as Id.
    /// </summary>
    private int priority_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int Priority {
      get { return priority_; }
      set {
        priority_ = value;
      }
    }

    /// <summary>Field number for the "create_date" field.</summary>
    public const int CreateDateFieldNumber = 8;
    /// <summary>
    /// Null means absent, and the setter accepts null to clear it. Parsing or merging writes into
    /// the existing instance, so a Timestamp assigned here from elsewhere is shared and can be
    /// changed by later merges.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp createDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp CreateDate {
      get { return createDate_; }
      set {
        createDate_ = value;
      }
    }

    /// <summary>Field number for the "activation_time" field.</summary>
    public const int ActivationTimeFieldNumber = 9;
    /// <summary>
    /// Follows the same null-means-absent and merge-into-existing-instance rules as CreateDate.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp activationTime_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ActivationTime {
      get { return activationTime_; }
      set {
        activationTime_ = value;
      }
    }

    /// <summary>Field number for the "issue_date" field.</summary>
    public const int IssueDateFieldNumber = 10;
    private global::Google.Protobuf.WellKnownTypes.Timestamp issueDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp IssueDate {
      get { return issueDate_; }
      set {
        issueDate_ = value;
      }
    }

    /// <summary>Field number for the "start_date" field.</summary>
    public const int StartDateFieldNumber = 11;
    private global::Google.Protobuf.WellKnownTypes.Timestamp startDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp StartDate {
      get { return startDate_; }
      set {
        startDate_ = value;
      }
    }

    /// <summary>Field number for the "end_date" field.</summary>
    public const int EndDateFieldNumber = 12;
    /// <summary>
    /// Like the other Timestamps, it is written with tag 98 = (12 &lt;&lt; 3) | 2 when not null.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp endDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp EndDate {
      get { return endDate_; }
      set {
        endDate_ = value;
      }
    }

    /// <summary>Field number for the "visit_goal_id" field.</summary>
    public const int VisitGoalIdFieldNumber = 13;
    /// <summary>
    /// Wrapper codec for field 13, with tag 106 = (13 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_visitGoalId_codec = pb::FieldCodec.ForStructWrapper<int>(106);
    private int? visitGoalId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? VisitGoalId {
      get { return visitGoalId_; }
      set {
        visitGoalId_ = value;
      }
    }

    /// <summary>Field number for the "confirm_person_id" field.</summary>
    public const int ConfirmPersonIdFieldNumber = 14;
    /// <summary>
    /// Wrapper codec for field 14, with tag 114 = (14 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_confirmPersonId_codec = pb::FieldCodec.ForStructWrapper<int>(114);
    private int? confirmPersonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ConfirmPersonId {
      get { return confirmPersonId_; }
      set {
        confirmPersonId_ = value;
      }
    }

    /// <summary>Field number for the "return_reason_id" field.</summary>
    public const int ReturnReasonIdFieldNumber = 15;
    /// <summary>
    /// Wrapper codec for field 15, with tag 122 = (15 &lt;&lt; 3) | 2. This is the last wrapper
    /// field whose tag fits in one byte.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_returnReasonId_codec = pb::FieldCodec.ForStructWrapper<int>(122);
    private int? returnReasonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? ReturnReasonId {
      get { return returnReasonId_; }
      set {
        returnReasonId_ = value;
      }
    }

    /// <summary>Field number for the "return_date" field.</summary>
    public const int ReturnDateFieldNumber = 16;
    /// <summary>
    /// Field 16 is the first with a two-byte tag. (16 &lt;&lt; 3) | 2 = 130, which as a varint is
    /// the bytes 130, 1.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp returnDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp ReturnDate {
      get { return returnDate_; }
      set {
        returnDate_ = value;
      }
    }

    /// <summary>Field number for the "disable_anti_pass_back_check" field.</summary>
    public const int DisableAntiPassBackCheckFieldNumber = 17;
    /// <summary>
    /// False is the default and counts as absent. The tag is (17 &lt;&lt; 3) | 0 = 136, written as
    /// the two bytes 136, 1.
    /// </summary>
    private bool disableAntiPassBackCheck_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool DisableAntiPassBackCheck {
      get { return disableAntiPassBackCheck_; }
      set {
        disableAntiPassBackCheck_ = value;
      }
    }

    /// <summary>Field number for the "accept_person_id" field.</summary>
    public const int AcceptPersonIdFieldNumber = 18;
    /// <summary>
    /// Wrapper codec for field 18, with tag 146 = (18 &lt;&lt; 3) | 2. The codec writes it as two
    /// varint bytes.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_acceptPersonId_codec = pb::FieldCodec.ForStructWrapper<int>(146);
    private int? acceptPersonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? AcceptPersonId {
      get { return acceptPersonId_; }
      set {
        acceptPersonId_ = value;
      }
    }

    /// <summary>Field number for the "accept_department_id" field.</summary>
    public const int AcceptDepartmentIdFieldNumber = 19;
    /// <summary>
    /// Wrapper codec for field 19, with tag 154 = (19 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_acceptDepartmentId_codec = pb::FieldCodec.ForStructWrapper<int>(154);
    private int? acceptDepartmentId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? AcceptDepartmentId {
      get { return acceptDepartmentId_; }
      set {
        acceptDepartmentId_ = value;
      }
    }

    /// <summary>Field number for the "block_reason_id" field.</summary>
    public const int BlockReasonIdFieldNumber = 20;
    /// <summary>
    /// Wrapper codec for field 20, with tag 162 = (20 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly static pb::FieldCodec<int?> _single_blockReasonId_codec = pb::FieldCodec.ForStructWrapper<int>(162);
    private int? blockReasonId_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int? BlockReasonId {
      get { return blockReasonId_; }
      set {
        blockReasonId_ = value;
      }
    }

    /// <summary>Field number for the "blocked_date" field.</summary>
    public const int BlockedDateFieldNumber = 21;
    /// <summary>
    /// Timestamp field 21, written with tag 170 = (21 &lt;&lt; 3) | 2 as two varint bytes.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp blockedDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp BlockedDate {
      get { return blockedDate_; }
      set {
        blockedDate_ = value;
      }
    }

    /// <summary>Field number for the "unblocked_date" field.</summary>
    public const int UnblockedDateFieldNumber = 22;
    /// <summary>
    /// Timestamp field 22, written with tag 178 = (22 &lt;&lt; 3) | 2 as two varint bytes.
    /// </summary>
    private global::Google.Protobuf.WellKnownTypes.Timestamp unblockedDate_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Google.Protobuf.WellKnownTypes.Timestamp UnblockedDate {
      get { return unblockedDate_; }
      set {
        unblockedDate_ = value;
      }
    }

    /// <summary>Field number for the "comment" field.</summary>
    public const int CommentFieldNumber = 23;
    /// <summary>
    /// String wrapper codec for field 23, with tag 186 = (23 &lt;&lt; 3) | 2. Null is absent, while
    /// "" is present and is written.
    /// </summary>
    private readonly static pb::FieldCodec<string> _single_comment_codec = pb::FieldCodec.ForClassWrapper<string>(186);
    private string comment_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Comment {
      get { return comment_; }
      set {
        comment_ = value;
      }
    }

    /// <summary>Field number for the "number" field.</summary>
    public const int NumberFieldNumber = 24;
    /// <summary>
    /// String wrapper codec for field 24, with tag 194 = (24 &lt;&lt; 3) | 2. It has the same null
    /// versus "" rule as Comment.
    /// </summary>
    private readonly static pb::FieldCodec<string> _single_number_codec = pb::FieldCodec.ForClassWrapper<string>(194);
    private string number_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string Number {
      get { return number_; }
      set {
        number_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-Pass argument becomes null through the as cast, so the typed overload returns false
      // for it.
      return Equals(other as Pass);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(Pass other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in field-number order, and the first difference ends the check.
      if (Id != other.Id) return false;
      if (PersonId != other.PersonId) return false;
      if (PassCategoryId != other.PassCategoryId) return false;
      if (Status != other.Status) return false;
      // object.Equals on int? treats two nulls as equal but null and 0 as different, so the
      // presence of a wrapper field matters.
      if (!object.Equals(CardId, other.CardId)) return false;
      if (!object.Equals(AccessLevelId, other.AccessLevelId)) return false;
      if (Priority != other.Priority) return false;
      // Timestamps are compared by value through their own Equals, not by reference. A null on
      // only one side makes the messages unequal.
      if (!object.Equals(CreateDate, other.CreateDate)) return false;
      if (!object.Equals(ActivationTime, other.ActivationTime)) return false;
      if (!object.Equals(IssueDate, other.IssueDate)) return false;
      if (!object.Equals(StartDate, other.StartDate)) return false;
      if (!object.Equals(EndDate, other.EndDate)) return false;
      if (!object.Equals(VisitGoalId, other.VisitGoalId)) return false;
      if (!object.Equals(ConfirmPersonId, other.ConfirmPersonId)) return false;
      if (!object.Equals(ReturnReasonId, other.ReturnReasonId)) return false;
      if (!object.Equals(ReturnDate, other.ReturnDate)) return false;
      if (DisableAntiPassBackCheck != other.DisableAntiPassBackCheck) return false;
      if (!object.Equals(AcceptPersonId, other.AcceptPersonId)) return false;
      if (!object.Equals(AcceptDepartmentId, other.AcceptDepartmentId)) return false;
      if (!object.Equals(BlockReasonId, other.BlockReasonId)) return false;
      if (!object.Equals(BlockedDate, other.BlockedDate)) return false;
      if (!object.Equals(UnblockedDate, other.UnblockedDate)) return false;
      // String != compares contents, so null and "" are different values here.
      if (Comment != other.Comment) return false;
      if (Number != other.Number) return false;
      // Two null unknown-field sets compare equal, so messages without unknown fields are not told
      // apart by this step.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of each field that is not at its default. For example,
      // with only Id = 5 set, int's hash is 5, so the result is 1 ^ 5 = 4.
      int hash = 1;
      if (Id != 0) hash ^= Id.GetHashCode();
      if (PersonId != 0) hash ^= PersonId.GetHashCode();
      if (PassCategoryId != 0) hash ^= PassCategoryId.GetHashCode();
      if (Status != global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus.None) hash ^= Status.GetHashCode();
      // Wrapper fields are tested on the backing field. A present 0 hashes to 0 and leaves the
      // hash unchanged, the same as null, while Equals still tells the two apart.
      if (cardId_ != null) hash ^= CardId.GetHashCode();
      if (accessLevelId_ != null) hash ^= AccessLevelId.GetHashCode();
      if (Priority != 0) hash ^= Priority.GetHashCode();
      if (createDate_ != null) hash ^= CreateDate.GetHashCode();
      if (activationTime_ != null) hash ^= ActivationTime.GetHashCode();
      if (issueDate_ != null) hash ^= IssueDate.GetHashCode();
      if (startDate_ != null) hash ^= StartDate.GetHashCode();
      if (endDate_ != null) hash ^= EndDate.GetHashCode();
      if (visitGoalId_ != null) hash ^= VisitGoalId.GetHashCode();
      if (confirmPersonId_ != null) hash ^= ConfirmPersonId.GetHashCode();
      if (returnReasonId_ != null) hash ^= ReturnReasonId.GetHashCode();
      if (returnDate_ != null) hash ^= ReturnDate.GetHashCode();
      if (DisableAntiPassBackCheck != false) hash ^= DisableAntiPassBackCheck.GetHashCode();
      if (acceptPersonId_ != null) hash ^= AcceptPersonId.GetHashCode();
      if (acceptDepartmentId_ != null) hash ^= AcceptDepartmentId.GetHashCode();
      if (blockReasonId_ != null) hash ^= BlockReasonId.GetHashCode();
      if (blockedDate_ != null) hash ^= BlockedDate.GetHashCode();
      if (unblockedDate_ != null) hash ^= UnblockedDate.GetHashCode();
      if (comment_ != null) hash ^= Comment.GetHashCode();
      if (number_ != null) hash ^= Number.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Renders the message in protobuf's diagnostic JSON form, which is also what the debugger
      // display shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands the stream to the buffer-based writer, which ends up in InternalWriteTo below.
      output.WriteRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // Fields are written in ascending field-number order, each only when not at its default. Tag
      // 8 is (1 << 3) | 0, a varint.
      if (Id != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(Id);
      }
      if (PersonId != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(PersonId);
      }
      if (PassCategoryId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(PassCategoryId);
      }
      // The enum goes out as its int value with tag 32 = (4 << 3) | 0.
      if (Status != global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus.None) {
        output.WriteRawTag(32);
        output.WriteEnum((int) Status);
      }
      if (cardId_ != null) {
        // The codec writes tag 42, a length and the nested wrapper holding the int.
        _single_cardId_codec.WriteTagAndValue(ref output, CardId);
      }
      if (accessLevelId_ != null) {
        _single_accessLevelId_codec.WriteTagAndValue(ref output, AccessLevelId);
      }
      if (Priority != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(Priority);
      }
      if (createDate_ != null) {
        // WriteMessage puts a length prefix before the Timestamp's bytes. That length comes from
        // the Timestamp's own size.
        output.WriteRawTag(66);
        output.WriteMessage(CreateDate);
      }
      if (activationTime_ != null) {
        output.WriteRawTag(74);
        output.WriteMessage(ActivationTime);
      }
      if (issueDate_ != null) {
        output.WriteRawTag(82);
        output.WriteMessage(IssueDate);
      }
      if (startDate_ != null) {
        output.WriteRawTag(90);
        output.WriteMessage(StartDate);
      }
      if (endDate_ != null) {
        output.WriteRawTag(98);
        output.WriteMessage(EndDate);
      }
      if (visitGoalId_ != null) {
        _single_visitGoalId_codec.WriteTagAndValue(ref output, VisitGoalId);
      }
      if (confirmPersonId_ != null) {
        _single_confirmPersonId_codec.WriteTagAndValue(ref output, ConfirmPersonId);
      }
      if (returnReasonId_ != null) {
        _single_returnReasonId_codec.WriteTagAndValue(ref output, ReturnReasonId);
      }
      if (returnDate_ != null) {
        // Two-byte tag for field 16, matching the 2 that CalculateSize adds for it.
        output.WriteRawTag(130, 1);
        output.WriteMessage(ReturnDate);
      }
      if (DisableAntiPassBackCheck != false) {
        output.WriteRawTag(136, 1);
        // Only true reaches this point, so the value byte is always 1 here.
        output.WriteBool(DisableAntiPassBackCheck);
      }
      if (acceptPersonId_ != null) {
        _single_acceptPersonId_codec.WriteTagAndValue(ref output, AcceptPersonId);
      }
      if (acceptDepartmentId_ != null) {
        _single_acceptDepartmentId_codec.WriteTagAndValue(ref output, AcceptDepartmentId);
      }
      if (blockReasonId_ != null) {
        _single_blockReasonId_codec.WriteTagAndValue(ref output, BlockReasonId);
      }
      if (blockedDate_ != null) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(BlockedDate);
      }
      if (unblockedDate_ != null) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(UnblockedDate);
      }
      if (comment_ != null) {
        _single_comment_codec.WriteTagAndValue(ref output, Comment);
      }
      if (number_ != null) {
        _single_number_codec.WriteTagAndValue(ref output, Number);
      }
      if (_unknownFields != null) {
        // Unknown fields go out last, in the form they were read.
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// The result must equal exactly the bytes InternalWriteTo emits for the same state, because it
    /// is used for the length prefix when a Pass is nested. For example, Id = 5 alone gives 1 tag
    /// byte + 1 varint byte = 2. Id = -1 gives 1 + 10 = 11, because negative int32 values take ten
    /// varint bytes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (Id != 0) {
        // One tag byte, because field numbers 1 to 15 with any wire type fit in a single varint
        // byte.
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Id);
      }
      if (PersonId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PersonId);
      }
      if (PassCategoryId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(PassCategoryId);
      }
      if (Status != global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus.None) {
        // Enums are sized as their int value.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (cardId_ != null) {
        // The codec's size includes the tag, the length prefix and the wrapper body.
        size += _single_cardId_codec.CalculateSizeWithTag(CardId);
      }
      if (accessLevelId_ != null) {
        size += _single_accessLevelId_codec.CalculateSizeWithTag(AccessLevelId);
      }
      if (Priority != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(Priority);
      }
      if (createDate_ != null) {
        // ComputeMessageSize already counts the Timestamp's length prefix, so only the tag byte is
        // added here.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CreateDate);
      }
      if (activationTime_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ActivationTime);
      }
      if (issueDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(IssueDate);
      }
      if (startDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(StartDate);
      }
      if (endDate_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(EndDate);
      }
      if (visitGoalId_ != null) {
        size += _single_visitGoalId_codec.CalculateSizeWithTag(VisitGoalId);
      }
      if (confirmPersonId_ != null) {
        size += _single_confirmPersonId_codec.CalculateSizeWithTag(ConfirmPersonId);
      }
      if (returnReasonId_ != null) {
        size += _single_returnReasonId_codec.CalculateSizeWithTag(ReturnReasonId);
      }
      if (returnDate_ != null) {
        // Fields 16 and above need 2 tag bytes.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ReturnDate);
      }
      if (DisableAntiPassBackCheck != false) {
        // 2 tag bytes + 1 byte for the bool value.
        size += 2 + 1;
      }
      if (acceptPersonId_ != null) {
        size += _single_acceptPersonId_codec.CalculateSizeWithTag(AcceptPersonId);
      }
      if (acceptDepartmentId_ != null) {
        size += _single_acceptDepartmentId_codec.CalculateSizeWithTag(AcceptDepartmentId);
      }
      if (blockReasonId_ != null) {
        size += _single_blockReasonId_codec.CalculateSizeWithTag(BlockReasonId);
      }
      if (blockedDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(BlockedDate);
      }
      if (unblockedDate_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(UnblockedDate);
      }
      if (comment_ != null) {
        size += _single_comment_codec.CalculateSizeWithTag(Comment);
      }
      if (number_ != null) {
        size += _single_number_codec.CalculateSizeWithTag(Number);
      }
      if (_unknownFields != null) {
        // Unknown fields report their own tags and values.
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(Pass other) {
      if (other == null) {
        return;
      }
      // For example, if ours has Id 3 and other has Id 0, ours stays 3. If other has 9, ours
      // becomes 9.
      if (other.Id != 0) {
        Id = other.Id;
      }
      if (other.PersonId != 0) {
        PersonId = other.PersonId;
      }
      if (other.PassCategoryId != 0) {
        PassCategoryId = other.PassCategoryId;
      }
      if (other.Status != global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus.None) {
        Status = other.Status;
      }
      if (other.cardId_ != null) {
        // Other's present value is copied unless it is 0 and ours is already present. For example,
        // ours 7 and other 0 keeps 7, ours null and other 0 becomes 0, and ours 7 and other 4
        // becomes 4.
        if (cardId_ == null || other.CardId != 0) {
          CardId = other.CardId;
        }
      }
      if (other.accessLevelId_ != null) {
        if (accessLevelId_ == null || other.AccessLevelId != 0) {
          AccessLevelId = other.AccessLevelId;
        }
      }
      if (other.Priority != 0) {
        Priority = other.Priority;
      }
      // An empty Timestamp is created when ours is absent, and other's is then merged into it.
      // Timestamp's own MergeFrom decides which parts change.
      if (other.createDate_ != null) {
        if (createDate_ == null) {
          CreateDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        CreateDate.MergeFrom(other.CreateDate);
      }
      if (other.activationTime_ != null) {
        if (activationTime_ == null) {
          ActivationTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ActivationTime.MergeFrom(other.ActivationTime);
      }
      if (other.issueDate_ != null) {
        if (issueDate_ == null) {
          IssueDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        IssueDate.MergeFrom(other.IssueDate);
      }
      if (other.startDate_ != null) {
        if (startDate_ == null) {
          StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        StartDate.MergeFrom(other.StartDate);
      }
      if (other.endDate_ != null) {
        if (endDate_ == null) {
          EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        EndDate.MergeFrom(other.EndDate);
      }
      if (other.visitGoalId_ != null) {
        if (visitGoalId_ == null || other.VisitGoalId != 0) {
          VisitGoalId = other.VisitGoalId;
        }
      }
      if (other.confirmPersonId_ != null) {
        if (confirmPersonId_ == null || other.ConfirmPersonId != 0) {
          ConfirmPersonId = other.ConfirmPersonId;
        }
      }
      if (other.returnReasonId_ != null) {
        if (returnReasonId_ == null || other.ReturnReasonId != 0) {
          ReturnReasonId = other.ReturnReasonId;
        }
      }
      // The same create-then-merge step as the other Timestamps.
      if (other.returnDate_ != null) {
        if (returnDate_ == null) {
          ReturnDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        ReturnDate.MergeFrom(other.ReturnDate);
      }
      // True is copied but false is not, so merging cannot clear the flag.
      if (other.DisableAntiPassBackCheck != false) {
        DisableAntiPassBackCheck = other.DisableAntiPassBackCheck;
      }
      if (other.acceptPersonId_ != null) {
        if (acceptPersonId_ == null || other.AcceptPersonId != 0) {
          AcceptPersonId = other.AcceptPersonId;
        }
      }
      if (other.acceptDepartmentId_ != null) {
        if (acceptDepartmentId_ == null || other.AcceptDepartmentId != 0) {
          AcceptDepartmentId = other.AcceptDepartmentId;
        }
      }
      if (other.blockReasonId_ != null) {
        if (blockReasonId_ == null || other.BlockReasonId != 0) {
          BlockReasonId = other.BlockReasonId;
        }
      }
      if (other.blockedDate_ != null) {
        if (blockedDate_ == null) {
          BlockedDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        BlockedDate.MergeFrom(other.BlockedDate);
      }
      if (other.unblockedDate_ != null) {
        if (unblockedDate_ == null) {
          UnblockedDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
        }
        UnblockedDate.MergeFrom(other.UnblockedDate);
      }
      if (other.comment_ != null) {
        // An empty string from other only fills a missing comment. It never replaces existing
        // text.
        if (comment_ == null || other.Comment != "") {
          Comment = other.Comment;
        }
      }
      if (other.number_ != null) {
        // The same rule as Comment: "" fills only a null Number.
        if (number_ == null || other.Number != "") {
          Number = other.Number;
        }
      }
      // The combined set is reassigned because the merge may return a new set when ours was null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Reads into this existing message, so fields already set stay unless the input overwrites
      // them.
      input.ReadRawMessage(this);
    }
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      // ReadTag returns 0 at the end of the current input, which ends the loop. The inner while
      // (true) runs once per tag, because every path reaches the break at its end.
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        while (true) {
          switch(tag) {
            default:
              // Any tag not matched below, including a known field number arriving with another
              // wire type, is read and kept in _unknownFields.
              _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
              break;
            case 8: {
              // If a scalar appears several times, the last occurrence wins. Unlike
              // MergeFrom(Pass), an explicit 0 on the wire does overwrite.
              Id = input.ReadInt32();
              break;
            }
            case 16: {
              PersonId = input.ReadInt32();
              break;
            }
            case 24: {
              PassCategoryId = input.ReadInt32();
              break;
            }
            case 32: {
              // Any int is cast to PassStatus, so a number outside the defined members is kept as
              // is.
              Status = (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus) input.ReadEnum();
              break;
            }
            case 42: {
              // A wrapper read from the wire replaces ours unless its value is 0 and ours is
              // already present. This is the same rule as MergeFrom(Pass).
              int? value = _single_cardId_codec.Read(ref input);
              if (cardId_ == null || value != 0) {
                CardId = value;
              }
              break;
            }
            case 50: {
              int? value = _single_accessLevelId_codec.Read(ref input);
              if (accessLevelId_ == null || value != 0) {
                AccessLevelId = value;
              }
              break;
            }
            case 56: {
              Priority = input.ReadInt32();
              break;
            }
            case 66: {
              if (createDate_ == null) {
                CreateDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              // ReadMessage merges into the existing Timestamp, so two occurrences of tag 66
              // combine rather than replace each other.
              input.ReadMessage(CreateDate);
              break;
            }
            case 74: {
              if (activationTime_ == null) {
                ActivationTime = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(ActivationTime);
              break;
            }
            case 82: {
              if (issueDate_ == null) {
                IssueDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(IssueDate);
              break;
            }
            case 90: {
              if (startDate_ == null) {
                StartDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(StartDate);
              break;
            }
            case 98: {
              if (endDate_ == null) {
                EndDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(EndDate);
              break;
            }
            case 106: {
              int? value = _single_visitGoalId_codec.Read(ref input);
              if (visitGoalId_ == null || value != 0) {
                VisitGoalId = value;
              }
              break;
            }
            case 114: {
              int? value = _single_confirmPersonId_codec.Read(ref input);
              if (confirmPersonId_ == null || value != 0) {
                ConfirmPersonId = value;
              }
              break;
            }
            case 122: {
              int? value = _single_returnReasonId_codec.Read(ref input);
              if (returnReasonId_ == null || value != 0) {
                ReturnReasonId = value;
              }
              break;
            }
            // The case is matched on the decoded tag value. On the wire, this tag is the two bytes
            // 130, 1.
            case 130: {
              if (returnDate_ == null) {
                ReturnDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(ReturnDate);
              break;
            }
            case 136: {
              // An explicit false on the wire does set false here.
              DisableAntiPassBackCheck = input.ReadBool();
              break;
            }
            case 146: {
              // Field 18's tag 146 arrives as two bytes but is decoded to this single value before
              // the switch.
              int? value = _single_acceptPersonId_codec.Read(ref input);
              if (acceptPersonId_ == null || value != 0) {
                AcceptPersonId = value;
              }
              break;
            }
            case 154: {
              int? value = _single_acceptDepartmentId_codec.Read(ref input);
              if (acceptDepartmentId_ == null || value != 0) {
                AcceptDepartmentId = value;
              }
              break;
            }
            case 162: {
              int? value = _single_blockReasonId_codec.Read(ref input);
              if (blockReasonId_ == null || value != 0) {
                BlockReasonId = value;
              }
              break;
            }
            case 170: {
              if (blockedDate_ == null) {
                BlockedDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(BlockedDate);
              break;
            }
            case 178: {
              if (unblockedDate_ == null) {
                UnblockedDate = new global::Google.Protobuf.WellKnownTypes.Timestamp();
              }
              input.ReadMessage(UnblockedDate);
              break;
            }
            case 186: {
              // An empty string read from the wire only fills a missing comment.
              string value = _single_comment_codec.Read(ref input);
              if (comment_ == null || value != "") {
                Comment = value;
              }
              break;
            }
            case 194: {
              // The same rule as Comment, applied to field 24.
              string value = _single_number_codec.Read(ref input);
              if (number_ == null || value != "") {
                Number = value;
              }
              break;
            }
          }
          // Leaves the inner loop so the outer loop reads the next tag.
          break;
        }
      }
    }
  }
}

#endregion
