/*
 * Defines a protobuf request message that holds at most one of four authentication parameter sets,
 * together with a static holder that builds the file descriptor its reflection uses. The static
 * constructor of AuthorizationReflection decodes an embedded descriptor and binds each listed CLR
 * type to a descriptor entry by position; LoginRequest.Descriptor then reads entry 0 of that list.
 * LoginRequest keeps the chosen variant in one object field paired with a case tag. Every
 * accessor, equality check, hash, size calculation, writer and parser branches on that tag.
 * Writing runs from WriteTo into InternalWriteTo, and parsing runs from
 * MergeFrom(CodedInputStream) into InternalMergeFrom; fields the parser does not recognize are
 * kept and written back out.
 */
#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
using grpc = global::Grpc.Core;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Services {
  /// <summary>Holder for reflection information generated from authorization.proto</summary>
  public static partial class AuthorizationReflection {

    #region Descriptor
    /// <summary>File descriptor for authorization.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor assigned in the static constructor; the runtime runs that
      // constructor before the first access, so callers never see it unassigned.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once, in the static constructor, and never changed after that.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per process, before the first use of any static member of this class.
    /// </summary>
    static AuthorizationReflection() {
      // The concatenated chunks form one byte sequence, so they must stay intact and in their
      // current order for the descriptor bytes to be correct.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChNhdXRob3JpemF0aW9uLnByb3RvEhVlc3Byb20udGF1cnVzLmdycGMudjEa",
            "G2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90bxofZ29vZ2xlL3Byb3RvYnVm",
            "L3RpbWVzdGFtcC5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnBy",
            "b3RvIoADCgxMb2dpblJlcXVlc3QSWQoPVXNlckFuZFBhc3N3b3JkGAEgASgL",
            "Mj4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlVzZXJBbmRQYXNzd29yZEF1dGhl",
            "bnRpY2F0aW9uUGFyYW1ldGVyc0gAEkEKA090cBgCIAEoCzIyLmVzcHJvbS50",
            "YXVydXMuZ3JwYy52MS5PdHBBdXRoZW50aWNhdGlvblBhcmFtZXRlcnNIABJX",
            "Cg5DaGFuZ2VQYXNzd29yZBgDIAEoCzI9LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5DaGFuZ2VQYXNzd29yZEF1dGhlbnRpY2F0aW9uUGFyYW1ldGVyc0gAEl0K",
            "EUNsaWVudENlcnRpZmljYXRlGAQgASgLMkAuZXNwcm9tLnRhdXJ1cy5ncnBj",
            "LnYxLkNsaWVudENlcnRpZmljYXRlQXV0aGVudGljYXRpb25QYXJhbWV0ZXJz",
            "SABCGgoYQXV0aGVudGljYXRpb25QYXJhbWV0ZXJzIkkKJ1VzZXJBbmRQYXNz",
            "d29yZEF1dGhlbnRpY2F0aW9uUGFyYW1ldGVycxIMCgR1c2VyGAEgASgJEhAK",
            "CHBhc3N3b3JkGAIgASgJIl8KG090cEF1dGhlbnRpY2F0aW9uUGFyYW1ldGVy",
            "cxIMCgR1c2VyGAEgASgJEhMKC3NlY3JldF93b3JkGAQgASgJSgQIAhADSgQI",
            "AxAEUgNvdHBSDGN1cnJlbnRfdGltZSJdCiZDaGFuZ2VQYXNzd29yZEF1dGhl",
            "bnRpY2F0aW9uUGFyYW1ldGVycxIMCgR1c2VyGAEgASgJEhAKCHBhc3N3b3Jk",
            "GAIgASgJEhMKC25ld1Bhc3N3b3JkGAMgASgJIisKKUNsaWVudENlcnRpZmlj",
            "YXRlQXV0aGVudGljYXRpb25QYXJhbWV0ZXJzIncKDUxvZ2luUmVzcG9uc2US",
            "EgoKc2Vzc2lvbl9pZBgBIAEoBRIUCgxhY2Nlc3NfdG9rZW4YAiABKAkSPAoY",
            "YWNjZXNzX3Rva2VuX2V4cGlyZV90aW1lGAMgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcCJqChRSZWZyZXNoVG9rZW5SZXNwb25zZRIUCgxhY2Nl",
            "c3NfdG9rZW4YASABKAkSPAoYYWNjZXNzX3Rva2VuX2V4cGlyZV90aW1lGAIg",
            "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcCJ4ChRVbmF1dGhvcml6",
            "ZWRSZXNwb25zZRIoCgZOb3JtYWwYASABKAsyFi5nb29nbGUucHJvdG9idWYu",
            "RW1wdHlIABIuCgZCcm9rZW4YAiABKAsyHC5nb29nbGUucHJvdG9idWYuU3Ry",
            "aW5nVmFsdWVIAEIGCgRLaW5kMtACChRBdXRob3JpemF0aW9uU2VydmljZRJS",
            "CgVMb2dpbhIjLmVzcHJvbS50YXVydXMuZ3JwYy52MS5Mb2dpblJlcXVlc3Qa",
            "JC5lc3Byb20udGF1cnVzLmdycGMudjEuTG9naW5SZXNwb25zZRI4CgZMb2dv",
            "dXQSFi5nb29nbGUucHJvdG9idWYuRW1wdHkaFi5nb29nbGUucHJvdG9idWYu",
            "RW1wdHkSUwoMUmVmcmVzaFRva2VuEhYuZ29vZ2xlLnByb3RvYnVmLkVtcHR5",
            "GisuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlJlZnJlc2hUb2tlblJlc3BvbnNl",
            "ElUKDFVuYXV0aG9yaXplZBIWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRorLmVz",
            "cHJvbS50YXVydXMuZ3JwYy52MS5VbmF1dGhvcml6ZWRSZXNwb25zZTABQiyq",
            "AilFU3Byb20uVGF1cnVzLlJvbGVzLkJXZWJBcGkuR3JwYy5TZXJ2aWNlc2IG",
            "cHJvdG8z"));
      // Resolves the descriptor against the Empty, Timestamp and Wrappers descriptors it depends
      // on. It then attaches one GeneratedClrTypeInfo per message, giving the type, its parser,
      // its property names and, for LoginRequest and UnauthorizedResponse, the oneof name. Entries
      // are matched to descriptor messages by position, so LoginRequest must stay first.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.LoginRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.LoginRequest.Parser, new[]{ "UserAndPassword", "Otp", "ChangePassword", "ClientCertificate" }, new[]{ "AuthenticationParameters" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters.Parser, new[]{ "User", "Password" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters.Parser, new[]{ "User", "SecretWord" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters.Parser, new[]{ "User", "Password", "NewPassword" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.LoginResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.LoginResponse.Parser, new[]{ "SessionId", "AccessToken", "AccessTokenExpireTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.RefreshTokenResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.RefreshTokenResponse.Parser, new[]{ "AccessToken", "AccessTokenExpireTime" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UnauthorizedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UnauthorizedResponse.Parser, new[]{ "Normal", "Broken" }, new[]{ "Kind" }, null, null, null)
          }));
    }
    #endregion

  }
  #region Messages
  /// <summary>
  /// とりあえず入力パラメータに使われる。
  /// 4つの認証フローのどれがどういった感じで使われたか、というのを識別するため
  /// とりあえず oneof を使うことにした。
  /// </summary>
  [global::System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
  public sealed partial class LoginRequest : pb::IMessage<LoginRequest>
      , pb::IBufferMessage
      {
    /// <summary>
    /// Shared parser whose factory yields an empty LoginRequest for each parse; it is exposed
    /// through the Parser property.
    /// </summary>
    private static readonly pb::MessageParser<LoginRequest> _parser = new pb::MessageParser<LoginRequest>(() => new LoginRequest());
    /// <summary>
    /// Stays null until an unrecognized field is parsed or merged in; the write, size, hash and
    /// equality code handle the null case.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;

    /// <summary>Field number for the "UserAndPassword" field.</summary>
    public const int UserAndPasswordFieldNumber = 1;
    /// <summary>Field number for the "Otp" field.</summary>
    public const int OtpFieldNumber = 2;
    /// <summary>Field number for the "ChangePassword" field.</summary>
    public const int ChangePasswordFieldNumber = 3;
    /// <summary>Field number for the "ClientCertificate" field.</summary>
    public const int ClientCertificateFieldNumber = 4;
    /// <summary>
    /// Holds whichever sub-message is active; its meaning depends entirely on
    /// authenticationParametersCase_, and it is read only through the typed getters, which check
    /// that case first.
    /// </summary>
    private object authenticationParameters_;
    /// <summary>Enum of possible cases for the "AuthenticationParameters" oneof.</summary>
    public enum AuthenticationParametersOneofCase {
      /// <summary>
      /// None is the state of a fresh instance or a cleared oneof; the other values equal the field
      /// numbers of their members.
      /// </summary>
      None = 0,
      UserAndPassword = 1,
      Otp = 2,
      ChangePassword = 3,
      ClientCertificate = 4,
    }
    /// <summary>
    /// Tag for the active oneof member; it must change together with authenticationParameters_ so
    /// that the getters never cast to the wrong type.
    /// </summary>
    private AuthenticationParametersOneofCase authenticationParametersCase_ = AuthenticationParametersOneofCase.None;

    /// <summary>Gets the parser.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pb::MessageParser<LoginRequest> Parser { get { return _parser; } }

    /// <summary>Gets the reflection descriptor for this type.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 relies on LoginRequest being the first message listed in the static constructor.
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.AuthorizationReflection.Descriptor.MessageTypes[0]; }
    }

    /// <summary>
    /// Explicit interface implementation so that generic IMessage code reaches the same static
    /// descriptor.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>Constructs a new instance.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoginRequest() {
    }

    /// <summary>Constructs a new instance that by cloning from another.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoginRequest(LoginRequest other) : this() {
      // Only the active member is deep-copied; when the case is None the switch does nothing and
      // the copy stays empty.
      switch (other.AuthenticationParametersCase) {
        case AuthenticationParametersOneofCase.UserAndPassword:
          UserAndPassword = other.UserAndPassword.Clone();
          break;
        case AuthenticationParametersOneofCase.Otp:
          Otp = other.Otp.Clone();
          break;
        case AuthenticationParametersOneofCase.ChangePassword:
          ChangePassword = other.ChangePassword.Clone();
          break;
        case AuthenticationParametersOneofCase.ClientCertificate:
          ClientCertificate = other.ClientCertificate.Clone();
          break;
      }

      // Copies the unknown fields so that the clone re-serializes them without sharing state with
      // the source.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    /// <summary>Creates a deep clone of this object.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public LoginRequest Clone() {
      // Goes through the copy constructor, so the active sub-message and the unknown fields are
      // copied rather than shared.
      return new LoginRequest(this);
    }

    /// <summary>
    /// Reads return null unless this is the active case. Writing a non-null value makes it active
    /// and drops any other member.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters UserAndPassword {
      get { return authenticationParametersCase_ == AuthenticationParametersOneofCase.UserAndPassword ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters) authenticationParameters_ : null; }
      set {
        authenticationParameters_ = value;
        // Assigning null sets the case to None whichever member was active, so for example
        // UserAndPassword = null also clears an active Otp.
        authenticationParametersCase_ = value == null ? AuthenticationParametersOneofCase.None : AuthenticationParametersOneofCase.UserAndPassword;
      }
    }

    /// <summary>
    /// Same pattern as UserAndPassword: null is returned when another case is active, and setting
    /// it replaces the other member.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters Otp {
      get { return authenticationParametersCase_ == AuthenticationParametersOneofCase.Otp ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters) authenticationParameters_ : null; }
      set {
        authenticationParameters_ = value;
        authenticationParametersCase_ = value == null ? AuthenticationParametersOneofCase.None : AuthenticationParametersOneofCase.Otp;
      }
    }

    /// <summary>
    /// Same pattern as UserAndPassword; reads return null unless ChangePassword is the active case.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters ChangePassword {
      get { return authenticationParametersCase_ == AuthenticationParametersOneofCase.ChangePassword ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters) authenticationParameters_ : null; }
      set {
        authenticationParameters_ = value;
        authenticationParametersCase_ = value == null ? AuthenticationParametersOneofCase.None : AuthenticationParametersOneofCase.ChangePassword;
      }
    }

    /// <summary>
    /// Same pattern as UserAndPassword. Its message lists no properties, so only whether it is set
    /// carries meaning.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters ClientCertificate {
      get { return authenticationParametersCase_ == AuthenticationParametersOneofCase.ClientCertificate ? (global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters) authenticationParameters_ : null; }
      set {
        authenticationParameters_ = value;
        authenticationParametersCase_ = value == null ? AuthenticationParametersOneofCase.None : AuthenticationParametersOneofCase.ClientCertificate;
      }
    }

    /// <summary>Gets which field of the "AuthenticationParameters" oneof is set, if any.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public AuthenticationParametersOneofCase AuthenticationParametersCase {
      // Read-only; the case changes only through the four setters or
      // ClearAuthenticationParameters.
      get { return authenticationParametersCase_; }
    }

    /// <summary>Clears the value of the oneof if it's currently set to the given case.</summary>
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void ClearAuthenticationParameters() {
      // Resets the tag and drops the reference whatever case was set, leaving the message as if no
      // member had been assigned.
      authenticationParametersCase_ = AuthenticationParametersOneofCase.None;
      authenticationParameters_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override bool Equals(object other) {
      // A non-LoginRequest argument becomes null through the as cast and so compares unequal.
      return Equals(other as LoginRequest);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public bool Equals(LoginRequest other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Getters for inactive cases return null on both sides, so in effect only the active member
      // is compared, through its own Equals.
      if (!object.Equals(UserAndPassword, other.UserAndPassword)) return false;
      if (!object.Equals(Otp, other.Otp)) return false;
      if (!object.Equals(ChangePassword, other.ChangePassword)) return false;
      if (!object.Equals(ClientCertificate, other.ClientCertificate)) return false;
      // Catches two instances that hold the same payload object under different cases.
      if (AuthenticationParametersCase != other.AuthenticationParametersCase) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override int GetHashCode() {
      // Starts at 1 and XORs in the hash of the active member and the case number. For example, an
      // empty message hashes to 1 ^ 0 = 1.
      int hash = 1;
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.UserAndPassword) hash ^= UserAndPassword.GetHashCode();
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.Otp) hash ^= Otp.GetHashCode();
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ChangePassword) hash ^= ChangePassword.GetHashCode();
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ClientCertificate) hash ^= ClientCertificate.GetHashCode();
      // Mixing in the case keeps messages whose members happen to hash alike apart when their
      // cases differ.
      hash ^= (int) authenticationParametersCase_;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public override string ToString() {
      // Produces a JSON rendering meant for debugging, which the DebuggerDisplay attribute on the
      // class also shows.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void WriteTo(pb::CodedOutputStream output) {
      // Hands off to the buffer writer, which calls InternalWriteTo below.
      output.WriteRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
      // At most one branch runs. Each tag is the field number shifted left by three, plus wire
      // type 2 for a length-delimited value: 1 gives 10, 2 gives 18, 3 gives 26 and 4 gives 34.
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.UserAndPassword) {
        output.WriteRawTag(10);
        output.WriteMessage(UserAndPassword);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.Otp) {
        output.WriteRawTag(18);
        output.WriteMessage(Otp);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ChangePassword) {
        output.WriteRawTag(26);
        output.WriteMessage(ChangePassword);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ClientCertificate) {
        output.WriteRawTag(34);
        output.WriteMessage(ClientCertificate);
      }
      // Unknown fields go out after the known member, so bytes that could not be read still
      // round-trip.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(ref output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public int CalculateSize() {
      // Must agree byte for byte with InternalWriteTo, because the writer relies on the computed
      // length.
      int size = 0;
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.UserAndPassword) {
        // The 1 is the one-byte tag. ComputeMessageSize adds the length prefix plus the body, so a
        // 20-byte body gives 1 + 1 + 20 = 22.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(UserAndPassword);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.Otp) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(Otp);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ChangePassword) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ChangePassword);
      }
      if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ClientCertificate) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(ClientCertificate);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(LoginRequest other) {
      if (other == null) {
        return;
      }
      // When other is None nothing changes. When its case differs from ours, our getter returns
      // null, so a new instance replaces the current member.
      switch (other.AuthenticationParametersCase) {
        case AuthenticationParametersOneofCase.UserAndPassword:
          // When the cases match, the existing instance is kept and updated field by field through
          // its own MergeFrom.
          if (UserAndPassword == null) {
            UserAndPassword = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters();
          }
          UserAndPassword.MergeFrom(other.UserAndPassword);
          break;
        case AuthenticationParametersOneofCase.Otp:
          if (Otp == null) {
            Otp = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters();
          }
          Otp.MergeFrom(other.Otp);
          break;
        case AuthenticationParametersOneofCase.ChangePassword:
          if (ChangePassword == null) {
            ChangePassword = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters();
          }
          ChangePassword.MergeFrom(other.ChangePassword);
          break;
        case AuthenticationParametersOneofCase.ClientCertificate:
          if (ClientCertificate == null) {
            ClientCertificate = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters();
          }
          ClientCertificate.MergeFrom(other.ClientCertificate);
          break;
      }

      // Appends the unknown fields of other to ours; the result stays null if both are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    public void MergeFrom(pb::CodedInputStream input) {
      // Hands off to the buffer parser, which calls InternalMergeFrom below.
      input.ReadRawMessage(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", null)]
    void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(tag) {
          default:
            // Any tag not matched below is stored rather than skipped, so it is kept and written
            // back out later.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
            break;
          // Tag 10 is field 1, UserAndPassword, as a length-delimited message.
          case 10: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.UserAndPasswordAuthenticationParameters();
            // A repeated occurrence of the same member merges onto the earlier value. A different
            // member arriving later replaces the current one, so the last case seen wins.
            if (authenticationParametersCase_ == AuthenticationParametersOneofCase.UserAndPassword) {
              subBuilder.MergeFrom(UserAndPassword);
            }
            input.ReadMessage(subBuilder);
            // Assigning through the setter also moves the case tag to UserAndPassword.
            UserAndPassword = subBuilder;
            break;
          }
          // Tag 18 is field 2, Otp, handled the same way as UserAndPassword.
          case 18: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.OtpAuthenticationParameters();
            if (authenticationParametersCase_ == AuthenticationParametersOneofCase.Otp) {
              subBuilder.MergeFrom(Otp);
            }
            input.ReadMessage(subBuilder);
            Otp = subBuilder;
            break;
          }
          // Tag 26 is field 3, ChangePassword, handled the same way as UserAndPassword.
          case 26: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ChangePasswordAuthenticationParameters();
            if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ChangePassword) {
              subBuilder.MergeFrom(ChangePassword);
            }
            input.ReadMessage(subBuilder);
            ChangePassword = subBuilder;
            break;
          }
          // Tag 34 is field 4, ClientCertificate. Its message lists no properties, but any unknown
          // data in its body is still merged.
          case 34: {
            global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters subBuilder = new global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.ClientCertificateAuthenticationParameters();
            if (authenticationParametersCase_ == AuthenticationParametersOneofCase.ClientCertificate) {
              subBuilder.MergeFrom(ClientCertificate);
            }
            input.ReadMessage(subBuilder);
            ClientCertificate = subBuilder;
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
