#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services {

  /// <summary>Holder for reflection information of the driver info messages.</summary>
  public static partial class DriverInfoReflection {

    #region Descriptor
    /// <summary>File descriptor for the driver info messages.</summary>
    public static pbr::FileDescriptor Descriptor {
      // No null check or lazy build is needed here. The runtime runs the static constructor before
      // any static member of the class is first used, and runs it only once even when several
      // threads race. So callers always see the fully built descriptor.
      get { return descriptor; }
    }
    /// <summary>
    /// Written only by the static constructor below. Nothing else in this class reassigns it, so
    /// the value returned by Descriptor stays the same for the life of the process.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Reading each dependency's Descriptor inside the argument list starts that class's own static
    /// initialisation first, so the dependencies are built before this one. If anything in this
    /// body throws, the runtime wraps it in a TypeInitializationException. Every later use of this
    /// class then fails the same way; nothing here retries.
    /// </summary>
    static DriverInfoReflection() {
      // The chunks are only pieces of one base64 text, and their boundaries mean nothing.
      // String.Concat must rebuild the exact original sequence before FromBase64String decodes it.
      // Reordering, dropping or editing a chunk either makes the decode throw a FormatException or
      // yields different descriptor bytes, which then fail or disagree with the type info passed
      // below.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(new string[] {
            "Chlkcml2ZXJzL2RyaXZlcl9pbmZvLnByb3RvEh1lc3Byb20udGF1cnVzLmdy",
            "cGMudjEuZHJpdmVycxoeZ29vZ2xlL3Byb3RvYnVmL3dyYXBwZXJzLnByb3Rv",
            "Gh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1wLnByb3RvGhRkcml2ZXJzL2Nv",
            "bW1vbi5wcm90bxoMY29tbW9uLnByb3RvIhcKFUdldERyaXZlckhvc3RzUmVx",
            "dWVzdCJZChZHZXREcml2ZXJIb3N0c1Jlc3BvbnNlEj8KDGRyaXZlcl9ob3N0",
            "cxgBIAMoCzIpLmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLkRyaXZl",
            "ckhvc3QiNQoVR2V0RHJpdmVyVHlwZXNSZXF1ZXN0EhwKFGluY2x1ZGVfc3lz",
            "dGVtX3R5cGVzGAEgASgIIlkKFkdldERyaXZlclR5cGVzUmVzcG9uc2USPwoM",
            "ZHJpdmVyX3R5cGVzGAEgAygLMikuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRy",
            "aXZlcnMuRHJpdmVyVHlwZSJ7ChlHZXREcml2ZXJJbnN0YW5jZXNSZXF1ZXN0",
            "Ei4KCXNvY2tldF9pZBgBIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZh",
            "bHVlEi4KCWRyaXZlcl9pZBgCIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQz",
            "MlZhbHVlImUKGkdldERyaXZlckluc3RhbmNlc1Jlc3BvbnNlEkcKEGRyaXZl",
            "cl9pbnN0YW5jZXMYASADKAsyLS5lc3Byb20udGF1cnVzLmdycGMudjEuZHJp",
            "dmVycy5Ecml2ZXJJbnN0YW5jZSLDAQofR2V0RHJpdmVySW5zdGFuY2VEZXZp",
            "Y2VzUmVxdWVzdBILCgNkaW4YASABKAUSRAoPYnlfZGV2aWNlX3R5cGVzGAMg",
            "ASgLMikuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLklkc1NlYXJjaFRlcm1FbnRy",
            "eUgAEkMKDmJ5X2RldmljZV9zZG5zGAQgASgLMikuZXNwcm9tLnRhdXJ1cy5n",
            "cnBjLnYxLklkc1NlYXJjaFRlcm1FbnRyeUgAQggKBmZpbHRlciJZCiBHZXRE",
            "cml2ZXJJbnN0YW5jZURldmljZXNSZXNwb25zZRI1CgZkZXZpY2UYASABKAsy",
            "JS5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5EZXZpY2UiHwoQR2V0",
            "RGV2aWNlUmVxdWVzdBILCgNzZG4YASABKAUiSgoRR2V0RGV2aWNlUmVzcG9u",
            "c2USNQoGZGV2aWNlGAEgASgLMiUuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRy",
            "aXZlcnMuRGV2aWNlIjAKG0dldERyaXZlckFjdGlvblR5cGVzUmVxdWVzdBIR",
            "Cglkcml2ZXJfaWQYASABKAUiXgocR2V0RHJpdmVyQWN0aW9uVHlwZXNSZXNw",
            "b25zZRI+CgthY3Rpb25fdHlwZRgBIAEoCzIpLmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5kcml2ZXJzLkFjdGlvblR5cGUiMQocR2V0RHJpdmVyTWVzc2FnZVR5",
            "cGVzUmVxdWVzdBIRCglkcml2ZXJfaWQYASABKAUiYQodR2V0RHJpdmVyTWVz",
            "c2FnZVR5cGVzUmVzcG9uc2USQAoMbWVzc2FnZV90eXBlGAEgASgLMiouZXNw",
            "cm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuTWVzc2FnZVR5cGUidgobRXhl",
            "Y3V0ZURldmljZUNvbW1hbmRSZXF1ZXN0EgsKA3NkbhgBIAEoBRIYChBhY3Rp",
            "b25fdHlwZV9jb2RlGAIgASgFEjAKCnBhcmFtZXRlcnMYAyABKAsyHC5nb29n",
            "bGUucHJvdG9idWYuU3RyaW5nVmFsdWUiHgocRXhlY3V0ZURldmljZUNvbW1h",
            "bmRSZXNwb25zZSIkChVHZXREZXZpY2VTdGF0ZVJlcXVlc3QSCwoDc2RuGAEg",
            "ASgFIlMKFkdldERldmljZVN0YXRlUmVzcG9uc2USOQoFc3RhdGUYASABKAsy",
            "Ki5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5EZXZpY2VTdGF0ZSId",
            "ChtDb25maWd1cmF0aW9uQ2hhbmdlZFJlcXVlc3QinwUKHENvbmZpZ3VyYXRp",
            "b25DaGFuZ2VkUmVzcG9uc2USIAoYZHJpdmVyX2luc3RhbmNlc19jaGFuZ2Vk",
            "GAEgASgIElkKB0NoYW5nZXMYAiADKAsySC5lc3Byb20udGF1cnVzLmdycGMu",
            "djEuZHJpdmVycy5Db25maWd1cmF0aW9uQ2hhbmdlZFJlc3BvbnNlLkNoYW5n",
            "ZXNFbnRyeRp9CgxDaGFuZ2VzRW50cnkSCwoDa2V5GAEgASgFElwKBXZhbHVl",
            "GAIgASgLMk0uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuQ29uZmln",
            "dXJhdGlvbkNoYW5nZWRSZXNwb25zZS5Ecml2ZXJUeXBlQ2hhbmdlczoCOAEa",
            "lwIKEURyaXZlclR5cGVDaGFuZ2VzEhEKCWRyaXZlcl9pZBgBIAEoBRJrCgdD",
            "aGFuZ2VzGAIgAygLMlouZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMu",
            "Q29uZmlndXJhdGlvbkNoYW5nZWRSZXNwb25zZS5Ecml2ZXJUeXBlQ2hhbmdl",
            "cy5DaGFuZ2VzRW50cnkagQEKDENoYW5nZXNFbnRyeRILCgNrZXkYASABKAUS",
            "YAoFdmFsdWUYAiABKAsyUS5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVy",
            "cy5Db25maWd1cmF0aW9uQ2hhbmdlZFJlc3BvbnNlLkRyaXZlckluc3RhbmNl",
            "Q2hhbmdlczoCOAEaaQoVRHJpdmVySW5zdGFuY2VDaGFuZ2VzEgsKA2RpbhgB",
            "IAEoBRITCgtuZXdfZGV2aWNlcxgCIAMoBRIWCg51cGRhdGVkX2RldmljZRgD",
            "IAMoBRIWCg5kZWxldGVkX2RldmljZRgEIAMoBSLHAQoVR2V0TWVzc2FnZVR5",
            "cGVSZXF1ZXN0ElAKEmJ5X21lc3NhZ2VfdHlwZV9pZBgBIAEoCzIyLmVzcHJv",
            "bS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLk1lc3NhZ2VUeXBlSWRGaWx0ZXJI",
            "ABJSChNieV9tZXNzYWdlX3R5cGVfa2V5GAIgASgLMjMuZXNwcm9tLnRhdXJ1",
            "cy5ncnBjLnYxLmRyaXZlcnMuTWVzc2FnZVR5cGVLZXlGaWx0ZXJIAEIICgZm",
            "aWx0ZXIiWgoWR2V0TWVzc2FnZVR5cGVSZXNwb25zZRJACgxtZXNzYWdlX3R5",
            "cGUYASABKAsyKi5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5NZXNz",
            "YWdlVHlwZSJMChpHZXREZXZpY2VHcm91cFR5cGVzUmVxdWVzdBIuCglkcml2",
            "ZXJfaWQYASABKAsyGy5nb29nbGUucHJvdG9idWYuSW50MzJWYWx1ZSJpChtH",
            "ZXREZXZpY2VHcm91cFR5cGVzUmVzcG9uc2USSgoSZGV2aWNlX2dyb3VwX3R5",
            "cGVzGAEgAygLMi4uZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuRGV2",
            "aWNlR3JvdXBUeXBlIkQKHEdldERldmljZUdyb3VwTWVtYmVyc1JlcXVlc3QS",
            "EQoJdHlwZV9jb2RlGAEgASgFEhEKCW93bmVyX3NkbhgCIAEoBSI9Ch1HZXRE",
            "ZXZpY2VHcm91cE1lbWJlcnNSZXNwb25zZRIcChRkZXZpY2VfZ3JvdXBfbWVt",
            "YmVycxgBIAMoBSJEChtHZXREZXZpY2VHcm91cE93bmVyc1JlcXVlc3QSEQoJ",
            "dHlwZV9jb2RlGAEgASgFEhIKCm1lbWJlcl9zZG4YAiABKAUiOwocR2V0RGV2",
            "aWNlR3JvdXBPd25lcnNSZXNwb25zZRIbChNkZXZpY2VfZ3JvdXBfb3duZXJz",
            "GAEgAygFIlIKIEdldFJlYWRlclRvUGFzc1BvaW50TGlua3NSZXF1ZXN0Ei4K",
            "CWRyaXZlcl9pZBgBIAEoCzIbLmdvb2dsZS5wcm90b2J1Zi5JbnQzMlZhbHVl",
            "In0KIUdldFJlYWRlclRvUGFzc1BvaW50TGlua3NSZXNwb25zZRJYChpyZWFk",
            "ZXJfdG9fcGFzc19wb2ludF9saW5rcxgBIAEoCzI0LmVzcHJvbS50YXVydXMu",
            "Z3JwYy52MS5kcml2ZXJzLlJlYWRlclRvUGFzc1BvaW50TGluayItCgpEcml2",
            "ZXJIb3N0EhEKCXNvY2tldF9pZBgBIAEoBRIMCgRuYW1lGAIgASgJIlwKCkRy",
            "aXZlclR5cGUSEQoJZHJpdmVyX2lkGAEgASgFEgwKBG5hbWUYAiABKAkSLQoH",
            "dmVyc2lvbhgDIAEoCzIcLmdvb2dsZS5wcm90b2J1Zi5TdHJpbmdWYWx1ZSJu",
            "Cg5Ecml2ZXJJbnN0YW5jZRILCgNkaW4YASABKAUSLgoJc29ja2V0X2lkGAIg",
            "ASgLMhsuZ29vZ2xlLnByb3RvYnVmLkludDMyVmFsdWUSEQoJZHJpdmVyX2lk",
            "GAMgASgFEgwKBG5hbWUYBCABKAkiqwEKBkRldmljZRILCgNzZG4YASABKAUS",
            "CwoDZGluGAIgASgFEi8KCnBhcmVudF9zZG4YAyABKAsyGy5nb29nbGUucHJv",
            "dG9idWYuSW50MzJWYWx1ZRIMCgRuYW1lGAQgASgJEgwKBHR5cGUYBSABKAUS",
            "DwoHYWRkcmVzcxgGIAEoBRIRCglpc19hY3RpdmUYByABKAgSFgoOdGltZV96",
            "b25lX2NvZGUYCCABKAUiUAoKQWN0aW9uVHlwZRIRCglkcml2ZXJfaWQYASAB",
            "KAUSEwoLZGV2aWNlX3R5cGUYAiABKAUSDAoEY29kZRgDIAEoBRIMCgRuYW1l",
            "GAQgASgJIuwCCgtNZXNzYWdlVHlwZRIRCglkcml2ZXJfaWQYASABKAUSEwoL",
            "ZGV2aWNlX3R5cGUYAiABKAUSDAoEY29kZRgDIAEoBRIMCgR0ZXh0GAQgASgJ",
            "EhoKEm1lc3NhZ2VfcHJvZmlsZV9pZBgFIAEoBRJICg5wYXNzX2RpcmVjdGlv",
            "bhgGIAEoDjIwLmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLlBhc3NE",
            "aXJlY3Rpb25UeXBlElUKF2NyZWRlbnRpYWxfY2hlY2tfcmVzdWx0GAcgASgO",
            "MjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuQ3JlZGVudGlhbENo",
            "ZWNrUmVzdWx0EkMKHWNyZWRlbnRpYWxfY2hlY2tfcmVzdWx0X2dyb3VwGAgg",
            "ASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEhcKD21lc3NhZ2Vf",
            "dHlwZV9pZBgJIAEoBSIuChNNZXNzYWdlVHlwZUlkRmlsdGVyEhcKD21lc3Nh",
            "Z2VfdHlwZV9pZBgBIAEoBSJMChRNZXNzYWdlVHlwZUtleUZpbHRlchIRCglk",
            "cml2ZXJfaWQYASABKAUSEwoLZGV2aWNlX3R5cGUYAiABKAUSDAoEY29kZRgD",
            "IAEoBSKGBAoLRGV2aWNlU3RhdGUSQwoGc2ltcGxlGAEgASgLMjEuZXNwcm9t",
            "LnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuRGV2aWNlU3RhdGUuU2ltcGxlSAAS",
            "SQoJcGVyaW1ldGVyGAIgASgLMjQuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRy",
            "aXZlcnMuRGV2aWNlU3RhdGUuUGVyaW1ldGVySAAaTAoGU2ltcGxlEgoKAmlk",
            "GAEgASgFEgwKBGNvZGUYAiABKAUSKAoEdGltZRgDIAEoCzIaLmdvb2dsZS5w",
            "cm90b2J1Zi5UaW1lc3RhbXAaqAEKCVBlcmltZXRlchJFCgptYWluX3N0YXRl",
            "GAEgASgLMjEuZXNwcm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuRGV2aWNl",
            "U3RhdGUuU2ltcGxlElQKEXBlcmltZXRlcl9lbnRyaWVzGAIgAygLMjkuZXNw",
            "cm9tLnRhdXJ1cy5ncnBjLnYxLmRyaXZlcnMuRGV2aWNlU3RhdGUuUGVyaW1l",
            "dGVyRW50cnkaZgoOUGVyaW1ldGVyRW50cnkSCgoCaWQYASABKAUSDAoEY29k",
            "ZRgCIAEoBRIoCgR0aW1lGAMgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVz",
            "dGFtcBIQCghkaXN0YW5jZRgEIAEoAUIGCgRraW5kIl4KD0RldmljZUdyb3Vw",
            "VHlwZRIRCglkcml2ZXJfaWQYASABKAUSDAoEY29kZRgCIAEoBRIqCgRuYW1l",
            "GAMgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlInwKFVJlYWRl",
            "clRvUGFzc1BvaW50TGluaxISCgpyZWFkZXJfc2RuGAEgASgFEhYKDnBhc3Nf",
            "cG9pbnRfc2RuGAIgASgFEjcKBHJvbGUYAyABKA4yKS5lc3Byb20udGF1cnVz",
            "LmdycGMudjEuZHJpdmVycy5SZWFkZXJSb2xlKlgKClJlYWRlclJvbGUSGwoX",
            "UkVBREVSX1JPTEVfVU5TUEVDSUZJRUQQABIVChFSRUFERVJfUk9MRV9JTlBV",
            "VBABEhYKElJFQURFUl9ST0xFX09VVFBVVBACMtUQChFEcml2ZXJJbmZvU2Vy",
            "dmljZRJ9Cg5HZXREcml2ZXJIb3N0cxI0LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5kcml2ZXJzLkdldERyaXZlckhvc3RzUmVxdWVzdBo1LmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5kcml2ZXJzLkdldERyaXZlckhvc3RzUmVzcG9uc2USfQoO",
            "R2V0RHJpdmVyVHlwZXMSNC5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVy",
            "cy5HZXREcml2ZXJUeXBlc1JlcXVlc3QaNS5lc3Byb20udGF1cnVzLmdycGMu",
            "djEuZHJpdmVycy5HZXREcml2ZXJUeXBlc1Jlc3BvbnNlEokBChJHZXREcml2",
            "ZXJJbnN0YW5jZXMSOC5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5H",
            "ZXREcml2ZXJJbnN0YW5jZXNSZXF1ZXN0GjkuZXNwcm9tLnRhdXJ1cy5ncnBj",
            "LnYxLmRyaXZlcnMuR2V0RHJpdmVySW5zdGFuY2VzUmVzcG9uc2USnQEKGEdl",
            "dERyaXZlckluc3RhbmNlRGV2aWNlcxI+LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5kcml2ZXJzLkdldERyaXZlckluc3RhbmNlRGV2aWNlc1JlcXVlc3QaPy5l",
            "c3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXREcml2ZXJJbnN0YW5j",
            "ZURldmljZXNSZXNwb25zZTABEm4KCUdldERldmljZRIvLmVzcHJvbS50YXVy",
            "dXMuZ3JwYy52MS5kcml2ZXJzLkdldERldmljZVJlcXVlc3QaMC5lc3Byb20u",
            "dGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXREZXZpY2VSZXNwb25zZRKRAQoU",
            "R2V0RHJpdmVyQWN0aW9uVHlwZXMSOi5lc3Byb20udGF1cnVzLmdycGMudjEu",
            "ZHJpdmVycy5HZXREcml2ZXJBY3Rpb25UeXBlc1JlcXVlc3QaOy5lc3Byb20u",
            "dGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXREcml2ZXJBY3Rpb25UeXBlc1Jl",
            "c3BvbnNlMAESlAEKFUdldERyaXZlck1lc3NhZ2VUeXBlcxI7LmVzcHJvbS50",
            "YXVydXMuZ3JwYy52MS5kcml2ZXJzLkdldERyaXZlck1lc3NhZ2VUeXBlc1Jl",
            "cXVlc3QaPC5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXREcml2",
            "ZXJNZXNzYWdlVHlwZXNSZXNwb25zZTABEo8BChRFeGVjdXRlRGV2aWNlQ29t",
            "bWFuZBI6LmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLkV4ZWN1dGVE",
            "ZXZpY2VDb21tYW5kUmVxdWVzdBo7LmVzcHJvbS50YXVydXMuZ3JwYy52MS5k",
            "cml2ZXJzLkV4ZWN1dGVEZXZpY2VDb21tYW5kUmVzcG9uc2USfQoOR2V0RGV2",
            "aWNlU3RhdGUSNC5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXRE",
            "ZXZpY2VTdGF0ZVJlcXVlc3QaNS5lc3Byb20udGF1cnVzLmdycGMudjEuZHJp",
            "dmVycy5HZXREZXZpY2VTdGF0ZVJlc3BvbnNlEpEBChRDb25maWd1cmF0aW9u",
            "Q2hhbmdlZBI6LmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLkNvbmZp",
            "Z3VyYXRpb25DaGFuZ2VkUmVxdWVzdBo7LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5kcml2ZXJzLkNvbmZpZ3VyYXRpb25DaGFuZ2VkUmVzcG9uc2UwARJ9Cg5H",
            "ZXRNZXNzYWdlVHlwZRI0LmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJz",
            "LkdldE1lc3NhZ2VUeXBlUmVxdWVzdBo1LmVzcHJvbS50YXVydXMuZ3JwYy52",
            "MS5kcml2ZXJzLkdldE1lc3NhZ2VUeXBlUmVzcG9uc2USjAEKE0dldERldmlj",
            "ZUdyb3VwVHlwZXMSOS5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5H",
            "ZXREZXZpY2VHcm91cFR5cGVzUmVxdWVzdBo6LmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5kcml2ZXJzLkdldERldmljZUdyb3VwVHlwZXNSZXNwb25zZRKSAQoV",
            "R2V0RGV2aWNlR3JvdXBNZW1iZXJzEjsuZXNwcm9tLnRhdXJ1cy5ncnBjLnYx",
            "LmRyaXZlcnMuR2V0RGV2aWNlR3JvdXBNZW1iZXJzUmVxdWVzdBo8LmVzcHJv",
            "bS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLkdldERldmljZUdyb3VwTWVtYmVy",
            "c1Jlc3BvbnNlEo8BChRHZXREZXZpY2VHcm91cE93bmVycxI6LmVzcHJvbS50",
            "YXVydXMuZ3JwYy52MS5kcml2ZXJzLkdldERldmljZUdyb3VwT3duZXJzUmVx",
            "dWVzdBo7LmVzcHJvbS50YXVydXMuZ3JwYy52MS5kcml2ZXJzLkdldERldmlj",
            "ZUdyb3VwT3duZXJzUmVzcG9uc2USoAEKGUdldFJlYWRlclRvUGFzc1BvaW50",
            "TGlua3MSPy5lc3Byb20udGF1cnVzLmdycGMudjEuZHJpdmVycy5HZXRSZWFk",
            "ZXJUb1Bhc3NQb2ludExpbmtzUmVxdWVzdBpALmVzcHJvbS50YXVydXMuZ3Jw",
            "Yy52MS5kcml2ZXJzLkdldFJlYWRlclRvUGFzc1BvaW50TGlua3NSZXNwb25z",
            "ZTABQjSqAjFFU3Byb20uVGF1cnVzLlJvbGVzLkJXZWJBcGkuR3JwYy5Ecml2",
            "ZXJzLlNlcnZpY2VzYgZwcm90bzM="}));
      // The dependency array is checked by the library against the imports recorded in the
      // descriptor bytes, so its count and order must match them. In the type info tree,
      // ReaderRole is the only top-level enum and extensions are null. Each message entry gives
      // its class, parser, property names in field order and oneof names. Entries must follow the
      // order of the messages in the bytes. For example, GetDriverInstanceDevicesRequest lists
      // Din, ByDeviceTypes, ByDeviceSdns and the oneof Filter. DeviceState lists Simple and
      // Perimeter under the oneof Kind, plus three nested types. A null in a nested list fills the
      // slot of a nested type that has no class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.CommonReflection.Descriptor, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Services.CommonReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ReaderRole), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverHostsRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverHostsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverHostsResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverHostsResponse.Parser, new[]{ "DriverHosts" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverTypesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverTypesRequest.Parser, new[]{ "IncludeSystemTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverTypesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverTypesResponse.Parser, new[]{ "DriverTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstancesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstancesRequest.Parser, new[]{ "SocketId", "DriverId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstancesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstancesResponse.Parser, new[]{ "DriverInstances" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstanceDevicesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstanceDevicesRequest.Parser, new[]{ "Din", "ByDeviceTypes", "ByDeviceSdns" }, new[]{ "Filter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstanceDevicesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverInstanceDevicesResponse.Parser, new[]{ "Device" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceRequest.Parser, new[]{ "Sdn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceResponse.Parser, new[]{ "Device" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverActionTypesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverActionTypesRequest.Parser, new[]{ "DriverId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverActionTypesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverActionTypesResponse.Parser, new[]{ "ActionType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverMessageTypesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverMessageTypesRequest.Parser, new[]{ "DriverId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverMessageTypesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDriverMessageTypesResponse.Parser, new[]{ "MessageType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ExecuteDeviceCommandRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ExecuteDeviceCommandRequest.Parser, new[]{ "Sdn", "ActionTypeCode", "Parameters" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ExecuteDeviceCommandResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ExecuteDeviceCommandResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceStateRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceStateRequest.Parser, new[]{ "Sdn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceStateResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceStateResponse.Parser, new[]{ "State" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse.Parser, new[]{ "DriverInstancesChanged", "Changes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse.Types.DriverTypeChanges), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse.Types.DriverTypeChanges.Parser, new[]{ "DriverId", "Changes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse.Types.DriverInstanceChanges), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ConfigurationChangedResponse.Types.DriverInstanceChanges.Parser, new[]{ "Din", "NewDevices", "UpdatedDevice", "DeletedDevice" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetMessageTypeRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetMessageTypeRequest.Parser, new[]{ "ByMessageTypeId", "ByMessageTypeKey" }, new[]{ "Filter" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetMessageTypeResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetMessageTypeResponse.Parser, new[]{ "MessageType" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupTypesRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupTypesRequest.Parser, new[]{ "DriverId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupTypesResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupTypesResponse.Parser, new[]{ "DeviceGroupTypes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupMembersRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupMembersRequest.Parser, new[]{ "TypeCode", "OwnerSdn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupMembersResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupMembersResponse.Parser, new[]{ "DeviceGroupMembers" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupOwnersRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupOwnersRequest.Parser, new[]{ "TypeCode", "MemberSdn" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupOwnersResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetDeviceGroupOwnersResponse.Parser, new[]{ "DeviceGroupOwners" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetReaderToPassPointLinksRequest), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetReaderToPassPointLinksRequest.Parser, new[]{ "DriverId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetReaderToPassPointLinksResponse), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.GetReaderToPassPointLinksResponse.Parser, new[]{ "ReaderToPassPointLinks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverHost), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverHost.Parser, new[]{ "SocketId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverType), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverType.Parser, new[]{ "DriverId", "Name", "Version" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverInstance), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DriverInstance.Parser, new[]{ "Din", "SocketId", "DriverId", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.Device), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.Device.Parser, new[]{ "Sdn", "Din", "ParentSdn", "Name", "Type", "Address", "IsActive", "TimeZoneCode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ActionType), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ActionType.Parser, new[]{ "DriverId", "DeviceType", "Code", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageType), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageType.Parser, new[]{ "DriverId", "DeviceType", "Code", "Text", "MessageProfileId", "PassDirection", "CredentialCheckResult", "CredentialCheckResultGroup", "MessageTypeId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageTypeIdFilter), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageTypeIdFilter.Parser, new[]{ "MessageTypeId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageTypeKeyFilter), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.MessageTypeKeyFilter.Parser, new[]{ "DriverId", "DeviceType", "Code" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Parser, new[]{ "Simple", "Perimeter" }, new[]{ "Kind" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.Simple), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.Simple.Parser, new[]{ "Id", "Code", "Time" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.Perimeter), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.Perimeter.Parser, new[]{ "MainState", "PerimeterEntries" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.PerimeterEntry), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceState.Types.PerimeterEntry.Parser, new[]{ "Id", "Code", "Time", "Distance" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceGroupType), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.DeviceGroupType.Parser, new[]{ "DriverId", "Code", "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ReaderToPassPointLink), global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Drivers.Services.ReaderToPassPointLink.Parser, new[]{ "ReaderSdn", "PassPointSdn", "Role" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
