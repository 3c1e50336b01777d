/*
 * Builds the protobuf file descriptor for the message types of a unit-inspection protocol and
 * exposes it through a read-only static property. The static constructor joins a set of Base64
 * fragments and decodes them into the serialized descriptor bytes. It then passes those bytes to
 * FileDescriptor.FromGeneratedCode, together with the descriptors of the two protobuf files this
 * one imports and a table that ties each C# message class to its parser, property names, oneof
 * names, nested enums and nested message types. The result is stored once in a private static
 * field. Every later read of Descriptor returns that same instance, so reflection over these
 * messages, such as field lookup by name or JSON formatting, depends on this one initialization
 * succeeding.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Ixraren {

  /// <summary>Holder for reflection information of the IXRAREN service protocol</summary>
  public static class IxrarenServiceReflection {

    #region Descriptor
    /// <summary>File descriptor of the IXRAREN service protocol</summary>
    public static pbr::FileDescriptor Descriptor {
      // Any read of this property first causes the runtime to run the static constructor, because
      // the class declares one explicitly. Callers therefore never see the field before it is
      // assigned. If the constructor threw, each access raises a TypeInitializationException
      // instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Written exactly once, at the end of the static constructor, and never reassigned afterwards.
    /// The runtime makes type initialization happen once and blocks other threads until it
    /// finishes, so concurrent first readers all observe the same fully built descriptor.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Runs once per application domain, before the first access to any member of this class. The
    /// whole descriptor is built eagerly here, including the resolution of the two imported files'
    /// descriptors. A failure at any step leaves the class permanently unusable for the rest of the
    /// process.
    /// </summary>
    static IxrarenServiceReflection() {
      // The fragments are concatenated in order before decoding. A fragment boundary therefore
      // does not need to fall on a four-character Base64 group; only the complete joined string
      // must be valid Base64. Reordering, dropping or editing any fragment changes the decoded
      // bytes. A malformed result makes Convert throw a FormatException during type
      // initialization. A string that still decodes but no longer matches the type table below
      // fails inside FromGeneratedCode instead.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiNheHhvbnNvZnQvYmwvYWNmYS9BY2ZhU2VydmljZS5wcm90bxIRYXh4b25z",
            "b2Z0LmJsLmFjZmEaHmdvb2dsZS9wcm90b2J1Zi93cmFwcGVycy5wcm90bxoX",
            "Z29vZ2xlL3JwYy9zdGF0dXMucHJvdG8itgIKD1JhbmdlQ29uc3RyYWludBIR",
            "CgdtaW5faW50GAEgASgFSAASFAoKbWluX2RvdWJsZRgCIAEoAUgAEhMKCW1p",
            "bl9pbnQ2NBgDIAEoA0gAEhQKCm1pbl91aW50NjQYBCABKARIABIRCgdtYXhf",
            "aW50GAogASgFSAESFAoKbWF4X2RvdWJsZRgLIAEoAUgBEhMKCW1heF9pbnQ2",
            "NBgMIAEoA0gBEhQKCm1heF91aW50NjQYDSABKARIARIVCgtkZWZhdWx0X2lu",
            "dBgUIAEoBUgCEhgKDmRlZmF1bHRfZG91YmxlGBUgASgBSAISFwoNZGVmYXVs",
            "dF9pbnQ2NBgWIAEoA0gCEhgKDmRlZmF1bHRfdWludDY0GBcgASgESAJCBQoD",
            "bWluQgUKA21heEIJCgdkZWZhdWx0IlQKF1Byb3BlcnR5RGVzY3JpcHRvckdy",
            "b3VwEjkKCnByb3BlcnRpZXMYASADKAsyJS5heHhvbnNvZnQuYmwuYWNmYS5Q",
            "cm9wZXJ0eURlc2NyaXB0b3Ii/QIKGkVudW1lcmF0aW9uQ29uc3RyYWludHNJ",
            "dGVtEgwKBG5hbWUYASABKAkSFgoMdmFsdWVfc3RyaW5nGBQgASgJSAASFQoL",
            "dmFsdWVfaW50MzIYFSABKAVIABIWCgx2YWx1ZV9kb3VibGUYFiABKAFIABIU",
            "Cgp2YWx1ZV9ib29sGBcgASgISAASFQoLdmFsdWVfaW50NjQYGCABKANIABIW",
            "Cgx2YWx1ZV91aW50NjQYGSABKARIABJKChR2YWx1ZV9wcm9wZXJ0eV9ncm91",
            "cBgaIAEoCzIqLmF4eG9uc29mdC5ibC5hY2ZhLlByb3BlcnR5RGVzY3JpcHRv",
            "ckdyb3VwSAASNQoGdHJhaXRzGAIgAygLMiUuYXh4b25zb2Z0LmJsLmFjZmEu",
            "UHJvcGVydHlEZXNjcmlwdG9yEjkKCnByb3BlcnRpZXMYMiADKAsyJS5heHhv",
            "bnNvZnQuYmwuYWNmYS5Qcm9wZXJ0eURlc2NyaXB0b3JCBwoFdmFsdWUixQIK",
            "FkVudW1lcmF0aW9uQ29uc3RyYWludHMSPAoFaXRlbXMYASADKAsyLS5heHhv",
            "bnNvZnQuYmwuYWNmYS5FbnVtZXJhdGlvbkNvbnN0cmFpbnRzSXRlbRIYCg5k",
            "ZWZhdWx0X3N0cmluZxgUIAEoCUgAEhcKDWRlZmF1bHRfaW50MzIYFSABKAVI",
            "ABIYCg5kZWZhdWx0X2RvdWJsZRgWIAEoAUgAEhYKDGRlZmF1bHRfYm9vbBgX",
            "IAEoCEgAEhcKDWRlZmF1bHRfaW50NjQYGCABKANIABIYCg5kZWZhdWx0X3Vp",
            "bnQ2NBgZIAEoBEgAEkoKFHZhbHVlX3Byb3BlcnR5X2dyb3VwGBogASgLMiou",
            "YXh4b25zb2Z0LmJsLmFjZmEuUHJvcGVydHlEZXNjcmlwdG9yR3JvdXBIAEIJ",
            "CgdkZWZhdWx0IroEChJQcm9wZXJ0eURlc2NyaXB0b3ISCgoCaWQYASABKAkS",
            "DAoEbmFtZRgCIAEoCRITCgtkZXNjcmlwdGlvbhgFIAEoCRIQCghjYXRlZ29y",
            "eRgIIAEoCRIMCgR0eXBlGAMgASgJEhAKCHJlYWRvbmx5GAQgASgIEhAKCGlu",
            "dGVybmFsGAYgASgIEjMKDWRpc3BsYXlfdmFsdWUYByABKAsyHC5nb29nbGUu",
            "cHJvdG9idWYuU3RyaW5nVmFsdWUSFgoMdmFsdWVfc3RyaW5nGBQgASgJSAAS",
            "FQoLdmFsdWVfaW50MzIYFSABKAVIABIWCgx2YWx1ZV9kb3VibGUYFiABKAFI",
            "ABIUCgp2YWx1ZV9ib29sGBcgASgISAASFQoLdmFsdWVfaW50NjQYHCABKANI",
            "ABIWCgx2YWx1ZV91aW50NjQYHSABKARIABJGChB2YWx1ZV9wcm9wZXJ0aWVz",
            "GDEgASgLMiouYXh4b25zb2Z0LmJsLmFjZmEuUHJvcGVydHlEZXNjcmlwdG9y",
            "R3JvdXBIABI+ChByYW5nZV9jb25zdHJhaW50GDIgASgLMiIuYXh4b25zb2Z0",
            "LmJsLmFjZmEuUmFuZ2VDb25zdHJhaW50SAESRAoPZW51bV9jb25zdHJhaW50",
            "GDMgASgLMikuYXh4b25zb2Z0LmJsLmFjZmEuRW51bWVyYXRpb25Db25zdHJh",
            "aW50c0gBQgcKBXZhbHVlQg0KC2NvbnN0cmFpbnRzSgQIGBAcSgQIHhAoIoQB",
            "ChdMaXN0VW5pdHNBY3Rpb25zUmVxdWVzdBI+CgVpdGVtcxgBIAMoCzIvLmF4",
            "eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0c0FjdGlvbnNSZXF1ZXN0LlVuaXQS",
            "FAoMcG9ydGlvbl9zaXplGAIgASgFGhMKBFVuaXQSCwoDdWlkGAEgASgJIo8B",
            "CgZBY3Rpb24SCgoCaWQYASABKAkSDAoEbmFtZRgCIAEoCRI0CgVpbnB1dBgD",
            "IAMoCzIlLmF4eG9uc29mdC5ibC5hY2ZhLlByb3BlcnR5RGVzY3JpcHRvchI1",
            "CgZvdXRwdXQYBCADKAsyJS5heHhvbnNvZnQuYmwuYWNmYS5Qcm9wZXJ0eURl",
            "c2NyaXB0b3IiuwEKGExpc3RVbml0c0FjdGlvbnNSZXNwb25zZRJFCgVpdGVt",
            "cxgBIAMoCzI2LmF4eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0c0FjdGlvbnNS",
            "ZXNwb25zZS5Vbml0QWN0aW9uEhEKCW1vcmVfZGF0YRgCIAEoCBpFCgpVbml0",
            "QWN0aW9uEgsKA3VpZBgBIAEoCRIqCgdhY3Rpb25zGAIgAygLMhkuYXh4b25z",
            "b2Z0LmJsLmFjZmEuQWN0aW9uIpIBCh5MaXN0VW5pdHNWaXN1YWxpemF0aW9u",
            "c1JlcXVlc3QSRQoFaXRlbXMYASADKAsyNi5heHhvbnNvZnQuYmwuYWNmYS5M",
            "aXN0VW5pdHNWaXN1YWxpemF0aW9uc1JlcXVlc3QuVW5pdBIUCgxwb3J0aW9u",
            "X3NpemUYAiABKAUaEwoEVW5pdBILCgN1aWQYASABKAkiIQoESWNvbhIKCgJp",
            "ZBgBIAEoCRINCgVpbWFnZRgCIAEoCSIzCglJY29uR3JvdXASJgoFaXRlbXMY",
            "ASADKAsyFy5heHhvbnNvZnQuYmwuYWNmYS5JY29uIkEKBExpbmUSCgoCaWQY",
            "ASABKAkSDQoFY29sb3IYAiABKAkSDQoFd2lkdGgYAyABKAkSDwoHcGF0dGVy",
            "bhgEIAEoCSIzCglMaW5lR3JvdXASJgoFaXRlbXMYASADKAsyFy5heHhvbnNv",
            "ZnQuYmwuYWNmYS5MaW5lIjIKBEFyZWESCgoCaWQYASABKAkSDQoFY29sb3IY",
            "AiABKAkSDwoHcGF0dGVybhgDIAEoCSIzCglBcmVhR3JvdXASJgoFaXRlbXMY",
            "ASADKAsyFy5heHhvbnNvZnQuYmwuYWNmYS5BcmVhIhIKBFRleHQSCgoCaWQY",
            "ASABKAkiGgoJVGV4dEdyb3VwEg0KBWl0ZW1zGAEgAygJIu4BCg1WaXN1YWxp",
            "emF0aW9uEgoKAmlkGAEgASgJEgwKBG5hbWUYAiABKAkSLQoFaWNvbnMYCiAB",
            "KAsyHC5heHhvbnNvZnQuYmwuYWNmYS5JY29uR3JvdXBIABItCgVsaW5lcxgL",
            "IAEoCzIcLmF4eG9uc29mdC5ibC5hY2ZhLkxpbmVHcm91cEgAEi0KBWFyZWFz",
            "GAwgASgLMhwuYXh4b25zb2Z0LmJsLmFjZmEuQXJlYUdyb3VwSAASLQoFdGV4",
            "dHMYDSABKAsyHC5heHhvbnNvZnQuYmwuYWNmYS5UZXh0R3JvdXBIAEIHCgV2",
            "YWx1ZSLnAQofTGlzdFVuaXRzVmlzdWFsaXphdGlvbnNSZXNwb25zZRJUCgVp",
            "dGVtcxgBIAMoCzJFLmF4eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0c1Zpc3Vh",
            "bGl6YXRpb25zUmVzcG9uc2UuVW5pdFZpc3VhbGl6YXRpb25zEhEKCW1vcmVf",
            "ZGF0YRgCIAEoCBpbChJVbml0VmlzdWFsaXphdGlvbnMSCwoDdWlkGAEgASgJ",
            "EjgKDnZpc3VhbGl6YXRpb25zGAIgAygLMiAuYXh4b25zb2Z0LmJsLmFjZmEu",
            "VmlzdWFsaXphdGlvbiKCAQoWTGlzdFVuaXRzRXZlbnRzUmVxdWVzdBI9CgVp",
            "dGVtcxgBIAMoCzIuLmF4eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0c0V2ZW50",
            "c1JlcXVlc3QuVW5pdBIUCgxwb3J0aW9uX3NpemUYAiABKAUaEwoEVW5pdBIL",
            "CgN1aWQYASABKAkiWAoFRXZlbnQSCgoCaWQYASABKAkSDAoEbmFtZRgCIAEo",
            "CRI1CgZwYXJhbXMYBCADKAsyJS5heHhvbnNvZnQuYmwuYWNmYS5Qcm9wZXJ0",
            "eURlc2NyaXB0b3IitwEKF0xpc3RVbml0c0V2ZW50c1Jlc3BvbnNlEkQKBWl0",
            "ZW1zGAEgAygLMjUuYXh4b25zb2Z0LmJsLmFjZmEuTGlzdFVuaXRzRXZlbnRz",
            "UmVzcG9uc2UuVW5pdEV2ZW50cxIRCgltb3JlX2RhdGEYAiABKAgaQwoKVW5p",
            "dEV2ZW50cxILCgN1aWQYASABKAkSKAoGZXZlbnRzGAIgAygLMhguYXh4b25z",
            "b2Z0LmJsLmFjZmEuRXZlbnQi8gEKFkxpc3RVbml0c1N0YXRlc1JlcXVlc3QS",
            "PQoFaXRlbXMYASADKAsyLi5heHhvbnNvZnQuYmwuYWNmYS5MaXN0VW5pdHNT",
            "dGF0ZXNSZXF1ZXN0LlVuaXQSFAoMcG9ydGlvbl9zaXplGAIgASgFGlgKBFVu",
            "aXQSCwoDdWlkGAEgASgJEkMKBG1vZGUYAiABKA4yNS5heHhvbnNvZnQuYmwu",
            "YWNmYS5MaXN0VW5pdHNTdGF0ZXNSZXF1ZXN0LkVTdGF0ZXNNb2RlIikKC0VT",
            "dGF0ZXNNb2RlEgoKBlNNX0FMTBAAEg4KClNNX0NVUlJFTlQQASKfAQoFU3Rh",
            "dGUSCgoCaWQYASABKAkSDAoEbmFtZRgCIAEoCRIxCgR0eXBlGAMgASgOMiMu",
            "YXh4b25zb2Z0LmJsLmFjZmEuU3RhdGUuRVN0YXRlVHlwZSJJCgpFU3RhdGVU",
            "eXBlEg0KCVNUX05PUk1BTBAAEg4KClNUX1dBUk5JTkcQARIMCghTVF9BTEFS",
            "TRACEg4KClNUX0ZBSUxVUkUQAyK3AQoXTGlzdFVuaXRzU3RhdGVzUmVzcG9u",
            "c2USRAoFaXRlbXMYASADKAsyNS5heHhvbnNvZnQuYmwuYWNmYS5MaXN0VW5p",
            "dHNTdGF0ZXNSZXNwb25zZS5Vbml0U3RhdGVzEhEKCW1vcmVfZGF0YRgCIAEo",
            "CBpDCgpVbml0U3RhdGVzEgsKA3VpZBgBIAEoCRIoCgZzdGF0ZXMYAiADKAsy",
            "GC5heHhvbnNvZnQuYmwuYWNmYS5TdGF0ZSIyCgxVbml0VHlwZUluZm8SDAoE",
            "bmFtZRgBIAEoCRIUCgxkaXNwbGF5X25hbWUYAiABKAkiJQoUTGlzdFVuaXRU",
            "eXBlc1JlcXVlc3QSDQoFbm9kZXMYASADKAki5gEKFUxpc3RVbml0VHlwZXNS",
            "ZXNwb25zZRIuCgVpdGVtcxgBIAMoCzIfLmF4eG9uc29mdC5ibC5hY2ZhLlVu",
            "aXRUeXBlSW5mbxJTChF1bmF2YWlsYWJsZV9ub2RlcxgCIAMoCzI4LmF4eG9u",
            "c29mdC5ibC5hY2ZhLkxpc3RVbml0VHlwZXNSZXNwb25zZS5VbmF2YWlsYWJs",
            "ZU5vZGUaSAoPVW5hdmFpbGFibGVOb2RlEgwKBG5vZGUYASABKAkSJwoLcnBj",
            "X2ZhaWx1cmUYAiABKAsyEi5nb29nbGUucnBjLlN0YXR1cyJqChRQZXJmb3Jt",
            "QWN0aW9uUmVxdWVzdBILCgN1aWQYASABKAkSCgoCaWQYAiABKAkSOQoKcHJv",
            "cGVydGllcxgDIAMoCzIlLmF4eG9uc29mdC5ibC5hY2ZhLlByb3BlcnR5RGVz",
            "Y3JpcHRvciJpChVQZXJmb3JtQWN0aW9uUmVzcG9uc2USFQoNZXJyb3JfbWVz",
            "c2FnZRgBIAEoCRI5Cgpwcm9wZXJ0aWVzGAIgAygLMiUuYXh4b25zb2Z0LmJs",
            "LmFjZmEuUHJvcGVydHlEZXNjcmlwdG9yIjMKE0Rvd25sb2FkRGF0YVJlcXVl",
            "c3QSCwoDdWlkGAEgASgJEg8KB2RhdGFfaWQYAiADKAkiNQoURG93bmxvYWRE",
            "YXRhUmVzcG9uc2USDAoEZGF0YRgBIAEoDBIPCgdkYXRhX2lkGAIgASgJMoQG",
            "CgtBY2ZhU2VydmljZRJtChBMaXN0VW5pdHNBY3Rpb25zEiouYXh4b25zb2Z0",
            "LmJsLmFjZmEuTGlzdFVuaXRzQWN0aW9uc1JlcXVlc3QaKy5heHhvbnNvZnQu",
            "YmwuYWNmYS5MaXN0VW5pdHNBY3Rpb25zUmVzcG9uc2UwARKCAQoXTGlzdFVu",
            "aXRzVmlzdWFsaXphdGlvbnMSMS5heHhvbnNvZnQuYmwuYWNmYS5MaXN0VW5p",
            "dHNWaXN1YWxpemF0aW9uc1JlcXVlc3QaMi5heHhvbnNvZnQuYmwuYWNmYS5M",
            "aXN0VW5pdHNWaXN1YWxpemF0aW9uc1Jlc3BvbnNlMAESagoPTGlzdFVuaXRz",
            "RXZlbnRzEikuYXh4b25zb2Z0LmJsLmFjZmEuTGlzdFVuaXRzRXZlbnRzUmVx",
            "dWVzdBoqLmF4eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0c0V2ZW50c1Jlc3Bv",
            "bnNlMAESagoPTGlzdFVuaXRzU3RhdGVzEikuYXh4b25zb2Z0LmJsLmFjZmEu",
            "TGlzdFVuaXRzU3RhdGVzUmVxdWVzdBoqLmF4eG9uc29mdC5ibC5hY2ZhLkxp",
            "c3RVbml0c1N0YXRlc1Jlc3BvbnNlMAESYgoNTGlzdFVuaXRUeXBlcxInLmF4",
            "eG9uc29mdC5ibC5hY2ZhLkxpc3RVbml0VHlwZXNSZXF1ZXN0GiguYXh4b25z",
            "b2Z0LmJsLmFjZmEuTGlzdFVuaXRUeXBlc1Jlc3BvbnNlEmIKDVBlcmZvcm1B",
            "Y3Rpb24SJy5heHhvbnNvZnQuYmwuYWNmYS5QZXJmb3JtQWN0aW9uUmVxdWVz",
            "dBooLmF4eG9uc29mdC5ibC5hY2ZhLlBlcmZvcm1BY3Rpb25SZXNwb25zZRJh",
            "CgxEb3dubG9hZERhdGESJi5heHhvbnNvZnQuYmwuYWNmYS5Eb3dubG9hZERh",
            "dGFSZXF1ZXN0GicuYXh4b25zb2Z0LmJsLmFjZmEuRG93bmxvYWREYXRhUmVz",
            "cG9uc2UwAUIhWh9iaXRidWNrZXQub3JnL0F4eG9uc29mdC9ibC9hY2ZhYgZw",
            "cm90bzM="));
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Rpc.StatusReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.RangeConstraint), global::Norvivio.Bl.Ixraren.RangeConstraint.Parser, new[]{ "MinInt", "MinDouble", "MinInt64", "MinUint64", "MaxInt", "MaxDouble", "MaxInt64", "MaxUint64", "DefaultInt", "DefaultDouble", "DefaultInt64", "DefaultUint64" }, new[]{ "Min", "Max", "Default" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.PropertyDescriptorGroup), global::Norvivio.Bl.Ixraren.PropertyDescriptorGroup.Parser, new[]{ "Properties" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.EnumerationConstraintsItem), global::Norvivio.Bl.Ixraren.EnumerationConstraintsItem.Parser, new[]{ "Name", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64", "ValuePropertyGroup", "Traits", "Properties" }, new[]{ "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.EnumerationConstraints), global::Norvivio.Bl.Ixraren.EnumerationConstraints.Parser, new[]{ "Items", "DefaultString", "DefaultInt32", "DefaultDouble", "DefaultBool", "DefaultInt64", "DefaultUint64", "ValuePropertyGroup" }, new[]{ "Default" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.PropertyDescriptor), global::Norvivio.Bl.Ixraren.PropertyDescriptor.Parser, new[]{ "Id", "Name", "Description", "Category", "Type", "Readonly", "Internal", "DisplayValue", "ValueString", "ValueInt32", "ValueDouble", "ValueBool", "ValueInt64", "ValueUint64", "ValueProperties", "RangeConstraint", "EnumConstraint" }, new[]{ "Value", "Constraints" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsActionsRequest), global::Norvivio.Bl.Ixraren.ListUnitsActionsRequest.Parser, new[]{ "Items", "PortionSize" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsActionsRequest.Types.Unit), global::Norvivio.Bl.Ixraren.ListUnitsActionsRequest.Types.Unit.Parser, new[]{ "Uid" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Action), global::Norvivio.Bl.Ixraren.Action.Parser, new[]{ "Id", "Name", "Input", "Output" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsActionsResponse), global::Norvivio.Bl.Ixraren.ListUnitsActionsResponse.Parser, new[]{ "Items", "MoreData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsActionsResponse.Types.UnitAction), global::Norvivio.Bl.Ixraren.ListUnitsActionsResponse.Types.UnitAction.Parser, new[]{ "Uid", "Actions" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsRequest), global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsRequest.Parser, new[]{ "Items", "PortionSize" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsRequest.Types.Unit), global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsRequest.Types.Unit.Parser, new[]{ "Uid" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Icon), global::Norvivio.Bl.Ixraren.Icon.Parser, new[]{ "Id", "Image" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.IconGroup), global::Norvivio.Bl.Ixraren.IconGroup.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Line), global::Norvivio.Bl.Ixraren.Line.Parser, new[]{ "Id", "Color", "Width", "Pattern" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.LineGroup), global::Norvivio.Bl.Ixraren.LineGroup.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Area), global::Norvivio.Bl.Ixraren.Area.Parser, new[]{ "Id", "Color", "Pattern" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.AreaGroup), global::Norvivio.Bl.Ixraren.AreaGroup.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Text), global::Norvivio.Bl.Ixraren.Text.Parser, new[]{ "Id" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.TextGroup), global::Norvivio.Bl.Ixraren.TextGroup.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Visualization), global::Norvivio.Bl.Ixraren.Visualization.Parser, new[]{ "Id", "Name", "Icons", "Lines", "Areas", "Texts" }, new[]{ "Value" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsResponse), global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsResponse.Parser, new[]{ "Items", "MoreData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsResponse.Types.UnitVisualizations), global::Norvivio.Bl.Ixraren.ListUnitsVisualizationsResponse.Types.UnitVisualizations.Parser, new[]{ "Uid", "Visualizations" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsEventsRequest), global::Norvivio.Bl.Ixraren.ListUnitsEventsRequest.Parser, new[]{ "Items", "PortionSize" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsEventsRequest.Types.Unit), global::Norvivio.Bl.Ixraren.ListUnitsEventsRequest.Types.Unit.Parser, new[]{ "Uid" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.Event), global::Norvivio.Bl.Ixraren.Event.Parser, new[]{ "Id", "Name", "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsEventsResponse), global::Norvivio.Bl.Ixraren.ListUnitsEventsResponse.Parser, new[]{ "Items", "MoreData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsEventsResponse.Types.UnitEvents), global::Norvivio.Bl.Ixraren.ListUnitsEventsResponse.Types.UnitEvents.Parser, new[]{ "Uid", "Events" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsStatesRequest), global::Norvivio.Bl.Ixraren.ListUnitsStatesRequest.Parser, new[]{ "Items", "PortionSize" }, null, new[]{ typeof(global::Norvivio.Bl.Ixraren.ListUnitsStatesRequest.Types.EStatesMode) }, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsStatesRequest.Types.Unit), global::Norvivio.Bl.Ixraren.ListUnitsStatesRequest.Types.Unit.Parser, new[]{ "Uid", "Mode" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.State), global::Norvivio.Bl.Ixraren.State.Parser, new[]{ "Id", "Name", "Type" }, null, new[]{ typeof(global::Norvivio.Bl.Ixraren.State.Types.EStateType) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsStatesResponse), global::Norvivio.Bl.Ixraren.ListUnitsStatesResponse.Parser, new[]{ "Items", "MoreData" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitsStatesResponse.Types.UnitStates), global::Norvivio.Bl.Ixraren.ListUnitsStatesResponse.Types.UnitStates.Parser, new[]{ "Uid", "States" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.UnitTypeInfo), global::Norvivio.Bl.Ixraren.UnitTypeInfo.Parser, new[]{ "Name", "DisplayName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitTypesRequest), global::Norvivio.Bl.Ixraren.ListUnitTypesRequest.Parser, new[]{ "Nodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitTypesResponse), global::Norvivio.Bl.Ixraren.ListUnitTypesResponse.Parser, new[]{ "Items", "UnavailableNodes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.ListUnitTypesResponse.Types.UnavailableNode), global::Norvivio.Bl.Ixraren.ListUnitTypesResponse.Types.UnavailableNode.Parser, new[]{ "Node", "RpcFailure" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.PerformActionRequest), global::Norvivio.Bl.Ixraren.PerformActionRequest.Parser, new[]{ "Uid", "Id", "Properties" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.PerformActionResponse), global::Norvivio.Bl.Ixraren.PerformActionResponse.Parser, new[]{ "ErrorMessage", "Properties" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.DownloadDataRequest), global::Norvivio.Bl.Ixraren.DownloadDataRequest.Parser, new[]{ "Uid", "DataId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Ixraren.DownloadDataResponse), global::Norvivio.Bl.Ixraren.DownloadDataResponse.Parser, new[]{ "Data", "DataId" }, null, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
