#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {

  /// <summary>Holder for reflection information generated from persons/search_pass.proto</summary>
  public static class SearchPassReflection {
    #region Descriptor
    /// <summary>File descriptor for persons/search_pass.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // No null check is needed here because the static constructor always finishes before this
      // getter runs. If the constructor threw, every later access fails with a
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Only the static constructor below writes this field, and it does so exactly once. It is not
    /// marked readonly, so any new code that assigns it would swap the descriptor that every
    /// message in this file reports.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this constructor once, under its own lock, the first time any static member
    /// of the class is touched. Concurrent first calls to Descriptor therefore see one fully built
    /// instance and never a half-built one.
    /// </summary>
    static SearchPassReflection() {
      // The chunks are joined and decoded into the serialized descriptor bytes that
      // FromGeneratedCode reads. A malformed chunk would make FromBase64String throw
      // FormatException, which surfaces as a type-initialization failure. The chunks must not be
      // edited by hand, since the binary layout depends on every byte.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChlwZXJzb25zL3NlYXJjaF9wYXNzLnByb3RvEh1lc3Byb20udGF1cnVzLmdy",
            "cGMudjEucGVyc29ucxoMY29tbW9uLnByb3RvGhJwZXJzb25zL3Bhc3MucHJv",
            "dG8aFHBlcnNvbnMvcGVyc29uLnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3Jh",
            "cHBlcnMucHJvdG8aGWdvb2dsZS9wcm90b2J1Zi9hbnkucHJvdG8iOgoTU2Vh",
            "cmNoUGFzc2VzUmVxdWVzdBIjCgV0ZXJtcxgBIAMoCzIULmdvb2dsZS5wcm90",
            "b2J1Zi5BbnkiSQoUU2VhcmNoUGFzc2VzUmVzcG9uc2USMQoEcGFzcxgBIAEo",
            "CzIjLmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJzb25zLlBhc3Mi7gQKIFBh",
            "c3NCeVBlcnNvbkF0dHJpYnV0ZXNTZWFyY2hUZXJtEkAKCHBvc2l0aW9uGAEg",
            "ASgLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLklkc1ZhbHVlU2VhcmNoVGVy",
            "bUVudHJ5EkgKFW9yZ2FuaXphdGlvbl9ub2RlX2lkcxgCIAEoCzIpLmVzcHJv",
            "bS50YXVydXMuZ3JwYy52MS5JZHNTZWFyY2hUZXJtRW50cnkSRAoLY3JlYXRl",
            "X2RhdGUYAyABKAsyLy5lc3Byb20udGF1cnVzLmdycGMudjEuVGltZXN0YW1w",
            "U2VhcmNoVGVybUVudHJ5EjoKBG5hbWUYBCABKAsyLC5lc3Byb20udGF1cnVz",
            "LmdycGMudjEuU3RyaW5nU2VhcmNoVGVybUVudHJ5EkAKCmZpcnN0X25hbWUY",
            "BSABKAsyLC5lc3Byb20udGF1cnVzLmdycGMudjEuU3RyaW5nU2VhcmNoVGVy",
            "bUVudHJ5EkEKC3NlY29uZF9uYW1lGAYgASgLMiwuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLlN0cmluZ1NlYXJjaFRlcm1FbnRyeRJDCgh0YWJsZV9ubxgHIAEo",
            "CzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJpbmdWYWx1ZVNlYXJjaFRl",
            "cm1FbnRyeRJDCghjb21tZW50cxgIIAEoCzIxLmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5TdHJpbmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRItCgloYXNfcGhvdG8Y",
            "CSABKAsyGi5nb29nbGUucHJvdG9idWYuQm9vbFZhbHVlIloKHFBhc3NCeU9y",
            "Z2FuaXphdGlvblNlYXJjaFRlcm0SHAoUb3JnYW5pemF0aW9uX25vZGVfaWQY",
            "ASABKAUSHAoUaW5jbHVkZV9uZXN0ZWRfbm9kZXMYAiABKAgirgkKHlBhc3NC",
            "eVBhc3NBdHRyaWJ1dGVzU2VhcmNoVGVybRI9Cghwcmlvcml0eRgBIAEoCzIr",
            "LmVzcHJvbS50YXVydXMuZ3JwYy52MS5JbnQzMlNlYXJjaFRlcm1FbnRyeRJM",
            "CghzdGF0dXNlcxgCIAEoCzI6LmVzcHJvbS50YXVydXMuZ3JwYy52MS5wZXJz",
            "b25zLlBhc3NTdGF0dXNlc1NlYXJjaFRlcm1FbnRyeRJEChFwYXNzX2NhdGVn",
            "b3J5X2lkcxgDIAEoCzIpLmVzcHJvbS50YXVydXMuZ3JwYy52MS5JZHNTZWFy",
            "Y2hUZXJtRW50cnkSRAoLY3JlYXRlX2RhdGUYBCABKAsyLy5lc3Byb20udGF1",
            "cnVzLmdycGMudjEuVGltZXN0YW1wU2VhcmNoVGVybUVudHJ5EkgKCmlzc3Vl",
            "X2RhdGUYBSABKAsyNC5lc3Byb20udGF1cnVzLmdycGMudjEuVGltZXN0YW1w",
            "VmFsdWVTZWFyY2hUZXJtRW50cnkSTQoPYWN0aXZhdGlvbl9kYXRlGAYgASgL",
            "MjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlRpbWVzdGFtcFZhbHVlU2VhcmNo",
            "VGVybUVudHJ5EkgKCnN0YXJ0X2RhdGUYByABKAsyNC5lc3Byb20udGF1cnVz",
            "LmdycGMudjEuVGltZXN0YW1wVmFsdWVTZWFyY2hUZXJtRW50cnkSRgoIZW5k",
            "X2RhdGUYCCABKAsyNC5lc3Byb20udGF1cnVzLmdycGMudjEuVGltZXN0YW1w",
            "VmFsdWVTZWFyY2hUZXJtRW50cnkSSgoMYmxvY2tlZF9kYXRlGAkgASgLMjQu",
            "ZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlRpbWVzdGFtcFZhbHVlU2VhcmNoVGVy",
            "bUVudHJ5EkwKDnVuYmxvY2tlZF9kYXRlGAogASgLMjQuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLlRpbWVzdGFtcFZhbHVlU2VhcmNoVGVybUVudHJ5EkkKC3Jl",
            "dHVybl9kYXRlGAsgASgLMjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlRpbWVz",
            "dGFtcFZhbHVlU2VhcmNoVGVybUVudHJ5Ek8KEWxhc3RfcGFzc2FnZV9kYXRl",
            "GAwgASgLMjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlRpbWVzdGFtcFZhbHVl",
            "U2VhcmNoVGVybUVudHJ5EkUKDXJldHVybl9yZWFzb24YDSABKAsyLi5lc3By",
            "b20udGF1cnVzLmdycGMudjEuSWRzVmFsdWVTZWFyY2hUZXJtRW50cnkSRAoM",
            "YmxvY2tfcmVhc29uGA4gASgLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLklk",
            "c1ZhbHVlU2VhcmNoVGVybUVudHJ5EkIKB2NvbW1lbnQYDyABKAsyMS5lc3By",
            "b20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hUZXJtRW50cnkS",
            "QQoGbnVtYmVyGBAgASgLMjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmlu",
            "Z1ZhbHVlU2VhcmNoVGVybUVudHJ5IloKG1Bhc3NTdGF0dXNlc1NlYXJjaFRl",
            "cm1FbnRyeRI7CghzdGF0dXNlcxgBIAMoDjIpLmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5wZXJzb25zLlBhc3NTdGF0dXMiPQosUGFzc0J5Q29tbW9uUHJvcGVy",
            "dGllc0NvbnRhaW5Xb3Jkc1NlYXJjaFRlcm0SDQoFd29yZHMYASADKAkihAIK",
            "IVBhc3NCeUFjY2Vzc1Blcm1pc3Npb25zU2VhcmNoVGVybRJHCg1hY2Nlc3Nf",
            "bGV2ZWxzGAEgASgLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLklkc1ZhbHVl",
            "U2VhcmNoVGVybUVudHJ5SAASRQoQYWNjZXNzaWJsZV9hcmVhcxgCIAEoCzIp",
            "LmVzcHJvbS50YXVydXMuZ3JwYy52MS5JZHNTZWFyY2hUZXJtRW50cnlIABJH",
            "ChJhY2Nlc3NpYmxlX3JlYWRlcnMYAyABKAsyKS5lc3Byb20udGF1cnVzLmdy",
            "cGMudjEuSWRzU2VhcmNoVGVybUVudHJ5SABCBgoEa2luZCLfDAomUGFzc0J5",
            "UGVyc29uQWRkaXRpb25hbEZpZWxkc1NlYXJjaFRlcm0STQoSYWRkaXRpb25h",
            "bF9maWVsZF8xGAEgASgLMjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmlu",
            "Z1ZhbHVlU2VhcmNoVGVybUVudHJ5Ek0KEmFkZGl0aW9uYWxfZmllbGRfMhgC",
            "IAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJpbmdWYWx1ZVNlYXJj",
            "aFRlcm1FbnRyeRJNChJhZGRpdGlvbmFsX2ZpZWxkXzMYAyABKAsyMS5lc3By",
            "b20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hUZXJtRW50cnkS",
            "TQoSYWRkaXRpb25hbF9maWVsZF80GAQgASgLMjEuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVudHJ5Ek0KEmFkZGl0aW9u",
            "YWxfZmllbGRfNRgFIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJp",
            "bmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRJNChJhZGRpdGlvbmFsX2ZpZWxkXzYY",
            "BiABKAsyMS5lc3Byb20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFy",
            "Y2hUZXJtRW50cnkSTQoSYWRkaXRpb25hbF9maWVsZF83GAcgASgLMjEuZXNw",
            "cm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVudHJ5",
            "Ek0KEmFkZGl0aW9uYWxfZmllbGRfOBgIIAEoCzIxLmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5TdHJpbmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRJNChJhZGRpdGlv",
            "bmFsX2ZpZWxkXzkYCSABKAsyMS5lc3Byb20udGF1cnVzLmdycGMudjEuU3Ry",
            "aW5nVmFsdWVTZWFyY2hUZXJtRW50cnkSTgoTYWRkaXRpb25hbF9maWVsZF8x",
            "MBgKIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJpbmdWYWx1ZVNl",
            "YXJjaFRlcm1FbnRyeRJOChNhZGRpdGlvbmFsX2ZpZWxkXzExGAsgASgLMjEu",
            "ZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVu",
            "dHJ5Ek4KE2FkZGl0aW9uYWxfZmllbGRfMTIYDCABKAsyMS5lc3Byb20udGF1",
            "cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hUZXJtRW50cnkSTgoTYWRk",
            "aXRpb25hbF9maWVsZF8xMxgNIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5TdHJpbmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRJOChNhZGRpdGlvbmFsX2Zp",
            "ZWxkXzE0GA4gASgLMjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1Zh",
            "bHVlU2VhcmNoVGVybUVudHJ5Ek4KE2FkZGl0aW9uYWxfZmllbGRfMTUYDyAB",
            "KAsyMS5lc3Byb20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hU",
            "ZXJtRW50cnkSTgoTYWRkaXRpb25hbF9maWVsZF8xNhgQIAEoCzIxLmVzcHJv",
            "bS50YXVydXMuZ3JwYy52MS5TdHJpbmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRJO",
            "ChNhZGRpdGlvbmFsX2ZpZWxkXzE3GBEgASgLMjEuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVudHJ5Ek4KE2FkZGl0aW9u",
            "YWxfZmllbGRfMTgYEiABKAsyMS5lc3Byb20udGF1cnVzLmdycGMudjEuU3Ry",
            "aW5nVmFsdWVTZWFyY2hUZXJtRW50cnkSTgoTYWRkaXRpb25hbF9maWVsZF8x",
            "ORgTIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJpbmdWYWx1ZVNl",
            "YXJjaFRlcm1FbnRyeRJOChNhZGRpdGlvbmFsX2ZpZWxkXzIwGBQgASgLMjEu",
            "ZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVu",
            "dHJ5It0ECiRQYXNzQnlQYXNzQWRkaXRpb25hbEZpZWxkc1NlYXJjaFRlcm0S",
            "FQoNZGVzY3JpcHRvcl9pZBgBIAEoBRJJCg1pbnRlZ2VyX3ZhbHVlGAIgASgL",
            "MjAuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLkludDY0VmFsdWVTZWFyY2hUZXJt",
            "RW50cnlIABJICgtmbG9hdF92YWx1ZRgDIAEoCzIxLmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5Eb3VibGVWYWx1ZVNlYXJjaFRlcm1FbnRyeUgAEkkKDHN0cmlu",
            "Z192YWx1ZRgEIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52MS5TdHJpbmdW",
            "YWx1ZVNlYXJjaFRlcm1FbnRyeUgAEksKDWJvb2xlYW5fdmFsdWUYBSABKAsy",
            "Mi5lc3Byb20udGF1cnVzLmdycGMudjEuQm9vbGVhblZhbHVlU2VhcmNoVGVy",
            "bUVudHJ5SAASTwoPZGF0ZV90aW1lX3ZhbHVlGAYgASgLMjQuZXNwcm9tLnRh",
            "dXJ1cy5ncnBjLnYxLlRpbWVzdGFtcFZhbHVlU2VhcmNoVGVybUVudHJ5SAAS",
            "RQoKZGF0ZV92YWx1ZRgHIAEoCzIvLmVzcHJvbS50YXVydXMuZ3JwYy52MS5E",
            "YXRlVmFsdWVTZWFyY2hUZXJtRW50cnlIABJRChdkaWN0aW9uYXJ5X3JlY29y",
            "ZF92YWx1ZRgIIAEoCzIuLmVzcHJvbS50YXVydXMuZ3JwYy52MS5JZHNWYWx1",
            "ZVNlYXJjaFRlcm1FbnRyeUgAQgYKBGtpbmQi9wYKHFBhc3NCeVBlcnNvbmFs",
            "SW5mb1NlYXJjaFRlcm0SRAoGZ2VuZGVyGAEgASgLMjQuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLnBlcnNvbnMuR2VuZGVyU2VhcmNoVGVybUVudHJ5EkMKCmJp",
            "cnRoX2RhdGUYAiABKAsyLy5lc3Byb20udGF1cnVzLmdycGMudjEuRGF0ZVZh",
            "bHVlU2VhcmNoVGVybUVudHJ5EkYKC2JpcnRoX3BsYWNlGAMgASgLMjEuZXNw",
            "cm9tLnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVudHJ5",
            "EkMKC2NpdGl6ZW5zaGlwGAQgASgLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "Lklkc1ZhbHVlU2VhcmNoVGVybUVudHJ5EkIKB2FkZHJlc3MYBSABKAsyMS5l",
            "c3Byb20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hUZXJtRW50",
            "cnkSQAoFcGhvbmUYBiABKAsyMS5lc3Byb20udGF1cnVzLmdycGMudjEuU3Ry",
            "aW5nVmFsdWVTZWFyY2hUZXJtRW50cnkSQAoFZW1haWwYCCABKAsyMS5lc3By",
            "b20udGF1cnVzLmdycGMudjEuU3RyaW5nVmFsdWVTZWFyY2hUZXJtRW50cnkS",
            "RQoNZG9jdW1lbnRfdHlwZRgJIAEoCzIuLmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5JZHNWYWx1ZVNlYXJjaFRlcm1FbnRyeRJKChJkb2N1bWVudF9hdXRob3Jp",
            "dHkYCiABKAsyLi5lc3Byb20udGF1cnVzLmdycGMudjEuSWRzVmFsdWVTZWFy",
            "Y2hUZXJtRW50cnkSSgoPZG9jdW1lbnRfc2VyaWFsGAsgASgLMjEuZXNwcm9t",
            "LnRhdXJ1cy5ncnBjLnYxLlN0cmluZ1ZhbHVlU2VhcmNoVGVybUVudHJ5EkoK",
            "D2RvY3VtZW50X251bWJlchgMIAEoCzIxLmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5TdHJpbmdWYWx1ZVNlYXJjaFRlcm1FbnRyeRJMChNkb2N1bWVudF9pc3N1",
            "ZV9kYXRlGA0gASgLMi8uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLkRhdGVWYWx1",
            "ZVNlYXJjaFRlcm1FbnRyeSKcAQoVR2VuZGVyU2VhcmNoVGVybUVudHJ5EkIK",
            "CGFzc2lnbmVkGAEgASgLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLkFzc2ln",
            "bmVkU2VhcmNoVGVybUVudHJ5SAASNwoGZ2VuZGVyGAIgASgOMiUuZXNwcm9t",
            "LnRhdXJ1cy5ncnBjLnYxLnBlcnNvbnMuR2VuZGVySABCBgoEa2luZCJRCh5Q",
            "YXNzQnlDYXJkQXR0cmlidXRlc1NlYXJjaFRlcm0SLwoJY2FyZF9jb2RlGAEg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlVJbnQ2NFZhbHVlMo4BChFTZWFyY2hQ",
            "YXNzU2VydmljZRJ5CgxTZWFyY2hQYXNzZXMSMi5lc3Byb20udGF1cnVzLmdy",
            "cGMudjEucGVyc29ucy5TZWFyY2hQYXNzZXNSZXF1ZXN0GjMuZXNwcm9tLnRh",
            "dXJ1cy5ncnBjLnYxLnBlcnNvbnMuU2VhcmNoUGFzc2VzUmVzcG9uc2UwAUI0",
            "qgIxRVNwcm9tLlRhdXJ1cy5Sb2xlcy5CV2ViQXBpLkdycGMuUGVyc29ucy5T",
            "ZXJ2aWNlc2IGcHJvdG8z"));
      // Each dependency's Descriptor is read while this array is built, which runs those classes'
      // static constructors first, so dependency descriptors always exist before this file is
      // linked. The array must match the imports named inside the descriptor bytes, or building
      // fails. In the type info, the first null means no file-level enums and the second means no
      // extensions. The nested entries pair with message types by position, so reordering them
      // would attach classes to the wrong messages. An entry's optional second string array names
      // its oneofs: PassByAccessPermissionsSearchTerm, PassByPassAdditionalFieldsSearchTerm and
      // GenderSearchTermEntry each declare "Kind", so at most one of that group's fields is set at
      // a time.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.AnyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassesRequest.Parser, new[]{ "Terms" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.SearchPassesResponse.Parser, new[]{ "Pass" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonAttributesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonAttributesSearchTerm.Parser, new[]{ "Position", "OrganizationNodeIds", "CreateDate", "Name", "FirstName", "SecondName", "TableNo", "Comments", "HasPhoto" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByOrganizationSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByOrganizationSearchTerm.Parser, new[]{ "OrganizationNodeId", "IncludeNestedNodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPassAttributesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPassAttributesSearchTerm.Parser, new[]{ "Priority", "Statuses", "PassCategoryIds", "CreateDate", "IssueDate", "ActivationDate", "StartDate", "EndDate", "BlockedDate", "UnblockedDate", "ReturnDate", "LastPassageDate", "ReturnReason", "BlockReason", "Comment", "Number" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatusesSearchTermEntry), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassStatusesSearchTermEntry.Parser, new[]{ "Statuses" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByCommonPropertiesContainWordsSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByCommonPropertiesContainWordsSearchTerm.Parser, new[]{ "Words" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByAccessPermissionsSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByAccessPermissionsSearchTerm.Parser, new[]{ "AccessLevels", "AccessibleAreas", "AccessibleReaders" }, new[]{ "Kind" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonAdditionalFieldsSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonAdditionalFieldsSearchTerm.Parser, new[]{ "AdditionalField1", "AdditionalField2", "AdditionalField3", "AdditionalField4", "AdditionalField5", "AdditionalField6", "AdditionalField7", "AdditionalField8", "AdditionalField9", "AdditionalField10", "AdditionalField11", "AdditionalField12", "AdditionalField13", "AdditionalField14", "AdditionalField15", "AdditionalField16", "AdditionalField17", "AdditionalField18", "AdditionalField19", "AdditionalField20" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPassAdditionalFieldsSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPassAdditionalFieldsSearchTerm.Parser, new[]{ "DescriptorId", "IntegerValue", "FloatValue", "StringValue", "BooleanValue", "DateTimeValue", "DateValue", "DictionaryRecordValue" }, new[]{ "Kind" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonalInfoSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByPersonalInfoSearchTerm.Parser, new[]{ "Gender", "BirthDate", "BirthPlace", "Citizenship", "Address", "Phone", "Email", "DocumentType", "DocumentAuthority", "DocumentSerial", "DocumentNumber", "DocumentIssueDate" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GenderSearchTermEntry), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GenderSearchTermEntry.Parser, new[]{ "Assigned", "Gender" }, new[]{ "Kind" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByCardAttributesSearchTerm), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PassByCardAttributesSearchTerm.Parser, new[]{ "CardCode" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
