#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {

  /// <summary>Holder for reflection information generated from persons/pass.proto</summary>
  public static class PassReflection {

    #region Descriptor
    /// <summary>File descriptor for persons/pass.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The CLR runs the static constructor before this getter first executes, so the value
      // returned is the fully built descriptor. If the constructor threw, every later access to
      // any member of this class throws TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor. The CLR runs a static constructor at most once and
    /// blocks concurrent first callers until it finishes, so no lock or null check is needed around
    /// this field.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Because the constructor is explicit, initialization happens exactly at the first access to a
    /// member of this class rather than at some earlier point the runtime picks. Reading each
    /// dependency's Descriptor property inside this body first triggers that class's own static
    /// initialization. The dependencies are therefore fully built before they are handed to
    /// FromGeneratedCode, and a failure in any of them surfaces here as well.
    /// </summary>
    static PassReflection() {
      // The chunks are concatenated into a single base64 string before decoding, so chunk
      // boundaries carry no meaning; only the joined text must be valid base64. Editing any chunk
      // by hand either makes Convert.FromBase64String throw FormatException or yields bytes that
      // FromGeneratedCode cannot parse. Either way the class becomes unusable through
      // TypeInitializationException. The resulting bytes are the serialized FileDescriptorProto
      // that FromGeneratedCode expects, so the schema has to be changed at its source and the
      // whole blob replaced, not patched.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChJwZXJzb25zL3Bhc3MucHJvdG8SHWVzcHJvbS50YXVydXMuZ3JwYy52MS5w",
            "ZXJzb25zGgxjb21tb24ucHJvdG8aFHBlcnNvbnMvY29tbW9uLnByb3RvGh5n",
            "b29nbGUvcHJvdG9idWYvd3JhcHBlcnMucHJvdG8aH2dvb2dsZS9wcm90b2J1",
            "Zi90aW1lc3RhbXAucHJvdG8iIQoOR2V0UGFzc1JlcXVlc3QSDwoHcGFzc19p",
            "ZBgBIAEoBSJECg9HZXRQYXNzUmVzcG9uc2USMQoEcGFzcxgBIAEoCzIjLmVz",
            "cHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBhc3MiJAoQR2V0UGFzc2Vz",
            "UmVxdWVzdBIQCghwYXNzX2lkcxgBIAMoBSJIChFHZXRQYXNzZXNSZXNwb25z",
            "ZRIzCgZwYXNzZXMYASADKAsyIy5lc3Byb20udGF1cnVzLmdycGMudjEucGVy",
            "c29ucy5QYXNzIi4KGUdldFBhc3Nlc0ZvclBlcnNvblJlcXVlc3QSEQoJcGVy",
            "c29uX2lkGAEgASgFIlEKGkdldFBhc3Nlc0ZvclBlcnNvblJlc3BvbnNlEjMK",
            "BnBhc3NlcxgBIAMoCzIjLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25z",
            "LlBhc3MiKAoVR2V0UGFzc1BpbkNvZGVSZXF1ZXN0Eg8KB3Bhc3NfaWQYASAB",
            "KAUiSAoWR2V0UGFzc1BpbkNvZGVSZXNwb25zZRIuCghwaW5fY29kZRgBIAEo",
            "CzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZSIqChZHZXRQYXNzUGlu",
            "Q29kZXNSZXF1ZXN0EhAKCHBhc3NfaWRzGAEgAygFIl0KF0dldFBhc3NQaW5D",
            "b2Rlc1Jlc3BvbnNlEkIKDnBpbl9jb2RlX2luZm9zGAEgAygLMiouZXNwcm9t",
            "LnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMuUGluQ29kZUluZm8iMAodR2V0Q2Fy",
            "ZFJlcGxhY2VtZW50SW5mb1JlcXVlc3QSDwoHcGFzc19pZBgBIAEoBSJrCh5H",
            "ZXRDYXJkUmVwbGFjZW1lbnRJbmZvUmVzcG9uc2USSQoRY2FyZF9yZXBsYWNl",
            "bWVudHMYASADKAsyLi5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5D",
            "YXJkUmVwbGFjZW1lbnQiPAopR2V0UGFzc1NlY3VyaXR5Q29udHJvbEdyb3Vw",
            "U2V0dGluZ1JlcXVlc3QSDwoHcGFzc19pZBgBIAEoBSJ9CipHZXRQYXNzU2Vj",
            "dXJpdHlDb250cm9sR3JvdXBTZXR0aW5nUmVzcG9uc2USTwoHc2V0dGluZxgB",
            "IAEoCzI+LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBhc3NTZWN1",
            "cml0eUNvbnRyb2xHcm91cFNldHRpbmciZAoQSXNzdWVQYXNzUmVxdWVzdBIP",
            "CgdwYXNzX2lkGAEgASgFEg8KB2NhcmRfaWQYAiABKAUSLgoKaXNzdWVfZGF0",
            "ZRgDIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXAiEwoRSXNzdWVQ",
            "YXNzUmVzcG9uc2UiWwoRUmV0dXJuUGFzc1JlcXVlc3QSDwoHcGFzc19pZBgB",
            "IAEoBRI1ChByZXR1cm5fcmVhc29uX2lkGAIgASgLMhsuZ29vZ2xlLnByb3Rv",
            "YnVmLkludDMyVmFsdWUiFAoSUmV0dXJuUGFzc1Jlc3BvbnNlImsKE1dpdGhk",
            "cmF3UGFzc1JlcXVlc3QSDwoHcGFzc19pZBgBIAEoBRJDCgZyZWFzb24YAiAB",
            "KA4yMy5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5QYXNzV2l0aGRy",
            "YXdhbFJlYXNvbiIWChRXaXRoZHJhd1Bhc3NSZXNwb25zZSKNAQoSUHJvbG9u",
            "Z1Bhc3NSZXF1ZXN0Eg8KB3Bhc3NfaWQYASABKAUSMAoMbmV3X2VuZF90aW1l",
            "GAIgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBI0Cg5wcm9sb25n",
            "X3JlYXNvbhgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZSIV",
            "ChNQcm9sb25nUGFzc1Jlc3BvbnNlIjwKEEJsb2NrUGFzc1JlcXVlc3QSDwoH",
            "cGFzc19pZBgBIAEoBRIXCg9ibG9ja19yZWFzb25faWQYAiABKAUiEwoRQmxv",
            "Y2tQYXNzUmVzcG9uc2UiJQoSVW5ibG9ja1Bhc3NSZXF1ZXN0Eg8KB3Bhc3Nf",
            "aWQYASABKAUiFQoTVW5ibG9ja1Bhc3NSZXNwb25zZSJeChxSZXBsYWNlQ2Fy",
            "ZFdpdGhSZXR1cm5SZXF1ZXN0Eg8KB3Bhc3NfaWQYASABKAUSEwoLbmV3X2Nh",
            "cmRfaWQYAiABKAUSGAoQcmV0dXJuX3JlYXNvbl9pZBgDIAEoBSIfCh1SZXBs",
            "YWNlQ2FyZFdpdGhSZXR1cm5SZXNwb25zZSKUAQoeUmVwbGFjZUNhcmRXaXRo",
            "V2l0aGRyYXdSZXF1ZXN0Eg8KB3Bhc3NfaWQYASABKAUSEwoLbmV3X2NhcmRf",
            "aWQYAiABKAUSTAoPd2l0aGRyYXdfcmVhc29uGAMgASgOMjMuZXNwcm9tLnRh",
            "dXJ1cy5ncnBjLnYxLnBlcnNvbnMuUGFzc1dpdGhkcmF3YWxSZWFzb24iIQof",
            "UmVwbGFjZUNhcmRXaXRoV2l0aGRyYXdSZXNwb25zZSIUChJQYXNzQ2hhbmdl",
            "ZFJlcXVlc3QiZAoTUGFzc0NoYW5nZWRSZXNwb25zZRIPCgdwYXNzX2lkGAEg",
            "ASgFEjwKC2NoYW5nZV90eXBlGAIgASgOMicuZXNwcm9tLnRhdXJ1cy5ncnBj",
            "LnYxLkVudGl0eUNoYW5nZVR5cGUi5AIKD0NhcmRSZXBsYWNlbWVudBIKCgJp",
            "ZBgBIAEoBRIPCgdwYXNzX2lkGAIgASgFEhgKEHByZXZpb3VzX2NhcmRfaWQY",
            "AyABKAUSNAoQcmVwbGFjZW1lbnRfZGF0ZRgEIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASRAoGcmVhc29uGAUgASgOMjQuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLnBlcnNvbnMuQ2FyZFJlcGxhY2VtZW50UmVhc29uEjcKEHJl",
            "dHVybl9yZWFzb25faWQYBiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJW",
            "YWx1ZUgAElAKEXdpdGhkcmF3YWxfcmVhc29uGAcgASgOMjMuZXNwcm9tLnRh",
            "dXJ1cy5ncnBjLnYxLnBlcnNvbnMuUGFzc1dpdGhkcmF3YWxSZWFzb25IAEIT",
            "ChFSZWFzb25EZXNjcmlwdGlvbiLJCAoEUGFzcxIKCgJpZBgBIAEoBRIRCglw",
            "ZXJzb25faWQYAiABKAUSGAoQcGFzc19jYXRlZ29yeV9pZBgDIAEoBRI5CgZz",
            "dGF0dXMYBCABKA4yKS5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5Q",
            "YXNzU3RhdHVzEiwKB2NhcmRfaWQYBSABKAsyGy5nb29nbGUucHJvdG9idWYu",
            "SW50MzJWYWx1ZRI0Cg9hY2Nlc3NfbGV2ZWxfaWQYBiABKAsyGy5nb29nbGUu",
            "cHJvdG9idWYuSW50MzJWYWx1ZRIQCghwcmlvcml0eRgHIAEoBRIvCgtjcmVh",
            "dGVfZGF0ZRgIIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMwoP",
            "YWN0aXZhdGlvbl90aW1lGAkgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcBIuCgppc3N1ZV9kYXRlGAogASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
            "bWVzdGFtcBIuCgpzdGFydF9kYXRlGAsgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIsCghlbmRfZGF0ZRgMIAEoCzIaLmdvb2dsZS5wcm90b2J1",
            "Zi5UaW1lc3RhbXASMgoNdmlzaXRfZ29hbF9pZBgNIAEoCzIbLmdvb2dsZS5w",
            "cm90b2J1Zi5JbnQzMlZhbHVlEjYKEWNvbmZpcm1fcGVyc29uX2lkGA4gASgL",
            "MhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUSNQoQcmV0dXJuX3JlYXNv",
            "bl9pZBgPIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlEi8KC3Jl",
            "dHVybl9kYXRlGBAgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIk",
            "ChxkaXNhYmxlX2FudGlfcGFzc19iYWNrX2NoZWNrGBEgASgIEjUKEGFjY2Vw",
            "dF9wZXJzb25faWQYEiABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1",
            "ZRI5ChRhY2NlcHRfZGVwYXJ0bWVudF9pZBgTIAEoCzIbLmdvb2dsZS5wcm90",
            "b2J1Zi5JbnQzMlZhbHVlEjQKD2Jsb2NrX3JlYXNvbl9pZBgUIAEoCzIbLmdv",
            "b2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlEjAKDGJsb2NrZWRfZGF0ZRgVIAEo",
            "CzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMgoOdW5ibG9ja2VkX2Rh",
            "dGUYFiABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0YW1wEi0KB2NvbW1l",
            "bnQYFyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUSLAoGbnVt",
            "YmVyGBggASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlIpwBCh9Q",
            "YXNzU2VjdXJpdHlDb250cm9sR3JvdXBTZXR0aW5nEg8KB3Bhc3NfaWQYASAB",
            "KAUSFAoMb3BzX2dyb3VwX2lkGAIgASgFElIKE2lkZW50aWZpY2F0aW9uX3R5",
            "cGUYAyABKA4yNS5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5QYXNz",
            "SWRlbnRpZmljYXRpb25UeXBlIjAKC1BpbkNvZGVJbmZvEg8KB3Bhc3NfaWQY",
            "ASABKAUSEAoIcGluX2NvZGUYAiABKAkqigEKFUNhcmRSZXBsYWNlbWVudFJl",
            "YXNvbhInCiNDQVJEX1JFUExBQ0VNRU5UX1JFQVNPTl9VTlNQRUNJRklFRBAA",
            "EiIKHkNBUkRfUkVQTEFDRU1FTlRfUkVBU09OX1JFVFVSThABEiQKIENBUkRf",
            "UkVQTEFDRU1FTlRfUkVBU09OX1dJVEhEUkFXEAIqkgIKClBhc3NTdGF0dXMS",
            "GwoXUEFTU19TVEFUVVNfVU5TUEVDSUZJRUQQABIaChZQQVNTX1NUQVRVU19O",
            "T1RfQUNUSVZFEAESFgoSUEFTU19TVEFUVVNfQUNUSVZFEAISFwoTUEFTU19T",
            "VEFUVVNfRVhQSVJFRBADEhgKFFBBU1NfU1RBVFVTX1JFVFVSTkVEEAQSGAoU",
            "UEFTU19TVEFUVVNfVU5VU0FCTEUQBRIbChdQQVNTX1NUQVRVU19DSEFSR0VE",
            "X09GRhAGEhQKEFBBU1NfU1RBVFVTX0xPU1QQBxIWChJQQVNTX1NUQVRVU19E",
            "RU5JQUwQCBIbChdQQVNTX1NUQVRVU19OT1RfQ09ORklSTRAJKqwBChRQYXNz",
            "V2l0aGRyYXdhbFJlYXNvbhImCiJQQVNTX1dJVEhEUkFXQUxfUkVBU09OX1VO",
            "U1BFQ0lGSUVEEAASIwofUEFTU19XSVRIRFJBV0FMX1JFQVNPTl9VTlVTQUJM",
            "RRABEiYKIlBBU1NfV0lUSERSQVdBTF9SRUFTT05fQ0hBUkdFRF9PRkYQAhIf",
            "ChtQQVNTX1dJVEhEUkFXQUxfUkVBU09OX0xPU1QQAzKpEAoLUGFzc1NlcnZp",
            "Y2USaAoHR2V0UGFzcxItLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25z",
            "LkdldFBhc3NSZXF1ZXN0Gi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNv",
            "bnMuR2V0UGFzc1Jlc3BvbnNlEm4KCUdldFBhc3NlcxIvLmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLkdldFBhc3Nlc1JlcXVlc3QaMC5lc3Byb20u",
            "dGF1cnVzLmdycGMudjEucGVyc29ucy5HZXRQYXNzZXNSZXNwb25zZRKJAQoS",
            "R2V0UGFzc2VzRm9yUGVyc29uEjguZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBl",
            "cnNvbnMuR2V0UGFzc2VzRm9yUGVyc29uUmVxdWVzdBo5LmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLkdldFBhc3Nlc0ZvclBlcnNvblJlc3BvbnNl",
            "En0KDkdldFBhc3NQaW5Db2RlEjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBl",
            "cnNvbnMuR2V0UGFzc1BpbkNvZGVSZXF1ZXN0GjUuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLnBlcnNvbnMuR2V0UGFzc1BpbkNvZGVSZXNwb25zZRKAAQoPR2V0",
            "UGFzc1BpbkNvZGVzEjUuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMu",
            "R2V0UGFzc1BpbkNvZGVzUmVxdWVzdBo2LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5wZXJzb25zLkdldFBhc3NQaW5Db2Rlc1Jlc3BvbnNlEpUBChZHZXRDYXJk",
            "UmVwbGFjZW1lbnRJbmZvEjwuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNv",
            "bnMuR2V0Q2FyZFJlcGxhY2VtZW50SW5mb1JlcXVlc3QaPS5lc3Byb20udGF1",
            "cnVzLmdycGMudjEucGVyc29ucy5HZXRDYXJkUmVwbGFjZW1lbnRJbmZvUmVz",
            "cG9uc2USuQEKIkdldFBhc3NTZWN1cml0eUNvbnRyb2xHcm91cFNldHRpbmcS",
            "SC5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5HZXRQYXNzU2VjdXJp",
            "dHlDb250cm9sR3JvdXBTZXR0aW5nUmVxdWVzdBpJLmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5wZXJzb25zLkdldFBhc3NTZWN1cml0eUNvbnRyb2xHcm91cFNl",
            "dHRpbmdSZXNwb25zZRJuCglJc3N1ZVBhc3MSLy5lc3Byb20udGF1cnVzLmdy",
            "cGMudjEucGVyc29ucy5Jc3N1ZVBhc3NSZXF1ZXN0GjAuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLnBlcnNvbnMuSXNzdWVQYXNzUmVzcG9uc2UScQoKUmV0dXJu",
            "UGFzcxIwLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlJldHVyblBh",
            "c3NSZXF1ZXN0GjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMuUmV0",
            "dXJuUGFzc1Jlc3BvbnNlEncKDFdpdGhkcmF3UGFzcxIyLmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLldpdGhkcmF3UGFzc1JlcXVlc3QaMy5lc3By",
            "b20udGF1cnVzLmdycGMudjEucGVyc29ucy5XaXRoZHJhd1Bhc3NSZXNwb25z",
            "ZRJ0CgtQcm9sb25nUGFzcxIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJz",
            "b25zLlByb2xvbmdQYXNzUmVxdWVzdBoyLmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5wZXJzb25zLlByb2xvbmdQYXNzUmVzcG9uc2USbgoJQmxvY2tQYXNzEi8u",
            "ZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMuQmxvY2tQYXNzUmVxdWVz",
            "dBowLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLkJsb2NrUGFzc1Jl",
            "c3BvbnNlEnQKC1VuYmxvY2tQYXNzEjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "LnBlcnNvbnMuVW5ibG9ja1Bhc3NSZXF1ZXN0GjIuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLnBlcnNvbnMuVW5ibG9ja1Bhc3NSZXNwb25zZRKSAQoVUmVwbGFj",
            "ZUNhcmRXaXRoUmV0dXJuEjsuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNv",
            "bnMuUmVwbGFjZUNhcmRXaXRoUmV0dXJuUmVxdWVzdBo8LmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLlJlcGxhY2VDYXJkV2l0aFJldHVyblJlc3Bv",
            "bnNlEpgBChdSZXBsYWNlQ2FyZFdpdGhXaXRoZHJhdxI9LmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLlJlcGxhY2VDYXJkV2l0aFdpdGhkcmF3UmVx",
            "dWVzdBo+LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlJlcGxhY2VD",
            "YXJkV2l0aFdpdGhkcmF3UmVzcG9uc2USdgoLUGFzc0NoYW5nZWQSMS5lc3By",
            "b20udGF1cnVzLmdycGMudjEucGVyc29ucy5QYXNzQ2hhbmdlZFJlcXVlc3Qa",
            "Mi5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5QYXNzQ2hhbmdlZFJl",
            "c3BvbnNlMAFCNKoCMUVTcHJvbS5UYXVydXMuUm9sZXMuQldlYkFwaS5HcnBj",
            "LlBlcnNvbnMuU2VydmljZXNiBnByb3RvMw=="));
      // FromGeneratedCode parses the bytes, resolves them against the dependency array and then
      // binds the CLR type information, all by position. The dependency array must line up with
      // the imports recorded in the bytes. The three enum types are paired in order with the
      // schema's top-level enums, and the 36 message entries are paired in order with its
      // top-level messages, so reordering either list misbinds types. Within each entry, the
      // string array names the C# property for each field in field order. For example, Pass lists
      // 24 names, so its 24th field binds to Number. A null list, as for IssuePassResponse, binds
      // no field properties. CardReplacement alone also passes a oneof name, ReasonDescription,
      // which the library uses to find that oneof's case property. The first null argument means
      // the file declares no extensions here. The four trailing nulls in each message entry mean
      // no nested enums, extensions or nested message types are bound for that message.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.CardReplacementReason), typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatus), typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassWithdrawalReason), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassRequest.Parser, new[]{ "PassId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassResponse.Parser, new[]{ "Pass" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesRequest.Parser, new[]{ "PassIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesResponse.Parser, new[]{ "Passes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesForPersonRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesForPersonRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesForPersonResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassesForPersonResponse.Parser, new[]{ "Passes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodeRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodeRequest.Parser, new[]{ "PassId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodeResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodeResponse.Parser, new[]{ "PinCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodesRequest.Parser, new[]{ "PassIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassPinCodesResponse.Parser, new[]{ "PinCodeInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetCardReplacementInfoRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetCardReplacementInfoRequest.Parser, new[]{ "PassId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetCardReplacementInfoResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetCardReplacementInfoResponse.Parser, new[]{ "CardReplacements" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassSecurityControlGroupSettingRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassSecurityControlGroupSettingRequest.Parser, new[]{ "PassId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassSecurityControlGroupSettingResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPassSecurityControlGroupSettingResponse.Parser, new[]{ "Setting" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.IssuePassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.IssuePassRequest.Parser, new[]{ "PassId", "CardId", "IssueDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.IssuePassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.IssuePassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReturnPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReturnPassRequest.Parser, new[]{ "PassId", "ReturnReasonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReturnPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReturnPassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.WithdrawPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.WithdrawPassRequest.Parser, new[]{ "PassId", "Reason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.WithdrawPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.WithdrawPassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ProlongPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ProlongPassRequest.Parser, new[]{ "PassId", "NewEndTime", "ProlongReason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ProlongPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ProlongPassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.BlockPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.BlockPassRequest.Parser, new[]{ "PassId", "BlockReasonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.BlockPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.BlockPassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.UnblockPassRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.UnblockPassRequest.Parser, new[]{ "PassId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.UnblockPassResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.UnblockPassResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithReturnRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithReturnRequest.Parser, new[]{ "PassId", "NewCardId", "ReturnReasonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithReturnResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithReturnResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithWithdrawRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithWithdrawRequest.Parser, new[]{ "PassId", "NewCardId", "WithdrawReason" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithWithdrawResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.ReplaceCardWithWithdrawResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassChangedResponse.Parser, new[]{ "PassId", "ChangeType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.CardReplacement), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.CardReplacement.Parser, new[]{ "Id", "PassId", "PreviousCardId", "ReplacementDate", "Reason", "ReturnReasonId", "WithdrawalReason" }, new[]{ "ReasonDescription" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Pass), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Pass.Parser, new[]{ "Id", "PersonId", "PassCategoryId", "Status", "CardId", "AccessLevelId", "Priority", "CreateDate", "ActivationTime", "IssueDate", "StartDate", "EndDate", "VisitGoalId", "ConfirmPersonId", "ReturnReasonId", "ReturnDate", "DisableAntiPassBackCheck", "AcceptPersonId", "AcceptDepartmentId", "BlockReasonId", "BlockedDate", "UnblockedDate", "Comment", "Number" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassSecurityControlGroupSetting), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassSecurityControlGroupSetting.Parser, new[]{ "PassId", "OpsGroupId", "IdentificationType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PinCodeInfo), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PinCodeInfo.Parser, new[]{ "PassId", "PinCode" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
