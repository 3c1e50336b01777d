#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Drivers.Ixraren.V2 {

  /// <summary>Holder for reflection information generated from ixraren/integration/IXRARENDriver.proto</summary>
  public static partial class IXRARENDriverReflection {
    /// <summary>
    /// Set only by the static constructor and never written again, so every reader shares one
    /// descriptor instance. If the constructor throws, the field is never set, and every later use
    /// of the class throws TypeInitializationException instead of returning null.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Read-only access to the descriptor, built on first access to the class. From it, the
    /// FileDescriptor reflection API can list message types, enums and services, look up fields by
    /// name or number, and drive JSON or dynamic handling of these messages. It is never null once
    /// returned, because C# runs the explicit static constructor before this getter's first call.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }

    /// <summary>
    /// Runs once per application domain, before the first use of the class. Its steps must stay in
    /// order: decode the bytes, then build the descriptor against its dependencies and the C# type
    /// map. The descriptor, its dependency list and the type map must agree. FromGeneratedCode
    /// checks the given dependencies against the ones the bytes declare, and it pairs message, enum
    /// and field entries by position. Adding, removing or reordering an entry on only one side
    /// breaks the type initializer or links a field to the wrong accessor.
    /// </summary>
    static IXRARENDriverReflection() {
      // The Base64 text is split into many string literals and joined with string.Concat before
      // decoding, so the payload can span lines. The decoded bytes form a serialized protobuf file
      // descriptor. A changed or truncated literal makes Convert.FromBase64String throw
      // FormatException, or makes the descriptor parse fail, and either error surfaces as
      // TypeInitializationException on every access to the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiFhY2ZhL2ludGVncmF0aW9uL0FDRkFEcml2ZXIucHJvdG8SD2RyaXZlcnMu",
            "YWNmYS52MhobZ29vZ2xlL3Byb3RvYnVmL2VtcHR5LnByb3RvGhxnb29nbGUv",
            "YXBpL2Fubm90YXRpb25zLnByb3RvGh5nb29nbGUvcHJvdG9idWYvd3JhcHBl",
            "cnMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aHmdv",
            "b2dsZS9wcm90b2J1Zi9kdXJhdGlvbi5wcm90byK2AgoPUmFuZ2VDb25zdHJh",
            "aW50EhEKB21pbl9pbnQYASABKAVIABIUCgptaW5fZG91YmxlGAIgASgBSAAS",
            "EwoJbWluX2ludDY0GAMgASgDSAASFAoKbWluX3VpbnQ2NBgEIAEoBEgAEhEK",
            "B21heF9pbnQYCiABKAVIARIUCgptYXhfZG91YmxlGAsgASgBSAESEwoJbWF4",
            "X2ludDY0GAwgASgDSAESFAoKbWF4X3VpbnQ2NBgNIAEoBEgBEhUKC2RlZmF1",
            "bHRfaW50GBQgASgFSAISGAoOZGVmYXVsdF9kb3VibGUYFSABKAFIAhIXCg1k",
            "ZWZhdWx0X2ludDY0GBYgASgDSAISGAoOZGVmYXVsdF91aW50NjQYFyABKARI",
            "AkIFCgNtaW5CBQoDbWF4QgkKB2RlZmF1bHQiUgoXUHJvcGVydHlEZXNjcmlw",
            "dG9yR3JvdXASNwoKcHJvcGVydGllcxgBIAMoCzIjLmRyaXZlcnMuYWNmYS52",
            "Mi5Qcm9wZXJ0eURlc2NyaXB0b3IiHAoNVWlkRGVzY3JpcHRvchILCgN1aWQY",
            "ASABKAkiIgoSVWlkRGVzY3JpcHRvckdyb3VwEgwKBHVpZHMYASADKAki9wIK",
            "GkVudW1lcmF0aW9uQ29uc3RyYWludHNJdGVtEgwKBG5hbWUYASABKAkSFgoM",
            "dmFsdWVfc3RyaW5nGBQgASgJSAASFQoLdmFsdWVfaW50MzIYFSABKAVIABIW",
            "Cgx2YWx1ZV9kb3VibGUYFiABKAFIABIUCgp2YWx1ZV9ib29sGBcgASgISAAS",
            "FQoLdmFsdWVfaW50NjQYGCABKANIABIWCgx2YWx1ZV91aW50NjQYGSABKARI",
            "ABJIChR2YWx1ZV9wcm9wZXJ0eV9ncm91cBgaIAEoCzIoLmRyaXZlcnMuYWNm",
            "YS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3JHcm91cEgAEjMKBnRyYWl0cxgCIAMo",
            "CzIjLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3ISNwoKcHJv",
            "cGVydGllcxgyIAMoCzIjLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2Ny",
            "aXB0b3JCBwoFdmFsdWUiwQIKFkVudW1lcmF0aW9uQ29uc3RyYWludHMSOgoF",
            "aXRlbXMYASADKAsyKy5kcml2ZXJzLmFjZmEudjIuRW51bWVyYXRpb25Db25z",
            "dHJhaW50c0l0ZW0SGAoOZGVmYXVsdF9zdHJpbmcYFCABKAlIABIXCg1kZWZh",
            "dWx0X2ludDMyGBUgASgFSAASGAoOZGVmYXVsdF9kb3VibGUYFiABKAFIABIW",
            "CgxkZWZhdWx0X2Jvb2wYFyABKAhIABIXCg1kZWZhdWx0X2ludDY0GBggASgD",
            "SAASGAoOZGVmYXVsdF91aW50NjQYGSABKARIABJIChR2YWx1ZV9wcm9wZXJ0",
            "eV9ncm91cBgaIAEoCzIoLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2Ny",
            "aXB0b3JHcm91cEgAQgkKB2RlZmF1bHQi0AEKGVNpbmdsZVJlZmVyZW5jZUNv",
            "bnN0cmFpbnQSGwoTc2NvcGVfaW50ZXJuYWxfdHlwZRgBIAEoCRJHCg5jcml0",
            "ZXJpYV90eXBlcxgCIAMoCzIvLmRyaXZlcnMuYWNmYS52Mi5TaW5nbGVSZWZl",
            "cmVuY2VDb25zdHJhaW50LlR5cGUaTQoEVHlwZRIXCg1jcml0ZXJpYV90eXBl",
            "GAogASgJSAASIAoWY3JpdGVyaWFfaW50ZXJuYWxfdHlwZRgLIAEoCUgAQgoK",
            "CGNyaXRlcmlhItQBChtNdWx0aXBsZVJlZmVyZW5jZUNvbnN0cmFpbnQSGwoT",
            "c2NvcGVfaW50ZXJuYWxfdHlwZRgBIAEoCRJJCg5jcml0ZXJpYV90eXBlcxgC",
            "IAMoCzIxLmRyaXZlcnMuYWNmYS52Mi5NdWx0aXBsZVJlZmVyZW5jZUNvbnN0",
            "cmFpbnQuVHlwZRpNCgRUeXBlEhcKDWNyaXRlcmlhX3R5cGUYCiABKAlIABIg",
            "ChZjcml0ZXJpYV9pbnRlcm5hbF90eXBlGAsgASgJSABCCgoIY3JpdGVyaWEi",
            "IQoPU3RyaW5nTGlzdFZhbHVlEg4KBnZhbHVlcxgBIAMoCSKGBgoSUHJvcGVy",
            "dHlEZXNjcmlwdG9yEgoKAmlkGAEgASgJEgwKBG5hbWUYAiABKAkSEwoLZGVz",
            "Y3JpcHRpb24YBSABKAkSEAoIY2F0ZWdvcnkYCCABKAkSDAoEdHlwZRgDIAEo",
            "CRIQCghyZWFkb25seRgEIAEoCBIQCghpbnRlcm5hbBgGIAEoCBIzCg1kaXNw",
            "bGF5X3ZhbHVlGAcgASgLMhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVl",
            "EhYKDHZhbHVlX3N0cmluZxgUIAEoCUgAEhUKC3ZhbHVlX2ludDMyGBUgASgF",
            "SAASFgoMdmFsdWVfZG91YmxlGBYgASgBSAASFAoKdmFsdWVfYm9vbBgXIAEo",
            "CEgAEhUKC3ZhbHVlX2ludDY0GBwgASgDSAASFgoMdmFsdWVfdWludDY0GB0g",
            "ASgESAASRAoQdmFsdWVfcHJvcGVydGllcxgxIAEoCzIoLmRyaXZlcnMuYWNm",
            "YS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3JHcm91cEgAEjwKEHJhbmdlX2NvbnN0",
            "cmFpbnQYMiABKAsyIC5kcml2ZXJzLmFjZmEudjIuUmFuZ2VDb25zdHJhaW50",
            "SAESQgoPZW51bV9jb25zdHJhaW50GDMgASgLMicuZHJpdmVycy5hY2ZhLnYy",
            "LkVudW1lcmF0aW9uQ29uc3RyYWludHNIARJGChBzaW5nbGVfcmVmZXJlbmNl",
            "GDQgASgLMiouZHJpdmVycy5hY2ZhLnYyLlNpbmdsZVJlZmVyZW5jZUNvbnN0",
            "cmFpbnRIARJLChNtdWx0aXBsZV9yZWZlcmVuY2VzGDUgASgLMiwuZHJpdmVy",
            "cy5hY2ZhLnYyLk11bHRpcGxlUmVmZXJlbmNlQ29uc3RyYWludEgBEjsKEXN0",
            "cmluZ19saXN0X3ZhbHVlGDYgASgLMiAuZHJpdmVycy5hY2ZhLnYyLlN0cmlu",
            "Z0xpc3RWYWx1ZUIHCgV2YWx1ZUINCgtjb25zdHJhaW50c0oECBgQHEoECB4Q",
            "KCKPAQoZUmVwb3NpdG9yeU1ldGFJbmZvcm1hdGlvbhJICgphdHRyaWJ1dGVz",
            "GAEgAygLMjQuZHJpdmVycy5hY2ZhLnYyLlJlcG9zaXRvcnlNZXRhSW5mb3Jt",
            "YXRpb24uQXR0cmlidXRlGigKCUF0dHJpYnV0ZRIMCgRuYW1lGAEgASgJEg0K",
            "BXZhbHVlGAIgASgJItEBChpQcm9wZXJ0eUNhdGVnb3J5RGVzY3JpcHRvchJI",
            "CgpjYXRlZ29yaWVzGAEgAygLMjQuZHJpdmVycy5hY2ZhLnYyLlByb3BlcnR5",
            "Q2F0ZWdvcnlEZXNjcmlwdG9yLkNhdGVnb3J5GmkKCENhdGVnb3J5EgwKBG5h",
            "bWUYASABKAkSTwobcmVwb3NpdG9yeV9tZXRhX2luZm9ybWF0aW9uGAIgASgL",
            "MiouZHJpdmVycy5hY2ZhLnYyLlJlcG9zaXRvcnlNZXRhSW5mb3JtYXRpb24i",
            "MgoOUmVzZXRPcGVyYXRpb24SCgoCaWQYASABKAkSFAoMZGlzcGxheV9uYW1l",
            "GAIgASgJIpUGCg5Vbml0RGVzY3JpcHRvchILCgN1aWQYASABKAkSEgoKZGlz",
            "cGxheV9pZBgCIAEoCRIMCgR0eXBlGAMgASgJEhYKDmxvY2FsaXplZF90eXBl",
            "GBQgASgJEhQKDGRpc3BsYXlfbmFtZRgEIAEoCRI3Cgpwcm9wZXJ0aWVzGAYg",
            "AygLMiMuZHJpdmVycy5hY2ZhLnYyLlByb3BlcnR5RGVzY3JpcHRvchIzCgZ0",
            "cmFpdHMYECADKAsyIy5kcml2ZXJzLmFjZmEudjIuUHJvcGVydHlEZXNjcmlw",
            "dG9yEjkKEHJlc2V0X29wZXJhdGlvbnMYEyADKAsyHy5kcml2ZXJzLmFjZmEu",
            "djIuUmVzZXRPcGVyYXRpb24SLgoFdW5pdHMYByADKAsyHy5kcml2ZXJzLmFj",
            "ZmEudjIuVW5pdERlc2NyaXB0b3ISPQoQZGVzdHJ1Y3Rpb25fYXJncxgJIAMo",
            "CzIjLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3ISLAoGc3Rh",
            "dHVzGAsgASgOMhwuZHJpdmVycy5hY2ZhLnYyLkVVbml0U3RhdHVzEjoKDW9w",
            "YXF1ZV9wYXJhbXMYDSADKAsyIy5kcml2ZXJzLmFjZmEudjIuUHJvcGVydHlE",
            "ZXNjcmlwdG9yEhUKDWludGVybmFsX3R5cGUYZCABKAkSHwoXbG9jYWxpemVk",
            "X2ludGVybmFsX3R5cGUYZSABKAkSRgoRcHJvcGVydHlfY2F0ZWdvcnkYHiAB",
            "KAsyKy5kcml2ZXJzLmFjZmEudjIuUHJvcGVydHlDYXRlZ29yeURlc2NyaXB0",
            "b3JKBAgFEAZKBAgIEAlKBAgKEAtKBAgMEA1KBAgOEA9KBAgPEBBKBAgREBJK",
            "BAgSEBNSDGFjY2Vzc19wb2ludFIHZmFjdG9yeVIMZGlzY292ZXJhYmxlUghz",
            "dHJpcHBlZFISYXNzaWduZWRfdGVtcGxhdGVzUhdoYXNfdW5hcHBsaWVkX3Rl",
            "bXBsYXRlc1ILY29uZmlnX25hbWVSC2NvbmZpZ19ldGFnIksKBkRldmljZRIO",
            "CgZ2ZW5kb3IYASABKAkSDQoFbW9kZWwYAiABKAkSEAoIZmlybXdhcmUYAyAD",
            "KAkSEAoIb2Jzb2xldGUYBCABKAgiTAoKRGV2aWNlVW5pdBIVCg1pbnRlcm5h",
            "bF90eXBlGAEgASgJEicKBmRldmljZRgCIAEoCzIXLmRyaXZlcnMuYWNmYS52",
            "Mi5EZXZpY2UiUgoEVW5pdBINCgN1aWQYASABKAlIABIyCgtkZXZpY2VfdW5p",
            "dBgCIAEoCzIbLmRyaXZlcnMuYWNmYS52Mi5EZXZpY2VVbml0SABCBwoFdmFs",
            "dWUinQEKBVN0YXRlEgoKAmlkGAEgASgJEgwKBG5hbWUYAiABKAkSLwoEdHlw",
            "ZRgDIAEoDjIhLmRyaXZlcnMuYWNmYS52Mi5TdGF0ZS5FU3RhdGVUeXBlIkkK",
            "CkVTdGF0ZVR5cGUSDQoJU1RfTk9STUFMEAASDgoKU1RfV0FSTklORxABEgwK",
            "CFNUX0FMQVJNEAISDgoKU1RfRkFJTFVSRRADIiEKBEljb24SCgoCaWQYASAB",
            "KAkSDQoFaW1hZ2UYAiABKAkiMQoJSWNvbkdyb3VwEiQKBWl0ZW1zGAEgAygL",
            "MhUuZHJpdmVycy5hY2ZhLnYyLkljb24iQQoETGluZRIKCgJpZBgBIAEoCRIN",
            "CgVjb2xvchgCIAEoCRINCgV3aWR0aBgDIAEoCRIPCgdwYXR0ZXJuGAQgASgJ",
            "IjEKCUxpbmVHcm91cBIkCgVpdGVtcxgBIAMoCzIVLmRyaXZlcnMuYWNmYS52",
            "Mi5MaW5lIjIKBEFyZWESCgoCaWQYASABKAkSDQoFY29sb3IYAiABKAkSDwoH",
            "cGF0dGVybhgDIAEoCSIxCglBcmVhR3JvdXASJAoFaXRlbXMYASADKAsyFS5k",
            "cml2ZXJzLmFjZmEudjIuQXJlYSISCgRUZXh0EgoKAmlkGAEgASgJIhoKCVRl",
            "eHRHcm91cBINCgVpdGVtcxgBIAMoCSLmAQoNVmlzdWFsaXphdGlvbhIKCgJp",
            "ZBgBIAEoCRIMCgRuYW1lGAIgASgJEisKBWljb25zGAogASgLMhouZHJpdmVy",
            "cy5hY2ZhLnYyLkljb25Hcm91cEgAEisKBWxpbmVzGAsgASgLMhouZHJpdmVy",
            "cy5hY2ZhLnYyLkxpbmVHcm91cEgAEisKBWFyZWFzGAwgASgLMhouZHJpdmVy",
            "cy5hY2ZhLnYyLkFyZWFHcm91cEgAEisKBXRleHRzGA0gASgLMhouZHJpdmVy",
            "cy5hY2ZhLnYyLlRleHRHcm91cEgAQgcKBXZhbHVlIlYKBUV2ZW50EgoKAmlk",
            "GAEgASgJEgwKBG5hbWUYAiABKAkSMwoGcGFyYW1zGAQgAygLMiMuZHJpdmVy",
            "cy5hY2ZhLnYyLlByb3BlcnR5RGVzY3JpcHRvciKLAQoGQWN0aW9uEgoKAmlk",
            "GAEgASgJEgwKBG5hbWUYAiABKAkSMgoFaW5wdXQYAyADKAsyIy5kcml2ZXJz",
            "LmFjZmEudjIuUHJvcGVydHlEZXNjcmlwdG9yEjMKBm91dHB1dBgEIAMoCzIj",
            "LmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3IihAEKFkluaXRh",
            "bGl6ZU1vZHVsZVJlcXVlc3QSGAoQZW52aXJvbm1lbnRfcGF0aBgBIAEoCRIt",
            "Cglsb2dfbGV2ZWwYAiABKA4yGi5kcml2ZXJzLmFjZmEudjIuRUxvZ0xldmVs",
            "Eh0KFWxvY2FsaXphdGlvbl9sYW5ndWFnZRgDIAEoCToCGAEigQEKF0luaXRp",
            "YWxpemVNb2R1bGVSZXF1ZXN0EhgKEGVudmlyb25tZW50X3BhdGgYASABKAkS",
            "LQoJbG9nX2xldmVsGAIgASgOMhouZHJpdmVycy5hY2ZhLnYyLkVMb2dMZXZl",
            "bBIdChVsb2NhbGl6YXRpb25fbGFuZ3VhZ2UYAyABKAkidgoKTG9nTWVzc2Fn",
            "ZRIpCgVsZXZlbBgBIAEoDjIaLmRyaXZlcnMuYWNmYS52Mi5FTG9nTGV2ZWwS",
            "DAoEZmlsZRgCIAEoCRIMCgRsaW5lGAMgASgNEhAKCGZ1bmN0aW9uGAQgASgJ",
            "Eg8KB21lc3NhZ2UYBSABKAki0AMKC01vZHVsZUV2ZW50EgsKA3VpZBgBIAEo",
            "CRIUCgxkaXNwbGF5X25hbWUYCiABKAkSLQoJdGltZXN0YW1wGAIgASgLMhou",
            "Z29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBInCgVldmVudBgDIAEoCzIWLmRy",
            "aXZlcnMuYWNmYS52Mi5FdmVudEgAEicKBXN0YXRlGAQgASgLMhYuZHJpdmVy",
            "cy5hY2ZhLnYyLlN0YXRlSAASLgoGc3RhdHVzGAUgASgOMhwuZHJpdmVycy5h",
            "Y2ZhLnYyLkVVbml0U3RhdHVzSAASKwoFcGhhc2UYBiABKA4yHC5kcml2ZXJz",
            "LmFjZmEudjIuRUV2ZW50UGhhc2USEwoLZGVzY3JpcHRpb24YByABKAkSGAoQ",
            "bG9jYWxpemVkX3N0cmluZxgIIAEoCRIzCg1pbnRlcm5hbF90eXBlGAkgASgL",
            "MhwuZ29vZ2xlLnByb3RvYnVmLlN0cmluZ1ZhbHVlEjEKBWZsYWdzGBUgAygL",
            "MiIuZHJpdmVycy5hY2ZhLnYyLk1vZHVsZUV2ZW50LkZsYWdzGiEKBUZsYWdz",
            "EhgKEEVWRU5UX1NLSVBfSU5fREIYASABKAhCBgoEZGF0YSJCChJNb2R1bGVF",
            "dmVudFBhY2thZ2USLAoGZXZlbnRzGAEgAygLMhwuZHJpdmVycy5hY2ZhLnYy",
            "Lk1vZHVsZUV2ZW50IusCChBTdGF0aXN0aWNNZXNzYWdlEhMKC21lYXN1cmVt",
            "ZW50GAEgASgJEhAKCGVuZHBvaW50GAIgASgJEiYKA3R0bBgDIAEoCzIZLmdv",
            "b2dsZS5wcm90b2J1Zi5EdXJhdGlvbhIqCgRoaW50GAQgASgLMhwuZ29vZ2xl",
            "LnByb3RvYnVmLlN0cmluZ1ZhbHVlEjcKBmxhYmVscxgFIAMoCzInLmRyaXZl",
            "cnMuYWNmYS52Mi5TdGF0aXN0aWNNZXNzYWdlLkxhYmVsEhUKC3ZhbHVlX2lu",
            "dDMyGBQgASgFSAASFgoMdmFsdWVfdWludDMyGBUgASgNSAASFQoLdmFsdWVf",
            "aW50NjQYFiABKANIABIWCgx2YWx1ZV91aW50NjQYFyABKARIABIWCgx2YWx1",
            "ZV9kb3VibGUYGCABKAFIABokCgVMYWJlbBIMCgRuYW1lGAEgASgJEg0KBXZh",
            "bHVlGAIgASgJQgcKBXZhbHVlIlAKF1N0YXRpc3RpY01lc3NhZ2VQYWNrYWdl",
            "EjUKCnN0YXRpc3RpY3MYASADKAsyIS5kcml2ZXJzLmFjZmEudjIuU3RhdGlz",
            "dGljTWVzc2FnZSL4AQoNTW9kdWxlTWVzc2FnZRIqCgNsb2cYMiABKAsyGy5k",
            "cml2ZXJzLmFjZmEudjIuTG9nTWVzc2FnZUgAEi0KBWV2ZW50GDMgASgLMhwu",
            "ZHJpdmVycy5hY2ZhLnYyLk1vZHVsZUV2ZW50SAASPAoNZXZlbnRfcGFja2Fn",
            "ZRg0IAEoCzIjLmRyaXZlcnMuYWNmYS52Mi5Nb2R1bGVFdmVudFBhY2thZ2VI",
            "ABJFChFzdGF0aXN0aWNfcGFja2FnZRg1IAEoCzIoLmRyaXZlcnMuYWNmYS52",
            "Mi5TdGF0aXN0aWNNZXNzYWdlUGFja2FnZUgAQgcKBXZhbHVlIkkKHUxpc3RE",
            "ZXZpY2VzRGVzY3JpcHRpb25SZXF1ZXN0EigKB2RldmljZXMYASADKAsyFy5k",
            "cml2ZXJzLmFjZmEudjIuRGV2aWNlIlIKHkxpc3REZXZpY2VzRGVzY3JpcHRp",
            "b25SZXNwb25zZRIwCgdkZXZpY2VzGAEgAygLMh8uZHJpdmVycy5hY2ZhLnYy",
            "LlVuaXREZXNjcmlwdG9yIiYKE0Rvd25sb2FkRGF0YVJlcXVlc3QSDwoHZGF0",
            "YV9pZBgBIAMoCSI1ChREb3dubG9hZERhdGFSZXNwb25zZRIMCgRkYXRhGAEg",
            "ASgMEg8KB2RhdGFfaWQYAiABKAkiKwocRG93bmxvYWRDb25maWd1cmF0aW9u",
            "UmVxdWVzdBILCgN1aWQYASABKAkiYgodRG93bmxvYWRDb25maWd1cmF0aW9u",
            "UmVzcG9uc2USEgoKcGFyZW50X3VpZBgBIAEoCRItCgR1bml0GAIgASgLMh8u",
            "ZHJpdmVycy5hY2ZhLnYyLlVuaXREZXNjcmlwdG9yInYKE0NyZWF0ZURldmlj",
            "ZVJlcXVlc3QSJwoGZGV2aWNlGAEgASgLMhcuZHJpdmVycy5hY2ZhLnYyLkRl",
            "dmljZRI2Cg1jb25maWd1cmF0aW9uGAIgASgLMh8uZHJpdmVycy5hY2ZhLnYy",
            "LlVuaXREZXNjcmlwdG9yIlUKD0FkZFVuaXRzUmVxdWVzdBISCgpwYXJlbnRf",
            "dWlkGAEgASgJEi4KBXVuaXRzGAIgAygLMh8uZHJpdmVycy5hY2ZhLnYyLlVu",
            "aXREZXNjcmlwdG9yIqkBChJDaGFuZ2VVbml0c1JlcXVlc3QSPwoHY2hhbmdl",
            "ZBgBIAMoCzIuLmRyaXZlcnMuYWNmYS52Mi5DaGFuZ2VVbml0c1JlcXVlc3Qu",
            "Q2hhbmdlVW5pdBpSCgpDaGFuZ2VVbml0EgsKA3VpZBgBIAEoCRI3Cgpwcm9w",
            "ZXJ0aWVzGAIgAygLMiMuZHJpdmVycy5hY2ZhLnYyLlByb3BlcnR5RGVzY3Jp",
            "cHRvciKvAQoSUmVtb3ZlVW5pdHNSZXF1ZXN0Ej8KB3JlbW92ZWQYASADKAsy",
            "Li5kcml2ZXJzLmFjZmEudjIuUmVtb3ZlVW5pdHNSZXF1ZXN0LlJlbW92ZVVu",
            "aXQaWAoKUmVtb3ZlVW5pdBILCgN1aWQYASABKAkSPQoQZGVzdHJ1Y3Rpb25f",
            "YXJncxgCIAMoCzIjLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0",
            "b3IiQAobQ29uZmlndXJhdGlvbkNoYW5nZVJlc3BvbnNlEhEKCXN1Y2Nlc3Nl",
            "ZBgBIAMoCRIOCgZmYWlsZWQYAiADKAkiPwoXTGlzdFVuaXRzQWN0aW9uc1Jl",
            "cXVlc3QSJAoFdW5pdHMYASADKAsyFS5kcml2ZXJzLmFjZmEudjIuVW5pdCLc",
            "AQoYTGlzdFVuaXRzQWN0aW9uc1Jlc3BvbnNlEkMKBWl0ZW1zGAEgAygLMjQu",
            "ZHJpdmVycy5hY2ZhLnYyLkxpc3RVbml0c0FjdGlvbnNSZXNwb25zZS5Vbml0",
            "QWN0aW9uGnsKClVuaXRBY3Rpb24SDQoDdWlkGAEgASgJSAASKwoEdW5pdBgD",
            "IAEoCzIbLmRyaXZlcnMuYWNmYS52Mi5EZXZpY2VVbml0SAASKAoHYWN0aW9u",
            "cxgCIAMoCzIXLmRyaXZlcnMuYWNmYS52Mi5BY3Rpb25CBwoFdmFsdWUiOwoQ",
            "TGlzdFVuaXRzUmVxdWVzdBIRCgl1bml0X3VpZHMYASADKAkSFAoMZGlzcGxh",
            "eV9tb2RlGAMgASgFInsKEUxpc3RVbml0c1Jlc3BvbnNlEi4KBXVuaXRzGAEg",
            "AygLMh8uZHJpdmVycy5hY2ZhLnYyLlVuaXREZXNjcmlwdG9yEhsKE3VucmVh",
            "Y2hhYmxlX29iamVjdHMYAiADKAkSGQoRbm90X2ZvdW5kX29iamVjdHMYAyAD",
            "KAkiPwoXTGlzdFVuaXRzRmFjdG9yeVJlcXVlc3QSJAoFdW5pdHMYASADKAsy",
            "FS5kcml2ZXJzLmFjZmEudjIuVW5pdCLnAQoYTGlzdFVuaXRzRmFjdG9yeVJl",
            "c3BvbnNlEkQKBWl0ZW1zGAEgAygLMjUuZHJpdmVycy5hY2ZhLnYyLkxpc3RV",
            "bml0c0ZhY3RvcnlSZXNwb25zZS5Vbml0RmFjdG9yeRqEAQoLVW5pdEZhY3Rv",
            "cnkSDQoDdWlkGAEgASgJSAASKwoEdW5pdBgDIAEoCzIbLmRyaXZlcnMuYWNm",
            "YS52Mi5EZXZpY2VVbml0SAASMAoHZmFjdG9yeRgCIAMoCzIfLmRyaXZlcnMu",
            "YWNmYS52Mi5Vbml0RGVzY3JpcHRvckIHCgV2YWx1ZSJGCh5MaXN0VW5pdHNW",
            "aXN1YWxpemF0aW9uc1JlcXVlc3QSJAoFdW5pdHMYASADKAsyFS5kcml2ZXJz",
            "LmFjZmEudjIuVW5pdCKJAgofTGlzdFVuaXRzVmlzdWFsaXphdGlvbnNSZXNw",
            "b25zZRJSCgVpdGVtcxgBIAMoCzJDLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5p",
            "dHNWaXN1YWxpemF0aW9uc1Jlc3BvbnNlLlVuaXRWaXN1YWxpemF0aW9ucxqR",
            "AQoSVW5pdFZpc3VhbGl6YXRpb25zEg0KA3VpZBgBIAEoCUgAEisKBHVuaXQY",
            "AyABKAsyGy5kcml2ZXJzLmFjZmEudjIuRGV2aWNlVW5pdEgAEjYKDnZpc3Vh",
            "bGl6YXRpb25zGAIgAygLMh4uZHJpdmVycy5hY2ZhLnYyLlZpc3VhbGl6YXRp",
            "b25CBwoFdmFsdWUiPgoWTGlzdFVuaXRzRXZlbnRzUmVxdWVzdBIkCgV1bml0",
            "cxgBIAMoCzIVLmRyaXZlcnMuYWNmYS52Mi5Vbml0ItgBChdMaXN0VW5pdHNF",
            "dmVudHNSZXNwb25zZRJCCgVpdGVtcxgBIAMoCzIzLmRyaXZlcnMuYWNmYS52",
            "Mi5MaXN0VW5pdHNFdmVudHNSZXNwb25zZS5Vbml0RXZlbnRzGnkKClVuaXRF",
            "dmVudHMSDQoDdWlkGAEgASgJSAASKwoEdW5pdBgDIAEoCzIbLmRyaXZlcnMu",
            "YWNmYS52Mi5EZXZpY2VVbml0SAASJgoGZXZlbnRzGAIgAygLMhYuZHJpdmVy",
            "cy5hY2ZhLnYyLkV2ZW50QgcKBXZhbHVlIj4KFkxpc3RVbml0c1N0YXRlc1Jl",
            "cXVlc3QSJAoFdW5pdHMYASADKAsyFS5kcml2ZXJzLmFjZmEudjIuVW5pdCJA",
            "ChhMaXN0Q3VycmVudFN0YXRlc1JlcXVlc3QSJAoFdW5pdHMYASADKAsyFS5k",
            "cml2ZXJzLmFjZmEudjIuVW5pdCLYAQoXTGlzdFVuaXRzU3RhdGVzUmVzcG9u",
            "c2USQgoFaXRlbXMYASADKAsyMy5kcml2ZXJzLmFjZmEudjIuTGlzdFVuaXRz",
            "U3RhdGVzUmVzcG9uc2UuVW5pdFN0YXRlcxp5CgpVbml0U3RhdGVzEg0KA3Vp",
            "ZBgBIAEoCUgAEisKBHVuaXQYAyABKAsyGy5kcml2ZXJzLmFjZmEudjIuRGV2",
            "aWNlVW5pdEgAEiYKBnN0YXRlcxgCIAMoCzIWLmRyaXZlcnMuYWNmYS52Mi5T",
            "dGF0ZUIHCgV2YWx1ZSJoChRQZXJmb3JtQWN0aW9uUmVxdWVzdBILCgN1aWQY",
            "ASABKAkSCgoCaWQYAiABKAkSNwoKcHJvcGVydGllcxgDIAMoCzIjLmRyaXZl",
            "cnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3IiZwoVUGVyZm9ybUFjdGlv",
            "blJlc3BvbnNlEhUKDWVycm9yX21lc3NhZ2UYASABKAkSNwoKcHJvcGVydGll",
            "cxgCIAMoCzIjLmRyaXZlcnMuYWNmYS52Mi5Qcm9wZXJ0eURlc2NyaXB0b3Ii",
            "7gEKDFVuaXRzUmVxdWVzdBIxCgV1bml0cxgBIAMoCzIiLmRyaXZlcnMuYWNm",
            "YS52Mi5Vbml0c1JlcXVlc3QuVW5pdBpKCghVbml0VHlwZRIVCg1pbnRlcm5h",
            "bF90eXBlGAEgASgJEicKBmRldmljZRgCIAEoCzIXLmRyaXZlcnMuYWNmYS52",
            "Mi5EZXZpY2UaWwoEVW5pdBINCgN1aWQYASABKAlIABI7Cgl1bml0X3R5cGUY",
            "AiABKAsyJi5kcml2ZXJzLmFjZmEudjIuVW5pdHNSZXF1ZXN0LlVuaXRUeXBl",
            "SABCBwoFdmFsdWU6AhgBIjIKDFVuaXRUeXBlSW5mbxIMCgRuYW1lGAEgASgJ",
            "EhQKDGRpc3BsYXlfbmFtZRgCIAEoCSIWChRMaXN0VW5pdFR5cGVzUmVxdWVz",
            "dCJFChVMaXN0VW5pdFR5cGVzUmVzcG9uc2USLAoFaXRlbXMYASADKAsyHS5k",
            "cml2ZXJzLmFjZmEudjIuVW5pdFR5cGVJbmZvIikKGlVwbG9hZENvbmZpZ3Vy",
            "YXRpb25SZXF1ZXN0EgsKA3VpZBgBIAEoCSIgChFVcGxvYWREYXRhUmVxdWVz",
            "dBILCgN1aWQYASABKAkiIAoRSW1wb3J0RGF0YVJlcXVlc3QSCwoDdWlkGAEg",
            "ASgJIlkKC1Byb2dyZXNzaW9uEhIKCnBlcmNlbnRhZ2UYASABKAISDwoHaXNf",
            "ZG9uZRgCIAEoCBIQCghpc19lcnJvchgDIAEoCBITCgtkZXNjcmlwdGlvbhgE",
            "IAEoCSpcCgtFVW5pdFN0YXR1cxIbChdVTklUX1NUQVRVU19VTlNQRUNJRklF",
            "RBAAEhYKElVOSVRfU1RBVFVTX0FDVElWRRABEhgKFFVOSVRfU1RBVFVTX0lO",
            "QUNUSVZFEAIqtwEKCUVVbml0VHlwZRIRCg1BQ0ZBVW5kZWZpbmVkEAASCAoE",
            "QUNGQRABEhIKDkFDRkFDb250cm9sbGVyEAISDAoIQUNGQUxvb3AQAxIOCgpB",
            "Q0ZBUmVhZGVyEAQSDgoKQUNGQVNlbnNvchAFEg0KCUFDRkFSZWxheRAGEgwK",
            "CEFDRkFMb2NrEAcSDAoIQUNGQUFyZWEQCBIRCg1BQ0ZBR3JvdXBBcmVhEAkS",
            "DQoJQUNGQUZlbmNlEAoqUQoLRUV2ZW50UGhhc2USDQoJTU9NRU5UQVJZEAAS",
            "CQoFQkVHQU4QARIJCgVFTkRFRBACEg0KCVRFQ0hOSUNBTBADEg4KClBFUklP",
            "RElDQUwQBCpRCglFTG9nTGV2ZWwSCwoHTExfSU5GTxAAEg0KCUxMX1dBUk5O",
            "RxABEgwKCExMX0RFQlVHEAISDAoITExfRVJST1IQAxIMCghMTF9UUkFDRRAE",
            "Kk4KEEVVbml0RGlzcGxheU1vZGUSCwoHRE1fRlVMTBAAEhYKEkRNX1dJVEhf",
            "UFJPUEVSVElFUxABEhUKEURNX1dJVEhfU1VCX1VOSVRTEAQy7BsKCkFDRkFE",
            "cml2ZXISegoQSW5pdGlhbGl6ZU1vZHVsZRIoLmRyaXZlcnMuYWNmYS52Mi5J",
            "bml0aWFsaXplTW9kdWxlUmVxdWVzdBoeLmRyaXZlcnMuYWNmYS52Mi5Nb2R1",
            "bGVNZXNzYWdlIhqC0+STAhQiDy92Mi9kcml2ZXIvaW5pdDoBKjABEl8KD1Rl",
            "cm1pbmF0ZU1vZHVsZRIWLmdvb2dsZS5wcm90b2J1Zi5FbXB0eRoWLmdvb2ds",
            "ZS5wcm90b2J1Zi5FbXB0eSIcgtPkkwIWEhQvdjIvZHJpdmVyL3Rlcm1pbmF0",
            "ZRKkAQoWTGlzdERldmljZXNEZXNjcmlwdGlvbhIuLmRyaXZlcnMuYWNmYS52",
            "Mi5MaXN0RGV2aWNlc0Rlc2NyaXB0aW9uUmVxdWVzdBovLmRyaXZlcnMuYWNm",
            "YS52Mi5MaXN0RGV2aWNlc0Rlc2NyaXB0aW9uUmVzcG9uc2UiKYLT5JMCIyIe",
            "L3YyL2RyaXZlci9kZXZpY2VzOmRlc2NyaXB0aW9uOgEqEnQKCUxpc3RVbml0",
            "cxIhLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNSZXF1ZXN0GiIuZHJpdmVy",
            "cy5hY2ZhLnYyLkxpc3RVbml0c1Jlc3BvbnNlIiCC0+STAhoiFS92Mi9kcml2",
            "ZXIvbGlzdDp1bml0czoBKhKMAQoRTGlzdFVuaXRzRmFjdG9yeTISKC5kcml2",
            "ZXJzLmFjZmEudjIuTGlzdFVuaXRzRmFjdG9yeVJlcXVlc3QaKS5kcml2ZXJz",
            "LmFjZmEudjIuTGlzdFVuaXRzRmFjdG9yeVJlc3BvbnNlIiKC0+STAhwiFy92",
            "Mi9kcml2ZXIvbGlzdDpmYWN0b3J5OgEqEowBChFMaXN0VW5pdHNBY3Rpb25z",
            "MhIoLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNBY3Rpb25zUmVxdWVzdBop",
            "LmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNBY3Rpb25zUmVzcG9uc2UiIoLT",
            "5JMCHCIXL3YyL2RyaXZlci9saXN0OmFjdGlvbnM6ASoSqAEKGExpc3RVbml0",
            "c1Zpc3VhbGl6YXRpb25zMhIvLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNW",
            "aXN1YWxpemF0aW9uc1JlcXVlc3QaMC5kcml2ZXJzLmFjZmEudjIuTGlzdFVu",
            "aXRzVmlzdWFsaXphdGlvbnNSZXNwb25zZSIpgtPkkwIjIh4vdjIvZHJpdmVy",
            "L2xpc3Q6dmlzdWFsaXphdGlvbnM6ASoSiAEKEExpc3RVbml0c0V2ZW50czIS",
            "Jy5kcml2ZXJzLmFjZmEudjIuTGlzdFVuaXRzRXZlbnRzUmVxdWVzdBooLmRy",
            "aXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNFdmVudHNSZXNwb25zZSIhgtPkkwIb",
            "IhYvdjIvZHJpdmVyL2xpc3Q6ZXZlbnRzOgEqEogBChBMaXN0VW5pdHNTdGF0",
            "ZXMyEicuZHJpdmVycy5hY2ZhLnYyLkxpc3RVbml0c1N0YXRlc1JlcXVlc3Qa",
            "KC5kcml2ZXJzLmFjZmEudjIuTGlzdFVuaXRzU3RhdGVzUmVzcG9uc2UiIYLT",
            "5JMCGyIWL3YyL2RyaXZlci9saXN0OnN0YXRlczoBKhKHAQoSTGlzdEN1cnJl",
            "bnRTdGF0ZXMyEikuZHJpdmVycy5hY2ZhLnYyLkxpc3RDdXJyZW50U3RhdGVz",
            "UmVxdWVzdBooLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNTdGF0ZXNSZXNw",
            "b25zZSIcgtPkkwIWIhEvdjIvZHJpdmVyL3N0YXRlczoBKhKFAQoNTGlzdFVu",
            "aXRUeXBlcxIlLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdFR5cGVzUmVxdWVz",
            "dBomLmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdFR5cGVzUmVzcG9uc2UiJYLT",
            "5JMCHyIaL3YyL2RyaXZlci9saXN0OnVuaXRfdHlwZXM6ASoSfQoNUGVyZm9y",
            "bUFjdGlvbhIlLmRyaXZlcnMuYWNmYS52Mi5QZXJmb3JtQWN0aW9uUmVxdWVz",
            "dBomLmRyaXZlcnMuYWNmYS52Mi5QZXJmb3JtQWN0aW9uUmVzcG9uc2UiHYLT",
            "5JMCFyISL3YyL2RyaXZlci9wZXJmb3JtOgEqEoIBCgxEb3dubG9hZERhdGES",
            "JC5kcml2ZXJzLmFjZmEudjIuRG93bmxvYWREYXRhUmVxdWVzdBolLmRyaXZl",
            "cnMuYWNmYS52Mi5Eb3dubG9hZERhdGFSZXNwb25zZSIjgtPkkwIdIhgvdjIv",
            "ZHJpdmVyL2Rvd25sb2FkOmRhdGE6ASowARKfAQoVRG93bmxvYWRDb25maWd1",
            "cmF0aW9uEi0uZHJpdmVycy5hY2ZhLnYyLkRvd25sb2FkQ29uZmlndXJhdGlv",
            "blJlcXVlc3QaLi5kcml2ZXJzLmFjZmEudjIuRG93bmxvYWRDb25maWd1cmF0",
            "aW9uUmVzcG9uc2UiJYLT5JMCHyIaL3YyL2RyaXZlci9kb3dubG9hZDpjb25m",
            "aWc6ASowARKHAQoMQ3JlYXRlRGV2aWNlEiQuZHJpdmVycy5hY2ZhLnYyLkNy",
            "ZWF0ZURldmljZVJlcXVlc3QaLC5kcml2ZXJzLmFjZmEudjIuQ29uZmlndXJh",
            "dGlvbkNoYW5nZVJlc3BvbnNlIiOC0+STAh0iGC92Mi9kcml2ZXIvZGV2aWNl",
            "OmNyZWF0ZToBKhJ7CghBZGRVbml0cxIgLmRyaXZlcnMuYWNmYS52Mi5BZGRV",
            "bml0c1JlcXVlc3QaLC5kcml2ZXJzLmFjZmEudjIuQ29uZmlndXJhdGlvbkNo",
            "YW5nZVJlc3BvbnNlIh+C0+STAhkiFC92Mi9kcml2ZXIvdW5pdHM6YWRkOgEq",
            "EoQBCgtDaGFuZ2VVbml0cxIjLmRyaXZlcnMuYWNmYS52Mi5DaGFuZ2VVbml0",
            "c1JlcXVlc3QaLC5kcml2ZXJzLmFjZmEudjIuQ29uZmlndXJhdGlvbkNoYW5n",
            "ZVJlc3BvbnNlIiKC0+STAhwiFy92Mi9kcml2ZXIvdW5pdHM6Y2hhbmdlOgEq",
            "EoQBCgtSZW1vdmVVbml0cxIjLmRyaXZlcnMuYWNmYS52Mi5SZW1vdmVVbml0",
            "c1JlcXVlc3QaLC5kcml2ZXJzLmFjZmEudjIuQ29uZmlndXJhdGlvbkNoYW5n",
            "ZVJlc3BvbnNlIiKC0+STAhwiFy92Mi9kcml2ZXIvdW5pdHM6cmVtb3ZlOgEq",
            "Eo4BChNVcGxvYWRDb25maWd1cmF0aW9uEisuZHJpdmVycy5hY2ZhLnYyLlVw",
            "bG9hZENvbmZpZ3VyYXRpb25SZXF1ZXN0GhwuZHJpdmVycy5hY2ZhLnYyLlBy",
            "b2dyZXNzaW9uIiqC0+STAiQiHy92Mi9kcml2ZXIvdXBsb2FkOmNvbmZpZ3Vy",
            "YXRpb246ASowARJzCgpVcGxvYWREYXRhEiIuZHJpdmVycy5hY2ZhLnYyLlVw",
            "bG9hZERhdGFSZXF1ZXN0GhwuZHJpdmVycy5hY2ZhLnYyLlByb2dyZXNzaW9u",
            "IiGC0+STAhsiFi92Mi9kcml2ZXIvdXBsb2FkOmRhdGE6ASowARJzCgpJbXBv",
            "cnREYXRhEiIuZHJpdmVycy5hY2ZhLnYyLkltcG9ydERhdGFSZXF1ZXN0Ghwu",
            "ZHJpdmVycy5hY2ZhLnYyLlByb2dyZXNzaW9uIiGC0+STAhsiFi92Mi9kcml2",
            "ZXIvaW1wb3J0OmRhdGE6ASowARJhCg9Jbml0YWxpemVNb2R1bGUSJy5kcml2",
            "ZXJzLmFjZmEudjIuSW5pdGFsaXplTW9kdWxlUmVxdWVzdBoeLmRyaXZlcnMu",
            "YWNmYS52Mi5Nb2R1bGVNZXNzYWdlIgOIAgEwARJhChBMaXN0VW5pdHNGYWN0",
            "b3J5Eh0uZHJpdmVycy5hY2ZhLnYyLlVuaXRzUmVxdWVzdBopLmRyaXZlcnMu",
            "YWNmYS52Mi5MaXN0VW5pdHNGYWN0b3J5UmVzcG9uc2UiA4gCARJhChBMaXN0",
            "VW5pdHNBY3Rpb25zEh0uZHJpdmVycy5hY2ZhLnYyLlVuaXRzUmVxdWVzdBop",
            "LmRyaXZlcnMuYWNmYS52Mi5MaXN0VW5pdHNBY3Rpb25zUmVzcG9uc2UiA4gC",
            "ARJvChdMaXN0VW5pdHNWaXN1YWxpemF0aW9ucxIdLmRyaXZlcnMuYWNmYS52",
            "Mi5Vbml0c1JlcXVlc3QaMC5kcml2ZXJzLmFjZmEudjIuTGlzdFVuaXRzVmlz",
            "dWFsaXphdGlvbnNSZXNwb25zZSIDiAIBEl8KD0xpc3RVbml0c0V2ZW50cxId",
            "LmRyaXZlcnMuYWNmYS52Mi5Vbml0c1JlcXVlc3QaKC5kcml2ZXJzLmFjZmEu",
            "djIuTGlzdFVuaXRzRXZlbnRzUmVzcG9uc2UiA4gCARJfCg9MaXN0VW5pdHNT",
            "dGF0ZXMSHS5kcml2ZXJzLmFjZmEudjIuVW5pdHNSZXF1ZXN0GiguZHJpdmVy",
            "cy5hY2ZhLnYyLkxpc3RVbml0c1N0YXRlc1Jlc3BvbnNlIgOIAgESYQoRTGlz",
            "dEN1cnJlbnRTdGF0ZXMSHS5kcml2ZXJzLmFjZmEudjIuVW5pdHNSZXF1ZXN0",
            "GiguZHJpdmVycy5hY2ZhLnYyLkxpc3RVbml0c1N0YXRlc1Jlc3BvbnNlIgOI",
            "AgFCEVoPZHJpdmVycy5hY2ZhLnYyYgZwcm90bzM="));
      // The dependency array supplies the already built descriptors for Empty, the API
      // annotations, Wrappers, Timestamp and Duration, whose types the messages refer to. The
      // outer GeneratedClrTypeInfo holds the five top-level enums, no extensions, and one entry
      // per message. Each entry gives the class, its parser, its property names in field order,
      // its oneof names, its nested enums, its extensions and its nested messages. For example,
      // RangeConstraint has twelve properties across three oneofs (Min, Max and Default). State
      // has the nested enum EStateType. UnitsRequest nests UnitType and Unit. ListUnitTypesRequest
      // passes null because it has no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Drivers.Ixraren.V2.EUnitStatus), typeof(global::Drivers.Ixraren.V2.EUnitType), typeof(global::Drivers.Ixraren.V2.EEventPhase), typeof(global::Drivers.Ixraren.V2.ELogLevel), typeof(global::Drivers.Ixraren.V2.EUnitDisplayMode), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.RangeConstraint), global::Drivers.Ixraren.V2.RangeConstraint.Parser, new[]{ "MinInt", "MinDouble", "MinInt64", "MinUint64", "MaxInt", "MaxDouble", "MaxInt64", "MaxUint64", "DefaultInt", "DefaultDouble", "DefaultInt64", "DefaultUint64" }, new[]{ "Min", "Max", "Default" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PropertyDescriptorGroup), global::Drivers.Ixraren.V2.PropertyDescriptorGroup.Parser, new[]{ "Properties" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UidDescriptor), global::Drivers.Ixraren.V2.UidDescriptor.Parser, new[]{ "Uid" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UidDescriptorGroup), global::Drivers.Ixraren.V2.UidDescriptorGroup.Parser, new[]{ "Uids" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.EnumerationConstraintsItem), global::Drivers.Ixraren.V2.EnumerationConstraintsItem.Parser, new[]{ "Name", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64", "ValuePropertyGroup", "Traits", "Properties" }, new[]{ "Value" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.EnumerationConstraints), global::Drivers.Ixraren.V2.EnumerationConstraints.Parser, new[]{ "Items", "DefaultString", "DefaultInt32", "DefaultDouble", "DefaultBool", "DefaultInt64", "DefaultUint64", "ValuePropertyGroup" }, new[]{ "Default" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.SingleReferenceConstraint), global::Drivers.Ixraren.V2.SingleReferenceConstraint.Parser, new[]{ "ScopeInternalType", "CriteriaTypes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.SingleReferenceConstraint.Types.Type), global::Drivers.Ixraren.V2.SingleReferenceConstraint.Types.Type.Parser, new[]{ "CriteriaType", "CriteriaInternalType" }, new[]{ "Criteria" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.MultipleReferenceConstraint), global::Drivers.Ixraren.V2.MultipleReferenceConstraint.Parser, new[]{ "ScopeInternalType", "CriteriaTypes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.MultipleReferenceConstraint.Types.Type), global::Drivers.Ixraren.V2.MultipleReferenceConstraint.Types.Type.Parser, new[]{ "CriteriaType", "CriteriaInternalType" }, new[]{ "Criteria" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.StringListValue), global::Drivers.Ixraren.V2.StringListValue.Parser, new[]{ "Values" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PropertyDescriptor), global::Drivers.Ixraren.V2.PropertyDescriptor.Parser, new[]{ "Id", "Name", "Description", "Category", "Type", "Readonly", "Internal", "DisplayValue", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64", "ValueProperties", "RangeConstraint", "EnumConstraint", "SingleReference", "MultipleReferences", "StringListValue" }, new[]{ "Value", "Constraints" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.RepositoryMetaInformation), global::Drivers.Ixraren.V2.RepositoryMetaInformation.Parser, new[]{ "Attributes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.RepositoryMetaInformation.Types.Attribute), global::Drivers.Ixraren.V2.RepositoryMetaInformation.Types.Attribute.Parser, new[]{ "Name", "Value" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PropertyCategoryDescriptor), global::Drivers.Ixraren.V2.PropertyCategoryDescriptor.Parser, new[]{ "Categories" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PropertyCategoryDescriptor.Types.Category), global::Drivers.Ixraren.V2.PropertyCategoryDescriptor.Types.Category.Parser, new[]{ "Name", "RepositoryMetaInformation" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ResetOperation), global::Drivers.Ixraren.V2.ResetOperation.Parser, new[]{ "Id", "DisplayName" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UnitDescriptor), global::Drivers.Ixraren.V2.UnitDescriptor.Parser, new[]{ "Uid", "DisplayId", "Type", "LocalizedType", "DisplayName", "Properties", "Traits", "ResetOperations", "Units", "DestructionArgs", "Status", "OpaqueParams", "InternalType", "LocalizedInternalType", "PropertyCategory" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Device), global::Drivers.Ixraren.V2.Device.Parser, new[]{ "Vendor", "Model", "Firmware", "Obsolete" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.DeviceUnit), global::Drivers.Ixraren.V2.DeviceUnit.Parser, new[]{ "InternalType", "Device" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Unit), global::Drivers.Ixraren.V2.Unit.Parser, new[]{ "Uid", "DeviceUnit" }, new[]{ "Value" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.State), global::Drivers.Ixraren.V2.State.Parser, new[]{ "Id", "Name", "Type" }, null, new[]{ typeof(global::Drivers.Ixraren.V2.State.Types.EStateType) }, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Icon), global::Drivers.Ixraren.V2.Icon.Parser, new[]{ "Id", "Image" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.IconGroup), global::Drivers.Ixraren.V2.IconGroup.Parser, new[]{ "Items" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Line), global::Drivers.Ixraren.V2.Line.Parser, new[]{ "Id", "Color", "Width", "Pattern" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.LineGroup), global::Drivers.Ixraren.V2.LineGroup.Parser, new[]{ "Items" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Area), global::Drivers.Ixraren.V2.Area.Parser, new[]{ "Id", "Color", "Pattern" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.AreaGroup), global::Drivers.Ixraren.V2.AreaGroup.Parser, new[]{ "Items" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Text), global::Drivers.Ixraren.V2.Text.Parser, new[]{ "Id" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.TextGroup), global::Drivers.Ixraren.V2.TextGroup.Parser, new[]{ "Items" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Visualization), global::Drivers.Ixraren.V2.Visualization.Parser, new[]{ "Id", "Name", "Icons", "Lines", "Areas", "Texts" }, new[]{ "Value" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Event), global::Drivers.Ixraren.V2.Event.Parser, new[]{ "Id", "Name", "Params" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Action), global::Drivers.Ixraren.V2.Action.Parser, new[]{ "Id", "Name", "Input", "Output" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.InitalizeModuleRequest), global::Drivers.Ixraren.V2.InitalizeModuleRequest.Parser, new[]{ "EnvironmentPath", "LogLevel", "LocalizationLanguage" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.InitializeModuleRequest), global::Drivers.Ixraren.V2.InitializeModuleRequest.Parser, new[]{ "EnvironmentPath", "LogLevel", "LocalizationLanguage" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.LogMessage), global::Drivers.Ixraren.V2.LogMessage.Parser, new[]{ "Level", "File", "Line", "Function", "Message" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ModuleEvent), global::Drivers.Ixraren.V2.ModuleEvent.Parser, new[]{ "Uid", "DisplayName", "Timestamp", "Event", "State", "Status", "Phase", "Description", "LocalizedString", "InternalType", "Flags" }, new[]{ "Data" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ModuleEvent.Types.Flags), global::Drivers.Ixraren.V2.ModuleEvent.Types.Flags.Parser, new[]{ "EVENTSKIPINDB" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ModuleEventPackage), global::Drivers.Ixraren.V2.ModuleEventPackage.Parser, new[]{ "Events" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.StatisticMessage), global::Drivers.Ixraren.V2.StatisticMessage.Parser, new[]{ "Measurement", "Endpoint", "Ttl", "Hint", "Labels", "ValueInt32", "ValueUint32", "ValueInt64", "ValueUint64", "ValueDouble" }, new[]{ "Value" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.StatisticMessage.Types.Label), global::Drivers.Ixraren.V2.StatisticMessage.Types.Label.Parser, new[]{ "Name", "Value" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.StatisticMessagePackage), global::Drivers.Ixraren.V2.StatisticMessagePackage.Parser, new[]{ "Statistics" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ModuleMessage), global::Drivers.Ixraren.V2.ModuleMessage.Parser, new[]{ "Log", "Event", "EventPackage", "StatisticPackage" }, new[]{ "Value" }, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListDevicesDescriptionRequest), global::Drivers.Ixraren.V2.ListDevicesDescriptionRequest.Parser, new[]{ "Devices" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListDevicesDescriptionResponse), global::Drivers.Ixraren.V2.ListDevicesDescriptionResponse.Parser, new[]{ "Devices" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.DownloadDataRequest), global::Drivers.Ixraren.V2.DownloadDataRequest.Parser, new[]{ "DataId" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.DownloadDataResponse), global::Drivers.Ixraren.V2.DownloadDataResponse.Parser, new[]{ "Data", "DataId" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.DownloadConfigurationRequest), global::Drivers.Ixraren.V2.DownloadConfigurationRequest.Parser, new[]{ "Uid" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.DownloadConfigurationResponse), global::Drivers.Ixraren.V2.DownloadConfigurationResponse.Parser, new[]{ "ParentUid", "Unit" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.CreateDeviceRequest), global::Drivers.Ixraren.V2.CreateDeviceRequest.Parser, new[]{ "Device", "Configuration" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.AddUnitsRequest), global::Drivers.Ixraren.V2.AddUnitsRequest.Parser, new[]{ "ParentUid", "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ChangeUnitsRequest), global::Drivers.Ixraren.V2.ChangeUnitsRequest.Parser, new[]{ "Changed" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ChangeUnitsRequest.Types.ChangeUnit), global::Drivers.Ixraren.V2.ChangeUnitsRequest.Types.ChangeUnit.Parser, new[]{ "Uid", "Properties" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.RemoveUnitsRequest), global::Drivers.Ixraren.V2.RemoveUnitsRequest.Parser, new[]{ "Removed" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.RemoveUnitsRequest.Types.RemoveUnit), global::Drivers.Ixraren.V2.RemoveUnitsRequest.Types.RemoveUnit.Parser, new[]{ "Uid", "DestructionArgs" }, null, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ConfigurationChangeResponse), global::Drivers.Ixraren.V2.ConfigurationChangeResponse.Parser, new[]{ "Successed", "Failed" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsActionsRequest), global::Drivers.Ixraren.V2.ListUnitsActionsRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsActionsResponse), global::Drivers.Ixraren.V2.ListUnitsActionsResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsActionsResponse.Types.UnitAction), global::Drivers.Ixraren.V2.ListUnitsActionsResponse.Types.UnitAction.Parser, new[]{ "Uid", "Unit", "Actions" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsRequest), global::Drivers.Ixraren.V2.ListUnitsRequest.Parser, new[]{ "UnitUids", "DisplayMode" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsResponse), global::Drivers.Ixraren.V2.ListUnitsResponse.Parser, new[]{ "Units", "UnreachableObjects", "NotFoundObjects" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsFactoryRequest), global::Drivers.Ixraren.V2.ListUnitsFactoryRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsFactoryResponse), global::Drivers.Ixraren.V2.ListUnitsFactoryResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsFactoryResponse.Types.UnitFactory), global::Drivers.Ixraren.V2.ListUnitsFactoryResponse.Types.UnitFactory.Parser, new[]{ "Uid", "Unit", "Factory" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsVisualizationsRequest), global::Drivers.Ixraren.V2.ListUnitsVisualizationsRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsVisualizationsResponse), global::Drivers.Ixraren.V2.ListUnitsVisualizationsResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsVisualizationsResponse.Types.UnitVisualizations), global::Drivers.Ixraren.V2.ListUnitsVisualizationsResponse.Types.UnitVisualizations.Parser, new[]{ "Uid", "Unit", "Visualizations" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsEventsRequest), global::Drivers.Ixraren.V2.ListUnitsEventsRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsEventsResponse), global::Drivers.Ixraren.V2.ListUnitsEventsResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsEventsResponse.Types.UnitEvents), global::Drivers.Ixraren.V2.ListUnitsEventsResponse.Types.UnitEvents.Parser, new[]{ "Uid", "Unit", "Events" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsStatesRequest), global::Drivers.Ixraren.V2.ListUnitsStatesRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListCurrentStatesRequest), global::Drivers.Ixraren.V2.ListCurrentStatesRequest.Parser, new[]{ "Units" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsStatesResponse), global::Drivers.Ixraren.V2.ListUnitsStatesResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitsStatesResponse.Types.UnitStates), global::Drivers.Ixraren.V2.ListUnitsStatesResponse.Types.UnitStates.Parser, new[]{ "Uid", "Unit", "States" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PerformActionRequest), global::Drivers.Ixraren.V2.PerformActionRequest.Parser, new[]{ "Uid", "Id", "Properties" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.PerformActionResponse), global::Drivers.Ixraren.V2.PerformActionResponse.Parser, new[]{ "ErrorMessage", "Properties" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UnitsRequest), global::Drivers.Ixraren.V2.UnitsRequest.Parser, new[]{ "Units" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UnitsRequest.Types.UnitType), global::Drivers.Ixraren.V2.UnitsRequest.Types.UnitType.Parser, new[]{ "InternalType", "Device" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UnitsRequest.Types.Unit), global::Drivers.Ixraren.V2.UnitsRequest.Types.Unit.Parser, new[]{ "Uid", "UnitType" }, new[]{ "Value" }, null, null, null)})
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UnitTypeInfo), global::Drivers.Ixraren.V2.UnitTypeInfo.Parser, new[]{ "Name", "DisplayName" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitTypesRequest), global::Drivers.Ixraren.V2.ListUnitTypesRequest.Parser, null, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ListUnitTypesResponse), global::Drivers.Ixraren.V2.ListUnitTypesResponse.Parser, new[]{ "Items" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UploadConfigurationRequest), global::Drivers.Ixraren.V2.UploadConfigurationRequest.Parser, new[]{ "Uid" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.UploadDataRequest), global::Drivers.Ixraren.V2.UploadDataRequest.Parser, new[]{ "Uid" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.ImportDataRequest), global::Drivers.Ixraren.V2.ImportDataRequest.Parser, new[]{ "Uid" }, null, null, null, null)
            , new pbr::GeneratedClrTypeInfo(typeof(global::Drivers.Ixraren.V2.Progression), global::Drivers.Ixraren.V2.Progression.Parser, new[]{ "Percentage", "IsDone", "IsError", "Description" }, null, null, null, null)
          }));
    }

  }
}

#endregion Designer generated code
