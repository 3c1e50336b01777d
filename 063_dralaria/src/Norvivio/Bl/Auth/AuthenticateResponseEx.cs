/*
 * Holds an authentication reply as a protocol buffers message built on Google.Protobuf. It carries
 * token strings, expiry fields, a user id, role ids, nested second-factor and credential messages,
 * an error code and an optional nested error description. Callers fill or read properties, then
 * serialize with WriteTo, which leads into InternalWriteTo, or parse through Parser or
 * MergeFrom(CodedInputStream), which lead into InternalMergeFrom. CalculateSize has to agree byte
 * for byte with InternalWriteTo. Fields at their default value are skipped on the wire, so a
 * default and an absent value read back the same, while unrecognized tags are kept in
 * _unknownFields and written back out.
 */
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;

namespace Norvivio.Bl.Auth {

  #region Messages
  /// <summary>
  /// Equality, hashing, sizing, writing and merging each walk the same eleven fields plus
  /// _unknownFields, so a field added to one of these methods has to be added to all of them, or
  /// copies and round trips will silently lose or miscompare it.
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
  public sealed class AuthenticateResponseEx : pb::IMessage<AuthenticateResponseEx>
      , pb::IBufferMessage
  {
    /// <summary>
    /// The factory makes a fresh empty instance for each parse, so parsed messages never share
    /// state with each other or with this static field.
    /// </summary>
    private static readonly pb::MessageParser<AuthenticateResponseEx> _parser = new pb::MessageParser<AuthenticateResponseEx>(() => new AuthenticateResponseEx());
    /// <summary>
    /// Receives every tag InternalMergeFrom does not recognize; it stays null until the first such
    /// tag and is carried through the copy constructor, Equals, hashing, writing and merging.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<AuthenticateResponseEx> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 picks this message from the file descriptor held by AuthenticationReflection; it
      // has to match this message's position there, or reflection and JSON formatting would
      // describe the wrong type.
      get { return global::Norvivio.Bl.Auth.AuthenticationReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AuthenticateResponseEx() {
    }

    /// <summary>
    /// Strings and scalars are assigned directly, which is enough since strings are immutable;
    /// nested messages and the role list are cloned so the copy can be changed without touching the
    /// source, and null nested messages stay null.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AuthenticateResponseEx(AuthenticateResponseEx other) : this() {
      tokenName_ = other.tokenName_;
      tokenValue_ = other.tokenValue_;
      expiresAt_ = other.expiresAt_;
      authSecondFactorInfo_ = other.authSecondFactorInfo_ != null ? other.authSecondFactorInfo_.Clone() : null;
      expiresIn_ = other.expiresIn_;
      isUnrestricted_ = other.isUnrestricted_;
      userId_ = other.userId_;
      // rolesIds_ is readonly and initialized at declaration, so it can never be null and is
      // cloned without the null test the nested messages need.
      rolesIds_ = other.rolesIds_.Clone();
      credentialTraits_ = other.credentialTraits_ != null ? other.credentialTraits_.Clone() : null;
      errorCode_ = other.errorCode_;
      errorDescription_ = other.errorDescription_ != null ? other.errorDescription_.Clone() : null;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>
    /// Goes through the copy constructor above, so edits to the copy's nested messages or role list
    /// never reach this instance.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AuthenticateResponseEx Clone() {
      return new AuthenticateResponseEx(this);
    }

    #region Nested types
    /// <summary>Container for nested types declared in the AuthenticateResponseEx message type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static class Types {
      /// <summary>
      /// The numbers are not contiguous: 3, 7, 9 and 13 through 19 have no name. Because
      /// InternalMergeFrom casts the read number straight to this type, a reply can hold a number
      /// with no name here, and then it matches no named member. Zero is the default and is never
      /// written.
      /// </summary>
      public enum EAuthenticateCode {
        [pbr::OriginalName("AUTHENTICATE_CODE_OK")] AuthenticateCodeOk = 0,
        [pbr::OriginalName("AUTHENTICATE_CODE_GENERAL_ERROR")] AuthenticateCodeGeneralError = 1,
        [pbr::OriginalName("AUTHENTICATE_CODE_WRONG_CREDENTIALS")] AuthenticateCodeWrongCredentials = 2,
        [pbr::OriginalName("AUTHENTICATE_CODE_USER_LOCKED")] AuthenticateCodeUserLocked = 4,
        [pbr::OriginalName("AUTHENTICATE_CODE_IP_BLOCKED")] AuthenticateCodeIpBlocked = 5,
        [pbr::OriginalName("AUTHENTICATE_CODE_ALREADY_LOGGED")] AuthenticateCodeAlreadyLogged = 6,
        [pbr::OriginalName("AUTHENTICATE_CODE_PASSWORD_INVALID")] AuthenticateCodePasswordInvalid = 8,
        [pbr::OriginalName("AUTHENTICATE_CODE_WRONG_SUPERVISOR_ROLE")] AuthenticateCodeWrongSupervisorRole = 10,
        [pbr::OriginalName("AUTHENTICATE_CODE_TIMEZONE_DENIED")] AuthenticateCodeTimezoneDenied = 11,
        [pbr::OriginalName("AUTHENTICATE_CODE_SECOND_FACTOR_AUTH_NEEDED")] AuthenticateCodeSecondFactorAuthNeeded = 12,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_WRONG_CODE")] AuthenticateCodeTfaWrongCode = 20,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_NOT_ENABLED")] AuthenticateCodeTfaNotEnabled = 21,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_TYPE_MISMATCH")] AuthenticateCodeTfaTypeMismatch = 22,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_TYPE_UNSUPPORTED")] AuthenticateCodeTfaTypeUnsupported = 23,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_ATTEMPT_LIMIT_EXCEEDED")] AuthenticateCodeTfaAttemptLimitExceeded = 24,
        [pbr::OriginalName("AUTHENTICATE_CODE_TFA_TIME_EXCEEDED")] AuthenticateCodeTfaTimeExceeded = 25,
      }

      /// <summary>
      /// Optional detail attached to a reply through ErrorDescription: a text plus two tri-state
      /// flags. The flags use wrapper codecs, so null (not sent) stays distinct from false, unlike
      /// the plain IsUnrestricted bool on the outer message.
      /// </summary>
      [global::System.Diagnostics.DebuggerDisplayAttribute("{ToString(),nq}")]
      public sealed class AuthenticateGeneralErrorDescription : pb::IMessage<AuthenticateGeneralErrorDescription>
          , pb::IBufferMessage
      {
        private pb::UnknownFieldSet _unknownFields;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pb::MessageParser<AuthenticateGeneralErrorDescription> Parser { get { return _parser; } }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static pbr::MessageDescriptor Descriptor {
          // Index 0 among the outer message's nested types; it has to stay in step with the order
          // in the descriptor.
          get { return global::Norvivio.Bl.Auth.AuthenticateResponseEx.Descriptor.NestedTypes[0]; }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        pbr::MessageDescriptor pb::IMessage.Descriptor {
          get { return Descriptor; }
        }

        private static readonly pb::MessageParser<AuthenticateGeneralErrorDescription> _parser = new pb::MessageParser<AuthenticateGeneralErrorDescription>(() => new AuthenticateGeneralErrorDescription());
        /// <summary>
        /// Codec for an optional bool carried as a wrapper message under tag 18, which is field 2
        /// with wire type 2 (2 &lt;&lt; 3 | 2 = 18); a null value writes nothing.
        /// </summary>
        private static readonly pb::FieldCodec<bool?> _single_reachedConnectionLimit_codec = pb::FieldCodec.ForStructWrapper<bool>(18);
        /// <summary>
        /// Same wrapper scheme for field 3: 3 &lt;&lt; 3 | 2 gives tag 26.
        /// </summary>
        private static readonly pb::FieldCodec<bool?> _single_incorrectClientType_codec = pb::FieldCodec.ForStructWrapper<bool>(26);
        /// <summary>
        /// Starts as the empty string rather than null, so the Length checks in the methods below
        /// never need a null test.
        /// </summary>
        private string description_ = "";

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthenticateGeneralErrorDescription() {
        }

        /// <summary>
        /// Nullable bools are value types, so plain assignment copies them; the text can be shared
        /// because strings are immutable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthenticateGeneralErrorDescription(AuthenticateGeneralErrorDescription other) : this() {
          description_ = other.description_;
          ReachedConnectionLimit = other.ReachedConnectionLimit;
          IncorrectClientType = other.IncorrectClientType;
          _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public AuthenticateGeneralErrorDescription Clone() {
          return new AuthenticateGeneralErrorDescription(this);
        }

        /// <summary>Field number for the "description" field.</summary>
        public const int DescriptionFieldNumber = 1;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Description {
          get { return description_; }
          set {
            // CheckNotNull throws ArgumentNullException on null, which keeps the never-null rule
            // that hashing, sizing and writing rely on.
            description_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
          }
        }

        /// <summary>Field number for the "reached_connection_limit" field.</summary>
        public const int ReachedConnectionLimitFieldNumber = 2;
        /// <summary>
        /// null means the sender gave no value; false and true are both sent explicitly.
        /// </summary>
        private bool? reachedConnectionLimit_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool? ReachedConnectionLimit {
          get { return reachedConnectionLimit_; }
          set {
            reachedConnectionLimit_ = value;
          }
        }

        /// <summary>Field number for the "incorrect_client_type" field.</summary>
        public const int IncorrectClientTypeFieldNumber = 3;
        private bool? incorrectClientType_;
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool? IncorrectClientType {
          get { return incorrectClientType_; }
          set {
            incorrectClientType_ = value;
          }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
          return Equals(other as AuthenticateGeneralErrorDescription);
        }

        /// <summary>
        /// After the null and same-reference shortcuts, fields are compared one by one; lifted !=
        /// on bool? treats null and false as different, so an unset flag never equals an explicit
        /// false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(AuthenticateGeneralErrorDescription other) {
          if (ReferenceEquals(other, null)) {
            return false;
          }
          if (ReferenceEquals(other, this)) {
            return true;
          }
          if (Description != other.Description) return false;
          if (ReachedConnectionLimit != other.ReachedConnectionLimit) return false;
          if (IncorrectClientType != other.IncorrectClientType) return false;
          // The static object.Equals counts two null unknown-field sets as equal.
          return Equals(_unknownFields, other._unknownFields);
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that is not at its default, so an
        /// instance with nothing set and no unknown fields hashes to 1; equal instances hash alike
        /// because Equals checks the same fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
          int hash = 1;
          if (Description.Length != 0) hash ^= Description.GetHashCode();
          if (reachedConnectionLimit_ != null) hash ^= ReachedConnectionLimit.GetHashCode();
          if (incorrectClientType_ != null) hash ^= IncorrectClientType.GetHashCode();
          if (_unknownFields != null) {
            hash ^= _unknownFields.GetHashCode();
          }
          return hash;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
          // Renders the message as JSON text, which the DebuggerDisplay attribute on the class
          // shows in the debugger.
          return pb::JsonFormatter.ToDiagnosticString(this);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
          // Hands off to the library, which calls back into InternalWriteTo through the
          // IBufferMessage interface.
          output.WriteRawMessage(this);
        }

        /// <summary>
        /// Writes fields in field-number order and skips any at default: an empty Description and
        /// null flags produce no bytes, so an empty instance writes nothing apart from unknown
        /// fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
          if (Description.Length != 0) {
            // 10 is field 1 with wire type 2 (1 << 3 | 2), a length-prefixed string.
            output.WriteRawTag(10);
            output.WriteString(Description);
          }
          if (reachedConnectionLimit_ != null) {
            _single_reachedConnectionLimit_codec.WriteTagAndValue(ref output, ReachedConnectionLimit);
          }
          if (incorrectClientType_ != null) {
            _single_incorrectClientType_codec.WriteTagAndValue(ref output, IncorrectClientType);
          }
          if (_unknownFields != null) {
            _unknownFields.WriteTo(ref output);
          }
        }

        /// <summary>
        /// Must return exactly the byte count InternalWriteTo produces; the 1 is the one-byte tag
        /// 10, and the wrapper codecs count their own tag bytes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
          int size = 0;
          if (Description.Length != 0) {
            size += 1 + pb::CodedOutputStream.ComputeStringSize(Description);
          }
          if (reachedConnectionLimit_ != null) {
            size += _single_reachedConnectionLimit_codec.CalculateSizeWithTag(ReachedConnectionLimit);
          }
          if (incorrectClientType_ != null) {
            size += _single_incorrectClientType_codec.CalculateSizeWithTag(IncorrectClientType);
          }
          if (_unknownFields != null) {
            size += _unknownFields.CalculateSize();
          }
          return size;
        }

        /// <summary>
        /// Copies only what other has set, and a null other is ignored; an empty Description in
        /// other leaves ours in place, so merging can never clear the text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(AuthenticateGeneralErrorDescription other) {
          if (other == null) {
            return;
          }
          if (other.Description.Length != 0) {
            Description = other.Description;
          }
          if (other.reachedConnectionLimit_ != null) {
            // An incoming value fills an unset flag and an incoming true always wins, but an
            // incoming false never replaces a value already present: merging false into true
            // leaves true, while merging false into null gives false.
            if (reachedConnectionLimit_ == null || other.ReachedConnectionLimit != false) {
              ReachedConnectionLimit = other.ReachedConnectionLimit;
            }
          }
          if (other.incorrectClientType_ != null) {
            if (incorrectClientType_ == null || other.IncorrectClientType != false) {
              IncorrectClientType = other.IncorrectClientType;
            }
          }
          _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
          input.ReadRawMessage(this);
        }

        /// <summary>
        /// Reads tags until ReadTag returns 0 at the end of the input. A repeated string tag
        /// replaces the earlier text, and the flags follow the same rule as MergeFrom, where a
        /// false never overwrites a value already set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
          switch(tag) {
              default:
                // Any tag not listed, including a known field number sent with another wire type,
                // is stored as an unknown field instead of being dropped.
                _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                break;
              case 10: {
                Description = input.ReadString();
                break;
              }
              case 18: {
                bool? value = _single_reachedConnectionLimit_codec.Read(ref input);
                if (reachedConnectionLimit_ == null || value != false) {
                  ReachedConnectionLimit = value;
                }
                break;
              }
              case 26: {
                bool? value = _single_incorrectClientType_codec.Read(ref input);
                if (incorrectClientType_ == null || value != false) {
                  IncorrectClientType = value;
                }
                break;
              }
            }
          }
        }
      }

    }
    #endregion

    #region Fields
    /// <summary>Field number for the "token_name" field.</summary>
    public const int TokenNameFieldNumber = 1;
    /// <summary>
    /// Every string field starts empty rather than null, and every string setter refuses null, so
    /// .Length is safe on them everywhere in this class.
    /// </summary>
    private string tokenName_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TokenName {
      get { return tokenName_; }
      set {
        tokenName_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "token_value" field.</summary>
    public const int TokenValueFieldNumber = 2;
    private string tokenValue_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string TokenValue {
      get { return tokenValue_; }
      set {
        tokenValue_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "expires_at" field.</summary>
    public const int ExpiresAtFieldNumber = 3;
    private string expiresAt_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string ExpiresAt {
      get { return expiresAt_; }
      set {
        expiresAt_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "auth_second_factor_info" field.</summary>
    public const int AuthSecondFactorInfoFieldNumber = 4;
    /// <summary>
    /// Presence of this nested message is tracked by null, not by a default value; null means not
    /// set and nothing is written.
    /// </summary>
    private global::Norvivio.Bl.Auth.AuthBySecondFactorInfo authSecondFactorInfo_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Norvivio.Bl.Auth.AuthBySecondFactorInfo AuthSecondFactorInfo {
      get { return authSecondFactorInfo_; }
      set {
        authSecondFactorInfo_ = value;
      }
    }

    /// <summary>Field number for the "expires_in" field.</summary>
    public const int ExpiresInFieldNumber = 5;
    /// <summary>
    /// Written as a varint; zero is not sent, and a negative value takes ten bytes on the wire.
    /// </summary>
    private long expiresIn_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public long ExpiresIn {
      get { return expiresIn_; }
      set {
        expiresIn_ = value;
      }
    }

    /// <summary>Field number for the "is_unrestricted" field.</summary>
    public const int IsUnrestrictedFieldNumber = 10;
    /// <summary>
    /// A plain bool, not a wrapper: false is never sent, so a reader cannot tell false from absent.
    /// </summary>
    private bool isUnrestricted_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool IsUnrestricted {
      get { return isUnrestricted_; }
      set {
        isUnrestricted_ = value;
      }
    }

    /// <summary>Field number for the "user_id" field.</summary>
    public const int UserIdFieldNumber = 16;
    private string userId_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public string UserId {
      get { return userId_; }
      set {
        userId_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    /// <summary>Field number for the "rolesIds" field.</summary>
    public const int RolesIdsFieldNumber = 17;
    /// <summary>
    /// Each role id is written with its own tag 138, which is field 17 with wire type 2 (17
    /// &lt;&lt; 3 | 2); as a varint, that tag takes two bytes.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_rolesIds_codec
        = pb::FieldCodec.ForString(138);
    /// <summary>
    /// Readonly and created here, so the property has no setter and callers add or clear items on
    /// the existing list.
    /// </summary>
    private readonly pbc::RepeatedField<string> rolesIds_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public pbc::RepeatedField<string> RolesIds {
      get { return rolesIds_; }
    }

    /// <summary>Field number for the "credential_traits" field.</summary>
    public const int CredentialTraitsFieldNumber = 18;
    private global::Norvivio.Bl.Auth.CredentialTraits credentialTraits_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Norvivio.Bl.Auth.CredentialTraits CredentialTraits {
      get { return credentialTraits_; }
      set {
        credentialTraits_ = value;
      }
    }

    /// <summary>Field number for the "error_code" field.</summary>
    public const int ErrorCodeFieldNumber = 20;
    /// <summary>
    /// Starts at AuthenticateCodeOk (0), which is never written, so a reply that carried no error
    /// code reads back as Ok.
    /// </summary>
    private global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode errorCode_ = global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode.AuthenticateCodeOk;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode ErrorCode {
      get { return errorCode_; }
      set {
        errorCode_ = value;
      }
    }

    /// <summary>Field number for the "error_description" field.</summary>
    public const int ErrorDescriptionFieldNumber = 26;
    private global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription errorDescription_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription ErrorDescription {
      get { return errorDescription_; }
      set {
        errorDescription_ = value;
      }
    }

    #endregion

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      return Equals(other as AuthenticateResponseEx);
    }

    /// <summary>
    /// Scalars compare with ==, nested messages with object.Equals so that two nulls match, and the
    /// role list compares item by item in order.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(AuthenticateResponseEx other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (TokenName != other.TokenName) return false;
      if (TokenValue != other.TokenValue) return false;
      if (ExpiresAt != other.ExpiresAt) return false;
      if (!object.Equals(AuthSecondFactorInfo, other.AuthSecondFactorInfo)) return false;
      if (ExpiresIn != other.ExpiresIn) return false;
      if (IsUnrestricted != other.IsUnrestricted) return false;
      if (UserId != other.UserId) return false;
      if(!rolesIds_.Equals(other.rolesIds_)) return false;
      if (!object.Equals(CredentialTraits, other.CredentialTraits)) return false;
      if (ErrorCode != other.ErrorCode) return false;
      if (!object.Equals(ErrorDescription, other.ErrorDescription)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    /// <summary>
    /// Same XOR scheme as the nested type, except that the role list is mixed in unconditionally,
    /// even when empty, since it has no default check.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      int hash = 1;
      if (TokenName.Length != 0) hash ^= TokenName.GetHashCode();
      if (TokenValue.Length != 0) hash ^= TokenValue.GetHashCode();
      if (ExpiresAt.Length != 0) hash ^= ExpiresAt.GetHashCode();
      if (authSecondFactorInfo_ != null) hash ^= AuthSecondFactorInfo.GetHashCode();
      if (ExpiresIn != 0L) hash ^= ExpiresIn.GetHashCode();
      if (IsUnrestricted != false) hash ^= IsUnrestricted.GetHashCode();
      if (UserId.Length != 0) hash ^= UserId.GetHashCode();
      hash ^= rolesIds_.GetHashCode();
      if (credentialTraits_ != null) hash ^= CredentialTraits.GetHashCode();
      if (ErrorCode != global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode.AuthenticateCodeOk) hash ^= ErrorCode.GetHashCode();
      if (errorDescription_ != null) hash ^= ErrorDescription.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      output.WriteRawMessage(this);
    }

    /// <summary>
    /// Field order follows the field numbers 1, 2, 3, 4, 5, 10, 16, 17, 18, 20 and 26. Fields at
    /// default are skipped, and the role list writes one tagged entry per item and nothing when
    /// empty.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      if (TokenName.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(TokenName);
      }
      if (TokenValue.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(TokenValue);
      }
      if (ExpiresAt.Length != 0) {
        output.WriteRawTag(26);
        output.WriteString(ExpiresAt);
      }
      if (authSecondFactorInfo_ != null) {
        // 34 is field 4 with wire type 2; WriteMessage writes a length prefix and then the nested
        // bytes.
        output.WriteRawTag(34);
        output.WriteMessage(AuthSecondFactorInfo);
      }
      if (ExpiresIn != 0L) {
        // 40 is field 5 with wire type 0, a varint.
        output.WriteRawTag(40);
        output.WriteInt64(ExpiresIn);
      }
      if (IsUnrestricted != false) {
        // 80 is field 10 with wire type 0.
        output.WriteRawTag(80);
        output.WriteBool(IsUnrestricted);
      }
      if (UserId.Length != 0) {
        // Field 16 with wire type 2 gives 130, which needs two varint bytes: the low seven bits
        // are 2, plus the 0x80 continuation bit, giving 130, then 130 >> 7 = 1. The later two-byte
        // tags follow the same rule: 146 for field 18, 160 for field 20 as a varint, and 210 for
        // field 26.
        output.WriteRawTag(130, 1);
        output.WriteString(UserId);
      }
      rolesIds_.WriteTo(ref output, _repeated_rolesIds_codec);
      if (credentialTraits_ != null) {
        output.WriteRawTag(146, 1);
        output.WriteMessage(CredentialTraits);
      }
      if (ErrorCode != global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode.AuthenticateCodeOk) {
        output.WriteRawTag(160, 1);
        // The enum goes out as its int value, so a number with no name in EAuthenticateCode is
        // written unchanged.
        output.WriteEnum((int) ErrorCode);
      }
      if (errorDescription_ != null) {
        output.WriteRawTag(210, 1);
        output.WriteMessage(ErrorDescription);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    /// <summary>
    /// Adds one tag byte for fields 1 through 10 and two for fields 16 and up, matching the raw
    /// tags InternalWriteTo writes.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      int size = 0;
      if (TokenName.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TokenName);
      }
      if (TokenValue.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(TokenValue);
      }
      if (ExpiresAt.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ExpiresAt);
      }
      if (authSecondFactorInfo_ != null) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(AuthSecondFactorInfo);
      }
      if (ExpiresIn != 0L) {
        size += 1 + pb::CodedOutputStream.ComputeInt64Size(ExpiresIn);
      }
      if (IsUnrestricted != false) {
        // One tag byte plus one byte for the varint true.
        size += 1 + 1;
      }
      if (UserId.Length != 0) {
        size += 2 + pb::CodedOutputStream.ComputeStringSize(UserId);
      }
      // The codec counts the two-byte tag and the length prefix for every role id; an empty list
      // adds nothing.
      size += rolesIds_.CalculateSize(_repeated_rolesIds_codec);
      if (credentialTraits_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CredentialTraits);
      }
      if (ErrorCode != global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode.AuthenticateCodeOk) {
        size += 2 + pb::CodedOutputStream.ComputeEnumSize((int) ErrorCode);
      }
      if (errorDescription_ != null) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(ErrorDescription);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    /// <summary>
    /// Overlays the set fields of other onto this one: non-empty strings and non-zero scalars
    /// replace ours, and nested messages merge into our own instance, which is created if missing.
    /// Role ids are appended, so merging the same source twice doubles the list. Defaults in other
    /// never clear our values; for example, other with ErrorCode Ok leaves our error code as it is.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(AuthenticateResponseEx other) {
      if (other == null) {
        return;
      }
      if (other.TokenName.Length != 0) {
        TokenName = other.TokenName;
      }
      if (other.TokenValue.Length != 0) {
        TokenValue = other.TokenValue;
      }
      if (other.ExpiresAt.Length != 0) {
        ExpiresAt = other.ExpiresAt;
      }
      if (other.authSecondFactorInfo_ != null) {
        if (authSecondFactorInfo_ == null) {
          AuthSecondFactorInfo = new global::Norvivio.Bl.Auth.AuthBySecondFactorInfo();
        }
        // Merges into the existing nested instance instead of replacing it, so its fields that
        // other leaves unset survive.
        AuthSecondFactorInfo.MergeFrom(other.AuthSecondFactorInfo);
      }
      if (other.ExpiresIn != 0L) {
        ExpiresIn = other.ExpiresIn;
      }
      if (other.IsUnrestricted != false) {
        IsUnrestricted = other.IsUnrestricted;
      }
      if (other.UserId.Length != 0) {
        UserId = other.UserId;
      }
      // Appends and never replaces; duplicate ids are kept.
      rolesIds_.Add(other.rolesIds_);
      if (other.credentialTraits_ != null) {
        if (credentialTraits_ == null) {
          CredentialTraits = new global::Norvivio.Bl.Auth.CredentialTraits();
        }
        CredentialTraits.MergeFrom(other.CredentialTraits);
      }
      if (other.ErrorCode != global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode.AuthenticateCodeOk) {
        ErrorCode = other.ErrorCode;
      }
      if (other.errorDescription_ != null) {
        if (errorDescription_ == null) {
          ErrorDescription = new global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription();
        }
        ErrorDescription.MergeFrom(other.ErrorDescription);
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      input.ReadRawMessage(this);
    }

    /// <summary>
    /// Loops until ReadTag yields 0 at the end of the input. Cases match the decoded tag number,
    /// such as 130, not the two bytes 130 and 1 that were written. A scalar read later overwrites
    /// an earlier one, and nested messages merge into an existing instance as in MergeFrom.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute, global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          case 10: {
            TokenName = input.ReadString();
            break;
          }
          case 18: {
            TokenValue = input.ReadString();
            break;
          }
          case 26: {
            ExpiresAt = input.ReadString();
            break;
          }
          case 34: {
            // Reusing the instance keeps fields from an earlier occurrence of field 4 in the same
            // input, so split copies of a nested message combine.
            if (authSecondFactorInfo_ == null) {
              AuthSecondFactorInfo = new global::Norvivio.Bl.Auth.AuthBySecondFactorInfo();
            }
            input.ReadMessage(AuthSecondFactorInfo);
            break;
          }
          case 40: {
            ExpiresIn = input.ReadInt64();
            break;
          }
          case 80: {
            IsUnrestricted = input.ReadBool();
            break;
          }
          case 130: {
            UserId = input.ReadString();
            break;
          }
          case 138: {
            // Each tag 138 adds one string, so the role list grows across repeated tags and across
            // calls.
            rolesIds_.AddEntriesFrom(ref input, _repeated_rolesIds_codec);
            break;
          }
          case 146: {
            if (credentialTraits_ == null) {
              CredentialTraits = new global::Norvivio.Bl.Auth.CredentialTraits();
            }
            input.ReadMessage(CredentialTraits);
            break;
          }
          case 160: {
            // The cast keeps any number, named or not, so a received 3 survives as an enum value
            // with no name.
            ErrorCode = (global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode) input.ReadEnum();
            break;
          }
          // Field 26 is length-delimited and, like field 4, merges into an existing instance if
          // one is already present.
          case 210: {
            if (errorDescription_ == null) {
              ErrorDescription = new global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription();
            }
            input.ReadMessage(ErrorDescription);
            break;
          }
        }
      }
    }
  }
  #endregion
}
