#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {

  /// <summary>Holder for reflection information generated from persons/person.proto</summary>
  public static class PersonReflection {
    #region Descriptor
    /// <summary>File descriptor for persons/person.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // A static constructor is defined, so the runtime finishes it before this getter returns,
      // and the value seen here is the fully built descriptor. If that constructor threw, every
      // access to this property throws TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor assigns this field; nothing else in the class writes it
    /// afterwards, so every caller shares the same descriptor instance for the lifetime of the
    /// loaded type.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this at most once per type and holds concurrent first accesses until it
    /// completes, so two threads reading Descriptor at the same moment still get a single
    /// descriptor. The cost of decoding and cross-linking every message definition is paid on the
    /// first touch of any static member.
    /// </summary>
    static PersonReflection() {
      // The pieces are joined in order into one Base64 text and decoded into the descriptor bytes.
      // The split points carry no meaning, but removing, reordering or editing any piece corrupts
      // the bytes. Text that is not valid Base64 makes Convert.FromBase64String throw
      // FormatException inside the type initializer.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRwZXJzb25zL3BlcnNvbi5wcm90bxIdZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "LnBlcnNvbnMaDGNvbW1vbi5wcm90bxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBw",
            "ZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGhZn",
            "b29nbGUvdHlwZS9kYXRlLnByb3RvIiUKEEdldFBlcnNvblJlcXVlc3QSEQoJ",
            "cGVyc29uX2lkGAEgASgFIkoKEUdldFBlcnNvblJlc3BvbnNlEjUKBnBlcnNv",
            "bhgBIAEoCzIlLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBlcnNv",
            "biInChFHZXRQZXJzb25zUmVxdWVzdBISCgpwZXJzb25faWRzGAEgAygFIkwK",
            "EkdldFBlcnNvbnNSZXNwb25zZRI2CgdwZXJzb25zGAEgAygLMiUuZXNwcm9t",
            "LnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMuUGVyc29uIisKFkdldFBlcnNvbmFs",
            "SW5mb1JlcXVlc3QSEQoJcGVyc29uX2lkGAEgASgFIl0KF0dldFBlcnNvbmFs",
            "SW5mb1Jlc3BvbnNlEkIKDXBlcnNvbmFsX2luZm8YASABKAsyKy5lc3Byb20u",
            "dGF1cnVzLmdycGMudjEucGVyc29ucy5QZXJzb25hbEluZm8iLQoXR2V0UGVy",
            "c29uYWxJbmZvc1JlcXVlc3QSEgoKcGVyc29uX2lkcxgBIAMoBSJfChhHZXRQ",
            "ZXJzb25hbEluZm9zUmVzcG9uc2USQwoOcGVyc29uYWxfaW5mb3MYASADKAsy",
            "Ky5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5QZXJzb25hbEluZm8i",
            "KgoVR2V0UGVyc29uUGhvdG9SZXF1ZXN0EhEKCXBlcnNvbl9pZBgBIAEoBSJE",
            "ChZHZXRQZXJzb25QaG90b1Jlc3BvbnNlEioKBXBob3RvGAEgASgLMhsuZ29v",
            "Z2xlLnByb3RvYnVmLkJ5dGVzVmFsdWUiLAoWR2V0UGVyc29uUGhvdG9zUmVx",
            "dWVzdBISCgpwZXJzb25faWRzGAEgAygFIkAKF0dldFBlcnNvblBob3Rvc1Jl",
            "c3BvbnNlEhEKCXBlcnNvbl9pZBgBIAEoBRISCgpwaG90b19kYXRhGAIgASgM",
            "Ii4KGUdldFBlcnNvblBob3RvSGFzaFJlcXVlc3QSEQoJcGVyc29uX2lkGAEg",
            "ASgFIkgKGkdldFBlcnNvblBob3RvSGFzaFJlc3BvbnNlEioKBGhhc2gYASAB",
            "KAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUiMwoeR2V0UGVyc29u",
            "UGhvdG9UaHVtYm5haWxSZXF1ZXN0EhEKCXBlcnNvbl9pZBgBIAEoBSJRCh9H",
            "ZXRQZXJzb25QaG90b1RodW1ibmFpbFJlc3BvbnNlEi4KCXRodW1ibmFpbBgB",
            "IAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5CeXRlc1ZhbHVlIiIKIEdldFBlcnNv",
            "bkFkZGl0aW9uYWxGaWVsZHNSZXF1ZXN0InQKIUdldFBlcnNvbkFkZGl0aW9u",
            "YWxGaWVsZHNSZXNwb25zZRJPChFhZGRpdGlvbmFsX2ZpZWxkcxgBIAMoCzI0",
            "LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBlcnNvbkFkZGl0aW9u",
            "YWxGaWVsZCIWChRQZXJzb25DaGFuZ2VkUmVxdWVzdCJoChVQZXJzb25DaGFu",
            "Z2VkUmVzcG9uc2USEQoJcGVyc29uX2lkGAEgASgFEjwKC2NoYW5nZV90eXBl",
            "GAIgASgOMicuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLkVudGl0eUNoYW5nZVR5",
            "cGUiGwoZUGVyc29uUGhvdG9DaGFuZ2VkUmVxdWVzdCJtChpQZXJzb25QaG90",
            "b0NoYW5nZWRSZXNwb25zZRIRCglwZXJzb25faWQYASABKAUSPAoLY2hhbmdl",
            "X3R5cGUYAiABKA4yJy5lc3Byb20udGF1cnVzLmdycGMudjEuRW50aXR5Q2hh",
            "bmdlVHlwZSIcChpQZXJzb25hbEluZm9DaGFuZ2VkUmVxdWVzdCJuChtQZXJz",
            "b25hbEluZm9DaGFuZ2VkUmVzcG9uc2USEQoJcGVyc29uX2lkGAEgASgFEjwK",
            "C2NoYW5nZV90eXBlGAIgASgOMicuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLkVu",
            "dGl0eUNoYW5nZVR5cGUiJgokUGVyc29uQWRkaXRpb25hbEZpZWxkc0NoYW5n",
            "ZWRSZXF1ZXN0IicKJVBlcnNvbkFkZGl0aW9uYWxGaWVsZHNDaGFuZ2VkUmVz",
            "cG9uc2Ui7woKBlBlcnNvbhIKCgJpZBgBIAEoBRIMCgRuYW1lGAIgASgJEjAK",
            "CmZpcnN0X25hbWUYAyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFs",
            "dWUSMQoLc2Vjb25kX25hbWUYBCABKAsyHC5nb29nbGUucHJvdG9idWYuU3Ry",
            "aW5nVmFsdWUSLgoIdGFibGVfbm8YBSABKAsyHC5nb29nbGUucHJvdG9idWYu",
            "U3RyaW5nVmFsdWUSLgoIY29tbWVudHMYBiABKAsyHC5nb29nbGUucHJvdG9i",
            "dWYuU3RyaW5nVmFsdWUSHAoUb3JnYW5pemF0aW9uX25vZGVfaWQYByABKAUS",
            "MAoLcG9zaXRpb25faWQYCCABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJW",
            "YWx1ZRIxCgthZGRfZmllbGRfMRgJIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5T",
            "dHJpbmdWYWx1ZRIxCgthZGRfZmllbGRfMhgKIAEoCzIcLmdvb2dsZS5wcm90",
            "b2J1Zi5TdHJpbmdWYWx1ZRIxCgthZGRfZmllbGRfMxgLIAEoCzIcLmdvb2ds",
            "ZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgthZGRfZmllbGRfNBgMIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgthZGRfZmllbGRfNRgN",
            "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgthZGRfZmll",
            "bGRfNhgOIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIxCgth",
            "ZGRfZmllbGRfNxgPIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1",
            "ZRIxCgthZGRfZmllbGRfOBgQIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJp",
            "bmdWYWx1ZRIxCgthZGRfZmllbGRfORgRIAEoCzIcLmdvb2dsZS5wcm90b2J1",
            "Zi5TdHJpbmdWYWx1ZRIyCgxhZGRfZmllbGRfMTAYEiABKAsyHC5nb29nbGUu",
            "cHJvdG9idWYuU3RyaW5nVmFsdWUSMgoMYWRkX2ZpZWxkXzExGBMgASgLMhwu",
            "Z29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEjIKDGFkZF9maWVsZF8xMhgU",
            "IAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIyCgxhZGRfZmll",
            "bGRfMTMYFSABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUSMgoM",
            "YWRkX2ZpZWxkXzE0GBYgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1Zh",
            "bHVlEjIKDGFkZF9maWVsZF8xNRgXIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5T",
            "dHJpbmdWYWx1ZRIyCgxhZGRfZmllbGRfMTYYGCABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWUSMgoMYWRkX2ZpZWxkXzE3GBkgASgLMhwuZ29v",
            "Z2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEjIKDGFkZF9maWVsZF8xOBgaIAEo",
            "CzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRIyCgxhZGRfZmllbGRf",
            "MTkYGyABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUSMgoMYWRk",
            "X2ZpZWxkXzIwGBwgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "Ei8KC2NyZWF0ZV9kYXRlGB0gASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcCK4BQoMUGVyc29uYWxJbmZvEhEKCXBlcnNvbl9pZBgBIAEoBRIxCgti",
            "aXJ0aF9wbGFjZRgCIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1",
            "ZRIlCgpiaXJ0aF9kYXRlGAMgASgLMhEuZ29vZ2xlLnR5cGUuRGF0ZRI1ChBk",
            "b2N1bWVudF90eXBlX2lkGAQgASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMy",
            "VmFsdWUSNQoPZG9jdW1lbnRfbnVtYmVyGAUgASgLMhwuZ29vZ2xlLnByb3Rv",
            "YnVmLlN0cmluZ1ZhbHVlEjUKD2RvY3VtZW50X3NlcmllcxgGIAEoCzIcLmdv",
            "b2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZRI5ChRkb2N1bWVudF9pc3N1ZV9v",
            "cmdhbhgHIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVlEi4KE2Rv",
            "Y3VtZW50X2lzc3VlX2RhdGUYCCABKAsyES5nb29nbGUudHlwZS5EYXRlEisK",
            "BXBob25lGAkgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEi0K",
            "B2FkZHJlc3MYCiABKAsyHC5nb29nbGUucHJvdG9idWYuU3RyaW5nVmFsdWUS",
            "MwoOY2l0aXplbnNoaXBfaWQYCyABKAsyGy5nb29nbGUucHJvdG9idWYuSW50",
            "MzJWYWx1ZRI1CgZnZW5kZXIYDCABKA4yJS5lc3Byb20udGF1cnVzLmdycGMu",
            "djEucGVyc29ucy5HZW5kZXISKwoFZW1haWwYDSABKAsyHC5nb29nbGUucHJv",
            "dG9idWYuU3RyaW5nVmFsdWUSNgoQYWRkaXRpb25hbF9waG9uZRgOIAEoCzIc",
            "Lmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZSJGChVQZXJzb25BZGRpdGlv",
            "bmFsRmllbGQSDgoGbnVtYmVyGAEgASgFEgwKBG5hbWUYAiABKAkSDwoHaXNf",
            "dXNlZBgEIAEoCCpECgZHZW5kZXISFgoSR0VOREVSX1VOU1BFQ0lGSUVEEAAS",
            "DwoLR0VOREVSX01BTEUQARIRCg1HRU5ERVJfRkVNQUxFEAIykw4KDVBlcnNv",
            "blNlcnZpY2USbgoJR2V0UGVyc29uEi8uZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "LnBlcnNvbnMuR2V0UGVyc29uUmVxdWVzdBowLmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5wZXJzb25zLkdldFBlcnNvblJlc3BvbnNlEnEKCkdldFBlcnNvbnMS",
            "MC5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5HZXRQZXJzb25zUmVx",
            "dWVzdBoxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLkdldFBlcnNv",
            "bnNSZXNwb25zZRKAAQoPR2V0UGVyc29uYWxJbmZvEjUuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLnBlcnNvbnMuR2V0UGVyc29uYWxJbmZvUmVxdWVzdBo2LmVz",
            "cHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLkdldFBlcnNvbmFsSW5mb1Jl",
            "c3BvbnNlEoMBChBHZXRQZXJzb25hbEluZm9zEjYuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLnBlcnNvbnMuR2V0UGVyc29uYWxJbmZvc1JlcXVlc3QaNy5lc3By",
            "b20udGF1cnVzLmdycGMudjEucGVyc29ucy5HZXRQZXJzb25hbEluZm9zUmVz",
            "cG9uc2USfQoOR2V0UGVyc29uUGhvdG8SNC5lc3Byb20udGF1cnVzLmdycGMu",
            "djEucGVyc29ucy5HZXRQZXJzb25QaG90b1JlcXVlc3QaNS5lc3Byb20udGF1",
            "cnVzLmdycGMudjEucGVyc29ucy5HZXRQZXJzb25QaG90b1Jlc3BvbnNlEoIB",
            "Cg9HZXRQZXJzb25QaG90b3MSNS5lc3Byb20udGF1cnVzLmdycGMudjEucGVy",
            "c29ucy5HZXRQZXJzb25QaG90b3NSZXF1ZXN0GjYuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLnBlcnNvbnMuR2V0UGVyc29uUGhvdG9zUmVzcG9uc2UwARKJAQoS",
            "R2V0UGVyc29uUGhvdG9IYXNoEjguZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBl",
            "cnNvbnMuR2V0UGVyc29uUGhvdG9IYXNoUmVxdWVzdBo5LmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5wZXJzb25zLkdldFBlcnNvblBob3RvSGFzaFJlc3BvbnNl",
            "EpgBChdHZXRQZXJzb25QaG90b1RodW1ibmFpbBI9LmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5wZXJzb25zLkdldFBlcnNvblBob3RvVGh1bWJuYWlsUmVxdWVz",
            "dBo+LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLkdldFBlcnNvblBo",
            "b3RvVGh1bWJuYWlsUmVzcG9uc2USngEKGUdldFBlcnNvbkFkZGl0aW9uYWxG",
            "aWVsZHMSPy5lc3Byb20udGF1cnVzLmdycGMudjEucGVyc29ucy5HZXRQZXJz",
            "b25BZGRpdGlvbmFsRmllbGRzUmVxdWVzdBpALmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5wZXJzb25zLkdldFBlcnNvbkFkZGl0aW9uYWxGaWVsZHNSZXNwb25z",
            "ZRJ8Cg1QZXJzb25DaGFuZ2VkEjMuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBl",
            "cnNvbnMuUGVyc29uQ2hhbmdlZFJlcXVlc3QaNC5lc3Byb20udGF1cnVzLmdy",
            "cGMudjEucGVyc29ucy5QZXJzb25DaGFuZ2VkUmVzcG9uc2UwARKLAQoSUGVy",
            "c29uUGhvdG9DaGFuZ2VkEjguZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLnBlcnNv",
            "bnMuUGVyc29uUGhvdG9DaGFuZ2VkUmVxdWVzdBo5LmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5wZXJzb25zLlBlcnNvblBob3RvQ2hhbmdlZFJlc3BvbnNlMAES",
            "jgEKE1BlcnNvbmFsSW5mb0NoYW5nZWQSOS5lc3Byb20udGF1cnVzLmdycGMu",
            "djEucGVyc29ucy5QZXJzb25hbEluZm9DaGFuZ2VkUmVxdWVzdBo6LmVzcHJv",
            "bS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBlcnNvbmFsSW5mb0NoYW5nZWRS",
            "ZXNwb25zZTABEqwBCh1QZXJzb25BZGRpdGlvbmFsRmllbGRzQ2hhbmdlZBJD",
            "LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBlcnNvbkFkZGl0aW9u",
            "YWxGaWVsZHNDaGFuZ2VkUmVxdWVzdBpELmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5wZXJzb25zLlBlcnNvbkFkZGl0aW9uYWxGaWVsZHNDaGFuZ2VkUmVzcG9u",
            "c2UwAUI0qgIxRVNwcm9tLlRhdXJ1cy5Sb2xlcy5CV2ViQXBpLkdycGMuUGVy",
            "c29ucy5TZXJ2aWNlc2IGcHJvdG8z"));
      // Reading each dependency's Descriptor runs that type's static constructor first, so
      // imported files are built before the runtime parses and cross-links this one. The type
      // table matches descriptor entries to C# types by position: Gender is the only top-level
      // enum, and null registers no extensions. The 29 message entries follow the declaration
      // order of the descriptor. In each entry, the string array names the properties in field
      // order, for example PersonId then PhotoData. Null marks a fieldless message, such as
      // PersonChangedRequest. The four trailing nulls mean no oneofs, nested enums, extensions or
      // nested messages.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Type.DateReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Gender), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse.Parser, new[]{ "Person" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest.Parser, new[]{ "PersonIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse.Parser, new[]{ "Persons" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse.Parser, new[]{ "PersonalInfo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest.Parser, new[]{ "PersonIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse.Parser, new[]{ "PersonalInfos" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse.Parser, new[]{ "Photo" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest.Parser, new[]{ "PersonIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse.Parser, new[]{ "PersonId", "PhotoData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse.Parser, new[]{ "Hash" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest.Parser, new[]{ "PersonId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse.Parser, new[]{ "Thumbnail" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse.Parser, new[]{ "AdditionalFields" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse.Parser, new[]{ "PersonId", "ChangeType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse.Parser, new[]{ "PersonId", "ChangeType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse.Parser, new[]{ "PersonId", "ChangeType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.Person.Parser, new[]{ "Id", "Name", "FirstName", "SecondName", "TableNo", "Comments", "OrganizationNodeId", "PositionId", "AddField1", "AddField2", "AddField3", "AddField4", "AddField5", "AddField6", "AddField7", "AddField8", "AddField9", "AddField10", "AddField11", "AddField12", "AddField13", "AddField14", "AddField15", "AddField16", "AddField17", "AddField18", "AddField19", "AddField20", "CreateDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfo), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfo.Parser, new[]{ "PersonId", "BirthPlace", "BirthDate", "DocumentTypeId", "DocumentNumber", "DocumentSeries", "DocumentIssueOrgan", "DocumentIssueDate", "Phone", "Address", "CitizenshipId", "Gender", "Email", "AdditionalPhone" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalField), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalField.Parser, new[]{ "Number", "Name", "IsUsed" }, null, null, null, null)
          }));
    }
    #endregion
  }
}
#endregion
