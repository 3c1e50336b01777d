#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Auth {

  /// <summary>Holder for reflection information generated from norvivio/bl/auth/Authentication.proto</summary>
  public static class AuthenticationReflection {

    #region Descriptor
    /// <summary>File descriptor for norvivio/bl/auth/Authentication.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The getter does no work of its own. The CLR runs the static constructor before the first
      // access to any static member, so callers see the field already assigned, and every later
      // access returns the same instance. If construction failed, callers get a
      // TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor. The CLR runs that constructor once per
    /// application domain and makes other threads wait until it finishes, so reads of this field
    /// need no locking.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The steps inside must stay in this order: the bytes are decoded before FromGeneratedCode
    /// runs. Reading each dependency's Descriptor property runs that class's own static
    /// constructor, so the imported descriptors exist before this one is built from them. If
    /// decoding or building throws, the exception surfaces wrapped in a
    /// TypeInitializationException, and this type stays unusable for the rest of the process.
    /// </summary>
    static AuthenticationReflection() {
      // The serialized descriptor is stored as Base64 text split into short pieces, and
      // string.Concat joins them into one string before decoding. The pieces must stay in exactly
      // this order and content. An edited, dropped or reordered piece makes FromBase64String throw
      // a FormatException, or it produces different bytes that then fail to build or describe
      // different messages.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiZheHhvbnNvZnQvYmwvYXV0aC9BdXRoZW50aWNhdGlvbi5wcm90bxIRYXh4",
            "b25zb2Z0LmJsLmF1dGgaHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJvdG8a",
            "Hmdvb2dsZS9wcm90b2J1Zi9kdXJhdGlvbi5wcm90bxoeZ29vZ2xlL3Byb3Rv",
            "YnVmL3dyYXBwZXJzLnByb3RvIjoKE0F1dGhlbnRpY2F0ZVJlcXVlc3QSEQoJ",
            "dXNlcl9uYW1lGAEgASgJEhAKCHBhc3N3b3JkGAIgASgJInMKFkF1dGhCeVNl",
            "Y29uZEZhY3RvckluZm8SKQoEdHlwZRgBIAEoDjIbLmF4eG9uc29mdC5ibC5h",
            "dXRoLkVURkFUeXBlEhIKCnNlc3Npb25faWQYAiABKAkSGgoSc2Vzc2lvbl9l",
            "eHBpcmVzX2F0GAMgASgJIqMBChBDcmVkZW50aWFsVHJhaXRzEiAKGHBhc3N3",
            "b3JkX211c3RfYmVfY2hhbmdlZBgBIAEoCBI2ChNwYXNzd29yZF9leHBpcmVz",
            "X2luGAIgASgLMhkuZ29vZ2xlLnByb3RvYnVmLkR1cmF0aW9uEh0KFXBhc3N3",
            "b3JkX2V4cGlyZXNfc29vbhgDIAEoCBIWCg5pc19maXJzdF9sb2dpbhgEIAEo",
            "CCKwAgoUQXV0aGVudGljYXRlUmVzcG9uc2USEgoKdG9rZW5fbmFtZRgBIAEo",
            "CRITCgt0b2tlbl92YWx1ZRgCIAEoCRISCgpleHBpcmVzX2F0GAMgASgJEkoK",
            "F2F1dGhfc2Vjb25kX2ZhY3Rvcl9pbmZvGAQgASgLMikuYXh4b25zb2Z0LmJs",
            "LmF1dGguQXV0aEJ5U2Vjb25kRmFjdG9ySW5mbxISCgpleHBpcmVzX2luGAUg",
            "ASgDEhcKD2lzX3VucmVzdHJpY3RlZBgKIAEoCBIPCgd1c2VyX2lkGBAgASgJ",
            "EhEKCXJvbGVzX2lkcxgRIAMoCRI+ChFjcmVkZW50aWFsX3RyYWl0cxgSIAEo",
            "CzIjLmF4eG9uc29mdC5ibC5hdXRoLkNyZWRlbnRpYWxUcmFpdHMiyAoKFkF1",
            "dGhlbnRpY2F0ZVJlc3BvbnNlRXgSEgoKdG9rZW5fbmFtZRgBIAEoCRITCgt0",
            "b2tlbl92YWx1ZRgCIAEoCRISCgpleHBpcmVzX2F0GAMgASgJEkoKF2F1dGhf",
            "c2Vjb25kX2ZhY3Rvcl9pbmZvGAQgASgLMikuYXh4b25zb2Z0LmJsLmF1dGgu",
            "QXV0aEJ5U2Vjb25kRmFjdG9ySW5mbxISCgpleHBpcmVzX2luGAUgASgDEhcK",
            "D2lzX3VucmVzdHJpY3RlZBgKIAEoCBIPCgd1c2VyX2lkGBAgASgJEhEKCXJv",
            "bGVzX2lkcxgRIAMoCRI+ChFjcmVkZW50aWFsX3RyYWl0cxgSIAEoCzIjLmF4",
            "eG9uc29mdC5ibC5hdXRoLkNyZWRlbnRpYWxUcmFpdHMSTwoKZXJyb3JfY29k",
            "ZRgUIAEoDjI7LmF4eG9uc29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVJlc3Bv",
            "bnNlRXguRUF1dGhlbnRpY2F0ZUNvZGUSaAoRZXJyb3JfZGVzY3JpcHRpb24Y",
            "GiABKAsyTS5heHhvbnNvZnQuYmwuYXV0aC5BdXRoZW50aWNhdGVSZXNwb25z",
            "ZUV4LkF1dGhlbnRpY2F0ZUdlbmVyYWxFcnJvckRlc2NyaXB0aW9uGrMBCiNB",
            "dXRoZW50aWNhdGVHZW5lcmFsRXJyb3JEZXNjcmlwdGlvbhITCgtkZXNjcmlw",
            "dGlvbhgBIAEoCRI8ChhyZWFjaGVkX2Nvbm5lY3Rpb25fbGltaXQYAiABKAsy",
            "Gi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlEjkKFWluY29ycmVjdF9jbGll",
            "bnRfdHlwZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5Cb29sVmFsdWUiogUK",
            "EUVBdXRoZW50aWNhdGVDb2RlEhgKFEFVVEhFTlRJQ0FURV9DT0RFX09LEAAS",
            "IwofQVVUSEVOVElDQVRFX0NPREVfR0VORVJBTF9FUlJPUhABEicKI0FVVEhF",
            "TlRJQ0FURV9DT0RFX1dST05HX0NSRURFTlRJQUxTEAISIQodQVVUSEVOVElD",
            "QVRFX0NPREVfVVNFUl9MT0NLRUQQBBIgChxBVVRIRU5USUNBVEVfQ09ERV9J",
            "UF9CTE9DS0VEEAUSJAogQVVUSEVOVElDQVRFX0NPREVfQUxSRUFEWV9MT0dH",
            "RUQQBhImCiJBVVRIRU5USUNBVEVfQ09ERV9QQVNTV09SRF9JTlZBTElEEAgS",
            "KwonQVVUSEVOVElDQVRFX0NPREVfV1JPTkdfU1VQRVJWSVNPUl9ST0xFEAoS",
            "JQohQVVUSEVOVElDQVRFX0NPREVfVElNRVpPTkVfREVOSUVEEAsSLworQVVU",
            "SEVOVElDQVRFX0NPREVfU0VDT05EX0ZBQ1RPUl9BVVRIX05FRURFRBAMEiQK",
            "IEFVVEhFTlRJQ0FURV9DT0RFX1RGQV9XUk9OR19DT0RFEBQSJQohQVVUSEVO",
            "VElDQVRFX0NPREVfVEZBX05PVF9FTkFCTEVEEBUSJwojQVVUSEVOVElDQVRF",
            "X0NPREVfVEZBX1RZUEVfTUlTTUFUQ0gQFhIqCiZBVVRIRU5USUNBVEVfQ09E",
            "RV9URkFfVFlQRV9VTlNVUFBPUlRFRBAXEjAKLEFVVEhFTlRJQ0FURV9DT0RF",
            "X1RGQV9BVFRFTVBUX0xJTUlUX0VYQ0VFREVEEBgSJwojQVVUSEVOVElDQVRF",
            "X0NPREVfVEZBX1RJTUVfRVhDRUVERUQQGSIECAMQAyIECAcQByIECAkQCSJS",
            "CiFBdXRoZW50aWNhdGVCeVNlY29uZEZhY3RvclJlcXVlc3QSEgoKc2Vzc2lv",
            "bl9pZBgBIAEoCRIZChF2ZXJpZmljYXRpb25fY29kZRgCIAEoCSItChhBdXRo",
            "ZW50aWNhdGVUb2tlblJlcXVlc3QSEQoJand0X3Rva2VuGAEgASgJIjIKHEFw",
            "cHJvdmVBdXRoZW50aWNhdGlvblJlcXVlc3QSEgoKc2Vzc2lvbl9pZBgBIAEo",
            "CSKUAQodQXBwcm92ZUF1dGhlbnRpY2F0aW9uUmVzcG9uc2USRAoKZXJyb3Jf",
            "Y29kZRgBIAEoDjIwLmF4eG9uc29mdC5ibC5hdXRoLkVBdXRoZW50aWNhdGVT",
            "ZWNvbmRGYWN0b3JDb2RlEhIKCnNlc3Npb25faWQYAiABKAkSGQoRdmVyaWZp",
            "Y2F0aW9uX2NvZGUYAyABKAkiMgocRGVjbGluZUF1dGhlbnRpY2F0aW9uUmVx",
            "dWVzdBISCgpzZXNzaW9uX2lkGAEgASgJImUKHURlY2xpbmVBdXRoZW50aWNh",
            "dGlvblJlc3BvbnNlEkQKCmVycm9yX2NvZGUYASABKA4yMC5heHhvbnNvZnQu",
            "YmwuYXV0aC5FQXV0aGVudGljYXRlU2Vjb25kRmFjdG9yQ29kZSIVChNSZW5l",
            "d1Nlc3Npb25SZXF1ZXN0IhUKE0Nsb3NlU2Vzc2lvblJlcXVlc3QilwEKFENs",
            "b3NlU2Vzc2lvblJlc3BvbnNlEkYKCmVycm9yX2NvZGUYDyABKA4yMi5heHhv",
            "bnNvZnQuYmwuYXV0aC5DbG9zZVNlc3Npb25SZXNwb25zZS5FRXJyb3JDb2Rl",
            "IjcKCkVFcnJvckNvZGUSBgoCT0sQABIRCg1HRU5FUkFMX0VSUk9SEAESDgoK",
            "SVBfQkxPQ0tFRBAUKlMKCEVURkFUeXBlEg8KC05PVF9FTkFCTEVEEAASGAoU",
            "R09PR0xFX0FVVEhFTlRJQ0FUT1IQARIcChhTVVBFUlZJU09SX0FVVEhFTlRJ",
            "Q0FUT1IQAiqZAgodRUF1dGhlbnRpY2F0ZVNlY29uZEZhY3RvckNvZGUSFwoT",
            "QVVUSEVOVElDQVRFX1NGQ19PSxAAEiIKHkFVVEhFTlRJQ0FURV9TRkNfR0VO",
            "RVJBTF9FUlJPUhABEiIKHkFVVEhFTlRJQ0FURV9TRkNfV1JPTkdfU0VTU0lP",
            "ThACEiUKIUFVVEhFTlRJQ0FURV9TRkNfV1JPTkdfU1VQRVJWSVNPUhADEh8K",
            "G0FVVEhFTlRJQ0FURV9TRkNfV1JPTkdfQ09ERRAEEisKJ0FVVEhFTlRJQ0FU",
            "RV9TRkNfQVRURU1QVF9MSU1JVF9FWENFRURFRBAFEiIKHkFVVEhFTlRJQ0FU",
            "RV9TRkNfVElNRV9FWENFRURFRBAGMrIMChVBdXRoZW50aWNhdGlvblNlcnZp",
            "Y2USiwEKDEF1dGhlbnRpY2F0ZRImLmF4eG9uc29mdC5ibC5hdXRoLkF1dGhl",
            "bnRpY2F0ZVJlcXVlc3QaJy5heHhvbnNvZnQuYmwuYXV0aC5BdXRoZW50aWNh",
            "dGVSZXNwb25zZSIqiAIBgtPkkwIhEh8vdjEvYXV0aGVudGljYXRpb24vYXV0",
            "aGVudGljYXRlEo0BCg1BdXRoZW50aWNhdGUyEiYuYXh4b25zb2Z0LmJsLmF1",
            "dGguQXV0aGVudGljYXRlUmVxdWVzdBonLmF4eG9uc29mdC5ibC5hdXRoLkF1",
            "dGhlbnRpY2F0ZVJlc3BvbnNlIiuC0+STAiUiIC92MS9hdXRoZW50aWNhdGlv",
            "bi9hdXRoZW50aWNhdGUyOgEqEpIBCg5BdXRoZW50aWNhdGVFeBImLmF4eG9u",
            "c29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVJlcXVlc3QaKS5heHhvbnNvZnQu",
            "YmwuYXV0aC5BdXRoZW50aWNhdGVSZXNwb25zZUV4Ii2IAgGC0+STAiQSIi92",
            "MS9hdXRoZW50aWNhdGlvbi9hdXRoZW50aWNhdGVfZXgSlAEKD0F1dGhlbnRp",
            "Y2F0ZUV4MhImLmF4eG9uc29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVJlcXVl",
            "c3QaKS5heHhvbnNvZnQuYmwuYXV0aC5BdXRoZW50aWNhdGVSZXNwb25zZUV4",
            "Ii6C0+STAigiIy92MS9hdXRoZW50aWNhdGlvbi9hdXRoZW50aWNhdGVfZXgy",
            "OgEqEqEBChVBcHByb3ZlQXV0aGVudGljYXRpb24SLy5heHhvbnNvZnQuYmwu",
            "YXV0aC5BcHByb3ZlQXV0aGVudGljYXRpb25SZXF1ZXN0GjAuYXh4b25zb2Z0",
            "LmJsLmF1dGguQXBwcm92ZUF1dGhlbnRpY2F0aW9uUmVzcG9uc2UiJYLT5JMC",
            "HyIaL3YxL2F1dGhlbnRpY2F0aW9uOmFwcHJvdmU6ASoSoQEKFURlY2xpbmVB",
            "dXRoZW50aWNhdGlvbhIvLmF4eG9uc29mdC5ibC5hdXRoLkRlY2xpbmVBdXRo",
            "ZW50aWNhdGlvblJlcXVlc3QaMC5heHhvbnNvZnQuYmwuYXV0aC5EZWNsaW5l",
            "QXV0aGVudGljYXRpb25SZXNwb25zZSIlgtPkkwIfIhovdjEvYXV0aGVudGlj",
            "YXRpb246ZGVjbGluZToBKhJ9ChpBdXRoZW50aWNhdGVCeVNlY29uZEZhY3Rv",
            "chI0LmF4eG9uc29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZUJ5U2Vjb25kRmFj",
            "dG9yUmVxdWVzdBopLmF4eG9uc29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVJl",
            "c3BvbnNlRXgScwoZQXV0aGVudGljYXRlV2l0aFB1YmxpY0tleRIrLmF4eG9u",
            "c29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVRva2VuUmVxdWVzdBopLmF4eG9u",
            "c29mdC5ibC5hdXRoLkF1dGhlbnRpY2F0ZVJlc3BvbnNlRXgShgEKDFJlbmV3",
            "U2Vzc2lvbhImLmF4eG9uc29mdC5ibC5hdXRoLlJlbmV3U2Vzc2lvblJlcXVl",
            "c3QaKS5heHhvbnNvZnQuYmwuYXV0aC5BdXRoZW50aWNhdGVSZXNwb25zZUV4",
            "IiOIAgGC0+STAhoSGC92MS9hdXRoZW50aWNhdGlvbi9yZW5ldxKFAQoNUmVu",
            "ZXdTZXNzaW9uMhImLmF4eG9uc29mdC5ibC5hdXRoLlJlbmV3U2Vzc2lvblJl",
            "cXVlc3QaKS5heHhvbnNvZnQuYmwuYXV0aC5BdXRoZW50aWNhdGVSZXNwb25z",
            "ZUV4IiGC0+STAhsSGS92MS9hdXRoZW50aWNhdGlvbi9yZW5ldzISgQEKDENs",
            "b3NlU2Vzc2lvbhImLmF4eG9uc29mdC5ibC5hdXRoLkNsb3NlU2Vzc2lvblJl",
            "cXVlc3QaJy5heHhvbnNvZnQuYmwuYXV0aC5DbG9zZVNlc3Npb25SZXNwb25z",
            "ZSIggtPkkwIaEhgvdjEvYXV0aGVudGljYXRpb24vY2xvc2VCIVofYml0YnVj",
            "a2V0Lm9yZy9BeHhvbnNvZnQvYmwvYXV0aGIGcHJvdG8z"));
      // The first array holds the imported descriptors: Google API annotations, Duration and the
      // wrapper types. The type-info tree pairs C# types with descriptor entries by position. It
      // lists two top-level enums, then fourteen messages, each with its parser and its property
      // names in field order. AuthenticateResponseEx adds a nested enum and a nested message, and
      // CloseSessionResponse adds a nested enum. RenewSessionRequest and CloseSessionRequest pass
      // null for property names, so no field accessors are bound for them. Adding, dropping or
      // reordering an entry breaks the pairing.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norvivio.Bl.Auth.ETFAType), typeof(global::Norvivio.Bl.Auth.EAuthenticateSecondFactorCode), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateRequest), global::Norvivio.Bl.Auth.AuthenticateRequest.Parser, new[]{ "UserName", "Password" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthBySecondFactorInfo), global::Norvivio.Bl.Auth.AuthBySecondFactorInfo.Parser, new[]{ "Type", "SessionId", "SessionExpiresAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.CredentialTraits), global::Norvivio.Bl.Auth.CredentialTraits.Parser, new[]{ "PasswordMustBeChanged", "PasswordExpiresIn", "PasswordExpiresSoon", "IsFirstLogin" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateResponse), global::Norvivio.Bl.Auth.AuthenticateResponse.Parser, new[]{ "TokenName", "TokenValue", "ExpiresAt", "AuthSecondFactorInfo", "ExpiresIn", "IsUnrestricted", "UserId", "RolesIds", "CredentialTraits" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateResponseEx), global::Norvivio.Bl.Auth.AuthenticateResponseEx.Parser, new[]{ "TokenName", "TokenValue", "ExpiresAt", "AuthSecondFactorInfo", "ExpiresIn", "IsUnrestricted", "UserId", "RolesIds", "CredentialTraits", "ErrorCode", "ErrorDescription" }, null, new[]{ typeof(global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.EAuthenticateCode) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription), global::Norvivio.Bl.Auth.AuthenticateResponseEx.Types.AuthenticateGeneralErrorDescription.Parser, new[]{ "Description", "ReachedConnectionLimit", "IncorrectClientType" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateBySecondFactorRequest), global::Norvivio.Bl.Auth.AuthenticateBySecondFactorRequest.Parser, new[]{ "SessionId", "VerificationCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.AuthenticateTokenRequest), global::Norvivio.Bl.Auth.AuthenticateTokenRequest.Parser, new[]{ "JwtToken" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.ApproveAuthenticationRequest), global::Norvivio.Bl.Auth.ApproveAuthenticationRequest.Parser, new[]{ "SessionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.ApproveAuthenticationResponse), global::Norvivio.Bl.Auth.ApproveAuthenticationResponse.Parser, new[]{ "ErrorCode", "SessionId", "VerificationCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.DeclineAuthenticationRequest), global::Norvivio.Bl.Auth.DeclineAuthenticationRequest.Parser, new[]{ "SessionId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.DeclineAuthenticationResponse), global::Norvivio.Bl.Auth.DeclineAuthenticationResponse.Parser, new[]{ "ErrorCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.RenewSessionRequest), global::Norvivio.Bl.Auth.RenewSessionRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.CloseSessionRequest), global::Norvivio.Bl.Auth.CloseSessionRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Auth.CloseSessionResponse), global::Norvivio.Bl.Auth.CloseSessionResponse.Parser, new[]{ "ErrorCode" }, null, new[]{ typeof(global::Norvivio.Bl.Auth.CloseSessionResponse.Types.EErrorCode) }, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
