#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.License {

  /// <summary>
  /// Holder for reflection information generated from norvivio/bl/license/LicenseService.proto
  /// </summary>
  public static partial class LicenseServiceReflection {
    #region Descriptor
    /// <summary>File descriptor for norvivio/bl/license/LicenseService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the descriptor the static constructor stored. Reaching this getter triggers that
      // constructor first, so callers never see the field unset. If the constructor threw, for
      // example on bad Base64 or an unresolved import, the runtime wraps the error in a
      // TypeInitializationException. Every later access of this property then throws that same
      // exception rather than retrying the set-up.
      get { return descriptor; }
    }
    /// <summary>
    /// Backing field for Descriptor. In the shown code it is written only by the static
    /// constructor, once, and read only by the getter.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Static constructor that does all the set-up in two steps: decode the schema bytes, then
    /// build and bind the descriptor. The order matters because FromGeneratedCode needs the
    /// complete byte array before it can parse anything. Reading the four dependency Descriptor
    /// properties here triggers their holders' static constructors first, so imported schemas are
    /// built before this one. The runtime runs this body once and blocks other threads until it
    /// finishes.
    /// </summary>
    static LicenseServiceReflection() {
      // string.Concat joins the quoted pieces into one Base64 text before decoding, so a piece
      // boundary can fall anywhere, even inside a four-character group. Only the order and content
      // of the pieces count. Any change to them changes the schema bytes, and those bytes must
      // still agree with the type table passed below. Invalid Base64 makes
      // Convert.FromBase64String throw a FormatException, which surfaces as a type initialization
      // failure.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CilheHhvbnNvZnQvYmwvbGljZW5zZS9MaWNlbnNlU2VydmljZS5wcm90bxIU",
            "YXh4b25zb2Z0LmJsLmxpY2Vuc2UaIWF4eG9uc29mdC9ibC9saWNlbnNlL1N0",
            "YXR1cy5wcm90bxocZ29vZ2xlL2FwaS9hbm5vdGF0aW9ucy5wcm90bxoXZ29v",
            "Z2xlL3JwYy9zdGF0dXMucHJvdG8aH2dvb2dsZS9wcm90b2J1Zi90aW1lc3Rh",
            "bXAucHJvdG8iFAoETm9kZRIMCgRuYW1lGAEgASgJIi4KB05vZGVSZWYSDAoE",
            "bmFtZRgBIAEoCRIVCg1mcmllbmRseV9uYW1lGAIgASgJImwKC1Jlc3RyaWN0",
            "aW9uEjoKB2ZlYXR1cmUYASABKA4yKS5heHhvbnNvZnQuYmwubGljZW5zZS5M",
            "aWNlbnNlZEZlYXR1cmVUeXBlEg4KBnZlbmRvchgCIAEoCRINCgVjb3VudBgD",
            "IAEoBToCGAEiSwoMUmVzdHJpY3Rpb25zEjcKDHJlc3RyaWN0aW9ucxgBIAMo",
            "CzIhLmF4eG9uc29mdC5ibC5saWNlbnNlLlJlc3RyaWN0aW9uOgIYASKRAQoL",
            "VmFsaWRQZXJpb2QSLgoKc2luY2VfdGltZRgDIAEoCzIaLmdvb2dsZS5wcm90",
            "b2J1Zi5UaW1lc3RhbXASLQoJdGlsbF90aW1lGAQgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcBIRCgVzaW5jZRgBIAEoCUICGAESEAoEdGlsbBgC",
            "IAEoCUICGAEiEwoRTGljZW5zZUtleVJlcXVlc3QiGQoTUmVzdHJpY3Rpb25z",
            "UmVxdWVzdDoCGAEiKgobRGlzdHJpYnV0ZUxpY2Vuc2VLZXlSZXF1ZXN0EgsK",
            "A2tleRgBIAEoCSIXChVEcm9wTGljZW5zZUtleVJlcXVlc3QiQwoZSXNQb3Nz",
            "aWJsZVRvTGF1bmNoUmVxdWVzdBIUCgxzZXJ2aWNlX25hbWUYASABKAkSEAoI",
            "cXVhbnRpdHkYAiABKA0iFwoVTGljZW5zZUtleUluZm9SZXF1ZXN0IikKEkxp",
            "Y2Vuc2VLZXlSZXNwb25zZRITCgtsaWNlbnNlX2tleRgBIAEoCSKYAQoUUmVz",
            "dHJpY3Rpb25zUmVzcG9uc2USOAoMcmVzdHJpY3Rpb25zGAEgASgLMiIuYXh4",
            "b25zb2Z0LmJsLmxpY2Vuc2UuUmVzdHJpY3Rpb25zEkIKFmF2YWlsYWJsZV9y",
            "ZXN0cmljdGlvbnMYAiABKAsyIi5heHhvbnNvZnQuYmwubGljZW5zZS5SZXN0",
            "cmljdGlvbnM6AhgBIosBCg1BdHRyaWJ1dGVzTWFwEkcKCmF0dHJpYnV0ZXMY",
            "ASADKAsyMy5heHhvbnNvZnQuYmwubGljZW5zZS5BdHRyaWJ1dGVzTWFwLkF0",
            "dHJpYnV0ZXNFbnRyeRoxCg9BdHRyaWJ1dGVzRW50cnkSCwoDa2V5GAEgASgJ",
            "Eg0KBXZhbHVlGAIgASgJOgI4ASIsCgpDb25zdHJhaW50Eg8KB2ZlYXR1cmUY",
            "ASABKAkSDQoFY291bnQYAiABKAUiRAoLQ29uc3RyYWludHMSNQoLY29uc3Ry",
            "YWludHMYASADKAsyIC5heHhvbnNvZnQuYmwubGljZW5zZS5Db25zdHJhaW50",
            "IisKCUxlYXNlSW5mbxIPCgdmZWF0dXJlGAEgASgJEg0KBWNvdW50GAIgASgF",
            "IkIKCkxlYXNlc0luZm8SNAoLbGVhc2VzX2luZm8YASADKAsyHy5heHhvbnNv",
            "ZnQuYmwubGljZW5zZS5MZWFzZUluZm8iHgocR2V0R2xvYmFsUmVzdHJpY3Rp",
            "b25zUmVxdWVzdCJXCh1HZXRHbG9iYWxSZXN0cmljdGlvbnNSZXNwb25zZRI2",
            "Cgtjb25zdHJhaW50cxgBIAEoCzIhLmF4eG9uc29mdC5ibC5saWNlbnNlLkNv",
            "bnN0cmFpbnRzIkcKGkdldE5vZGVSZXN0cmljdGlvbnNSZXF1ZXN0EikKBW5v",
            "ZGVzGAEgAygLMhouYXh4b25zb2Z0LmJsLmxpY2Vuc2UuTm9kZSJ4ChBOb2Rl",
            "UmVzdHJpY3Rpb25zEjIKCGFjcXVpcmVkGAEgASgLMiAuYXh4b25zb2Z0LmJs",
            "LmxpY2Vuc2UuTGVhc2VzSW5mbxIwCgV0b3RhbBgDIAEoCzIhLmF4eG9uc29m",
            "dC5ibC5saWNlbnNlLkNvbnN0cmFpbnRzIsUBChtHZXROb2RlUmVzdHJpY3Rp",
            "b25zUmVzcG9uc2USLwoIbm9kZV9yZWYYASABKAsyHS5heHhvbnNvZnQuYmwu",
            "bGljZW5zZS5Ob2RlUmVmEj4KDHJlc3RyaWN0aW9ucxgCIAEoCzImLmF4eG9u",
            "c29mdC5ibC5saWNlbnNlLk5vZGVSZXN0cmljdGlvbnNIABIpCgtycGNfZmFp",
            "bHVyZRgDIAEoCzISLmdvb2dsZS5ycGMuU3RhdHVzSABCCgoIcmVzcG9uc2Ui",
            "YAocRGlzdHJpYnV0ZUxpY2Vuc2VLZXlSZXNwb25zZRITCgtkaXN0cmlidXRl",
            "ZBgBIAEoCBIrCgVlcnJvchgCIAEoCzIcLmF4eG9uc29mdC5ibC5saWNlbnNl",
            "LlN0YXR1cyJWChZEcm9wTGljZW5zZUtleVJlc3BvbnNlEg8KB2Ryb3BwZWQY",
            "ASABKAgSKwoFZXJyb3IYAiABKAsyHC5heHhvbnNvZnQuYmwubGljZW5zZS5T",
            "dGF0dXMiXgoaSXNQb3NzaWJsZVRvTGF1bmNoUmVzcG9uc2USEwoLaXNfcG9z",
            "c2libGUYASABKAgSKwoFZXJyb3IYAiABKAsyHC5heHhvbnNvZnQuYmwubGlj",
            "ZW5zZS5TdGF0dXMi8wMKFkxpY2Vuc2VLZXlJbmZvUmVzcG9uc2USFQoNc2Vy",
            "aWFsX251bWJlchgBIAEoCRIMCgR0eXBlGAYgASgFEhsKE2lzX2xpY2Vuc2Vf",
            "ZXhwaXJpbmcYAyABKAgSPQoJbHNfc3RhdHVzGAQgASgOMiouYXh4b25zb2Z0",
            "LmJsLmxpY2Vuc2UuTGljZW5zZVNlcnZpY2VTdGF0dXMSNwoMdmFsaWRfcGVy",
            "aW9kGAUgASgLMiEuYXh4b25zb2Z0LmJsLmxpY2Vuc2UuVmFsaWRQZXJpb2QS",
            "ZAoUY29uc3RyYWludEF0dHJpYnV0ZXMYCCADKAsyRi5heHhvbnNvZnQuYmwu",
            "bGljZW5zZS5MaWNlbnNlS2V5SW5mb1Jlc3BvbnNlLkNvbnN0cmFpbnRBdHRy",
            "aWJ1dGVzRW50cnkSKwoFZXJyb3IYByABKAsyHC5heHhvbnNvZnQuYmwubGlj",
            "ZW5zZS5TdGF0dXMSGAoMcHJvZHVjdF90eXBlGAIgASgFQgIYARIQCghvZW1f",
            "bmFtZRgJIAEoCRpgChlDb25zdHJhaW50QXR0cmlidXRlc0VudHJ5EgsKA2tl",
            "eRgBIAEoCRIyCgV2YWx1ZRgCIAEoCzIjLmF4eG9uc29mdC5ibC5saWNlbnNl",
            "LkF0dHJpYnV0ZXNNYXA6AjgBIiAKHkdldERvbWFpbkxpY2Vuc2VLZXlJbmZv",
            "UmVxdWVzdCKQAgofR2V0RG9tYWluTGljZW5zZUtleUluZm9SZXNwb25zZRJV",
            "CglyZXNwb25zZXMYASADKAsyQi5heHhvbnNvZnQuYmwubGljZW5zZS5HZXRE",
            "b21haW5MaWNlbnNlS2V5SW5mb1Jlc3BvbnNlLk5vZGVSZXNwb25zZRqVAQoM",
            "Tm9kZVJlc3BvbnNlEgwKBG5vZGUYASABKAkSQAoIa2V5X2luZm8YAiABKAsy",
            "LC5heHhvbnNvZnQuYmwubGljZW5zZS5MaWNlbnNlS2V5SW5mb1Jlc3BvbnNl",
            "SAASKQoLcnBjX2ZhaWx1cmUYAyABKAsyEi5nb29nbGUucnBjLlN0YXR1c0gA",
            "QgoKCHJlc3BvbnNlIsoEChxDcmVhdGVMaWNlbnNlRG9jdW1lbnRSZXF1ZXN0",
            "Eg0KBW5vZGVzGAEgAygJEmMKEWFzc2lnbl9hdHRyaWJ1dGVzGAIgAygLMkgu",
            "YXh4b25zb2Z0LmJsLmxpY2Vuc2UuQ3JlYXRlTGljZW5zZURvY3VtZW50UmVx",
            "dWVzdC5Bc3NpZ25BdHRyaWJ1dGVzRW50cnkSPQoSZ2xvYmFsX2NvbnN0cmFp",
            "bnRzGAUgAygLMiEuYXh4b25zb2Z0LmJsLmxpY2Vuc2UuUmVzdHJpY3Rpb24S",
            "YQoQbm9kZV9jb25zdHJhaW50cxgGIAMoCzJHLmF4eG9uc29mdC5ibC5saWNl",
            "bnNlLkNyZWF0ZUxpY2Vuc2VEb2N1bWVudFJlcXVlc3QuTm9kZUNvbnN0cmFp",
            "bnRzRW50cnkSSQoGZm9ybWF0GAMgASgOMjkuYXh4b25zb2Z0LmJsLmxpY2Vu",
            "c2UuQ3JlYXRlTGljZW5zZURvY3VtZW50UmVxdWVzdC5Gb3JtYXQSFQoNY2h1",
            "bmtfc2l6ZV9rYhgEIAEoBBo3ChVBc3NpZ25BdHRyaWJ1dGVzRW50cnkSCwoD",
            "a2V5GAEgASgJEg0KBXZhbHVlGAIgASgJOgI4ARpaChROb2RlQ29uc3RyYWlu",
            "dHNFbnRyeRILCgNrZXkYASABKAkSMQoFdmFsdWUYAiABKAsyIi5heHhvbnNv",
            "ZnQuYmwubGljZW5zZS5SZXN0cmljdGlvbnM6AjgBIh0KBkZvcm1hdBIKCgZC",
            "QVNFNjQQABIHCgNYTUwQASJiCh1DcmVhdGVMaWNlbnNlRG9jdW1lbnRSZXNw",
            "b25zZRIYChB0b3RhbF9zaXplX2J5dGVzGAEgASgEEhMKC2NodW5rX2luZGV4",
            "GAIgASgEEhIKCmNodW5rX2RhdGEYAyABKAwiFAoSR2V0SG9zdEluZm9SZXF1",
            "ZXN0IjUKE0dldEhvc3RJbmZvUmVzcG9uc2USDgoGb3NuYW1lGAEgASgJEg4K",
            "Bmh3aW5mbxgCIAEoCSrJAQoUTGljZW5zZVNlcnZpY2VTdGF0dXMSDgoKTFNf",
            "VW5rbm93bhAAEgkKBUxTX09LEAESDAoITFNfTm9LZXkQAhIRCg1MU19JbnZh",
            "bGlkS2V5EAMSFQoRTFNfTWlzbWF0Y2hpbmdLZXkQBBIOCgpMU19FeHBpcmVk",
            "EAUSEwoPTFNfRGVtb0luYWN0aXZlEAYSEgoOTFNfRGVtb0V4cGlyZWQQBxIR",
            "Cg1MU19EZW1vQWN0aXZlEAgSEgoOTFNfVW5hdmFpbGFibGUQCSrUBQoTTGlj",
            "ZW5zZWRGZWF0dXJlVHlwZRIVChFNdWx0aW1lZGlhU3RvcmFnZRAAEhsKF011",
            "bHRpbWVkaWFTdG9yYWdlX1NwYWNlEAESDwoLRGV2aWNlSXBpbnQQAhIPCgtE",
            "ZXZpY2VOVlIxNhADEg0KCURldmljZU5WUhAbEgwKCE52ckxvZ2ljEAQSIAoc",
            "RmFjZVJlY29nbml6ZXJDaGFubmVsQmluZGluZxAFEg8KC0ZhY2VUcmFja2Vy",
            "EAYSDwoLTFBSRGV0ZWN0b3IQBxIRCg1PYmplY3RUcmFja2VyEAgSEgoOVGFn",
            "QW5kVHJhY2tQcm8QCRIWChJWbWRhQ2hhbm5lbEJpbmRpbmcQChIbChdWbWRh",
            "Q2hhbm5lbEJpbmRpbmdMaWdodBALEg8KC1RleHRDaGFubmVsEAwSFAoQT2Zm",
            "bGluZUFuYWx5dGljcxANEhAKDEZpcmVEZXRlY3RvchAOEhEKDVNtb2tlRGV0",
            "ZWN0b3IQDxIQCgxGYWNlUmVhbHRpbWUQEBIPCgtMUFJSZWFsdGltZRAREhEK",
            "DVBlb3BsZUNvdW50ZXIQEhIRCg1RdWV1ZURldGVjdG9yEBMSGQoVTmV1cm9G",
            "ZWF0dXJlRXh0cmFjdG9yEBQSEAoMUG9zZURldGVjdG9yEBUSFgoSV2F0ZXJM",
            "ZXZlbERldGVjdG9yEBYSDwoLUFBFRGV0ZWN0b3IQFxIICgRBQ0ZBEBwSDAoI",
            "QUNGQUFyZWEQHRISCg5BQ0ZBQ29udHJvbGxlchAeEg0KCUFDRkFGZW5jZRAa",
            "EhEKDUFDRkFHcm91cEFyZWEQHxIMCghBQ0ZBTG9jaxAgEgwKCEFDRkFMb29w",
            "ECESDgoKQUNGQVJlYWRlchAYEg0KCUFDRkFSZWxheRAiEg4KCkFDRkFTZW5z",
            "b3IQGRIiCh1VTktOT1dOX0xJQ0VOU0VEX0ZFQVRVUkVfVFlQRRCPThoCGAEy",
            "2AwKDkxpY2Vuc2VTZXJ2aWNlEnQKCkxpY2Vuc2VLZXkSJy5heHhvbnNvZnQu",
            "YmwubGljZW5zZS5MaWNlbnNlS2V5UmVxdWVzdBooLmF4eG9uc29mdC5ibC5s",
            "aWNlbnNlLkxpY2Vuc2VLZXlSZXNwb25zZSITgtPkkwINEgsvdjEvbGljZW5z",
            "ZRKKAQoMUmVzdHJpY3Rpb25zEikuYXh4b25zb2Z0LmJsLmxpY2Vuc2UuUmVz",
            "dHJpY3Rpb25zUmVxdWVzdBoqLmF4eG9uc29mdC5ibC5saWNlbnNlLlJlc3Ry",
            "aWN0aW9uc1Jlc3BvbnNlIiOIAgGC0+STAhoSGC92MS9saWNlbnNlL3Jlc3Ry",
            "aWN0aW9ucxKoAQoVR2V0R2xvYmFsUmVzdHJpY3Rpb25zEjIuYXh4b25zb2Z0",
            "LmJsLmxpY2Vuc2UuR2V0R2xvYmFsUmVzdHJpY3Rpb25zUmVxdWVzdBozLmF4",
            "eG9uc29mdC5ibC5saWNlbnNlLkdldEdsb2JhbFJlc3RyaWN0aW9uc1Jlc3Bv",
            "bnNlIiaC0+STAiASHi92MS9saWNlbnNlL2dsb2JhbFJlc3RyaWN0aW9ucxKl",
            "AQoTR2V0Tm9kZVJlc3RyaWN0aW9ucxIwLmF4eG9uc29mdC5ibC5saWNlbnNl",
            "LkdldE5vZGVSZXN0cmljdGlvbnNSZXF1ZXN0GjEuYXh4b25zb2Z0LmJsLmxp",
            "Y2Vuc2UuR2V0Tm9kZVJlc3RyaWN0aW9uc1Jlc3BvbnNlIieC0+STAiEiHC92",
            "MS9saWNlbnNlL25vZGVSZXN0cmljdGlvbnM6ASowARKgAQoURGlzdHJpYnV0",
            "ZUxpY2Vuc2VLZXkSMS5heHhvbnNvZnQuYmwubGljZW5zZS5EaXN0cmlidXRl",
            "TGljZW5zZUtleVJlcXVlc3QaMi5heHhvbnNvZnQuYmwubGljZW5zZS5EaXN0",
            "cmlidXRlTGljZW5zZUtleVJlc3BvbnNlIiGC0+STAhsiFi92MS9saWNlbnNl",
            "OmRpc3RyaWJ1dGU6ASoSiAEKDkRyb3BMaWNlbnNlS2V5EisuYXh4b25zb2Z0",
            "LmJsLmxpY2Vuc2UuRHJvcExpY2Vuc2VLZXlSZXF1ZXN0GiwuYXh4b25zb2Z0",
            "LmJsLmxpY2Vuc2UuRHJvcExpY2Vuc2VLZXlSZXNwb25zZSIbgtPkkwIVIhAv",
            "djEvbGljZW5zZTpkcm9wOgEqEqcBChJJc1Bvc3NpYmxlVG9MYXVuY2gSLy5h",
            "eHhvbnNvZnQuYmwubGljZW5zZS5Jc1Bvc3NpYmxlVG9MYXVuY2hSZXF1ZXN0",
            "GjAuYXh4b25zb2Z0LmJsLmxpY2Vuc2UuSXNQb3NzaWJsZVRvTGF1bmNoUmVz",
            "cG9uc2UiLoLT5JMCKCIjL3YxL2xpY2Vuc2U6dmVyaWZ5TGF1bmNoUG9zc2li",
            "aWxpdHk6ASoShQEKDkxpY2Vuc2VLZXlJbmZvEisuYXh4b25zb2Z0LmJsLmxp",
            "Y2Vuc2UuTGljZW5zZUtleUluZm9SZXF1ZXN0GiwuYXh4b25zb2Z0LmJsLmxp",
            "Y2Vuc2UuTGljZW5zZUtleUluZm9SZXNwb25zZSIYgtPkkwISEhAvdjEvbGlj",
            "ZW5zZTppbmZvEqIBChdHZXREb21haW5MaWNlbnNlS2V5SW5mbxI0LmF4eG9u",
            "c29mdC5ibC5saWNlbnNlLkdldERvbWFpbkxpY2Vuc2VLZXlJbmZvUmVxdWVz",
            "dBo1LmF4eG9uc29mdC5ibC5saWNlbnNlLkdldERvbWFpbkxpY2Vuc2VLZXlJ",
            "bmZvUmVzcG9uc2UiGoLT5JMCFBISL3YxL2xpY2Vuc2UvZG9tYWluEoQBChVD",
            "cmVhdGVMaWNlbnNlRG9jdW1lbnQSMi5heHhvbnNvZnQuYmwubGljZW5zZS5D",
            "cmVhdGVMaWNlbnNlRG9jdW1lbnRSZXF1ZXN0GjMuYXh4b25zb2Z0LmJsLmxp",
            "Y2Vuc2UuQ3JlYXRlTGljZW5zZURvY3VtZW50UmVzcG9uc2UiADABEmQKC0dl",
            "dEhvc3RJbmZvEiguYXh4b25zb2Z0LmJsLmxpY2Vuc2UuR2V0SG9zdEluZm9S",
            "ZXF1ZXN0GikuYXh4b25zb2Z0LmJsLmxpY2Vuc2UuR2V0SG9zdEluZm9SZXNw",
            "b25zZSIAQiRaImJpdGJ1Y2tldC5vcmcvQXh4b25zb2Z0L2JsL2xpY2Vuc2Vi",
            "BnByb3RvMw=="));
      // FromGeneratedCode parses the bytes and resolves the schema's imports against the
      // dependency array. It pairs each message and enum with the CLR data given here by position,
      // so entries must follow the schema's declaration order. Each message entry gives the class,
      // parser, property names in field order, oneof names, nested enums and nested messages. For
      // example, GetNodeRestrictionsResponse lists NodeRef, Restrictions and RpcFailure plus the
      // oneof Response. A null nested entry stands for a map entry message, which has no class.
      // Names like Restrictions_ end in an underscore because C# forbids a member named like its
      // enclosing type.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.License.StatusReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Rpc.StatusReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norvivio.Bl.License.LicenseServiceStatus), typeof(global::Norvivio.Bl.License.LicensedFeatureType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.Node), global::Norvivio.Bl.License.Node.Parser, new[]{ "Name" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.NodeRef), global::Norvivio.Bl.License.NodeRef.Parser, new[]{ "Name", "FriendlyName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.Restriction), global::Norvivio.Bl.License.Restriction.Parser, new[]{ "Feature", "Vendor", "Count" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.Restrictions), global::Norvivio.Bl.License.Restrictions.Parser, new[]{ "Restrictions_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.ValidPeriod), global::Norvivio.Bl.License.ValidPeriod.Parser, new[]{ "SinceTime", "TillTime", "Since", "Till" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LicenseKeyRequest), global::Norvivio.Bl.License.LicenseKeyRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.RestrictionsRequest), global::Norvivio.Bl.License.RestrictionsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.DistributeLicenseKeyRequest), global::Norvivio.Bl.License.DistributeLicenseKeyRequest.Parser, new[]{ "Key" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.DropLicenseKeyRequest), global::Norvivio.Bl.License.DropLicenseKeyRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.IsPossibleToLaunchRequest), global::Norvivio.Bl.License.IsPossibleToLaunchRequest.Parser, new[]{ "ServiceName", "Quantity" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LicenseKeyInfoRequest), global::Norvivio.Bl.License.LicenseKeyInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LicenseKeyResponse), global::Norvivio.Bl.License.LicenseKeyResponse.Parser, new[]{ "LicenseKey" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.RestrictionsResponse), global::Norvivio.Bl.License.RestrictionsResponse.Parser, new[]{ "Restrictions", "AvailableRestrictions" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.AttributesMap), global::Norvivio.Bl.License.AttributesMap.Parser, new[]{ "Attributes" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.Constraint), global::Norvivio.Bl.License.Constraint.Parser, new[]{ "Feature", "Count" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.Constraints), global::Norvivio.Bl.License.Constraints.Parser, new[]{ "Constraints_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LeaseInfo), global::Norvivio.Bl.License.LeaseInfo.Parser, new[]{ "Feature", "Count" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LeasesInfo), global::Norvivio.Bl.License.LeasesInfo.Parser, new[]{ "LeasesInfo_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetGlobalRestrictionsRequest), global::Norvivio.Bl.License.GetGlobalRestrictionsRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetGlobalRestrictionsResponse), global::Norvivio.Bl.License.GetGlobalRestrictionsResponse.Parser, new[]{ "Constraints" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetNodeRestrictionsRequest), global::Norvivio.Bl.License.GetNodeRestrictionsRequest.Parser, new[]{ "Nodes" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.NodeRestrictions), global::Norvivio.Bl.License.NodeRestrictions.Parser, new[]{ "Acquired", "Total" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetNodeRestrictionsResponse), global::Norvivio.Bl.License.GetNodeRestrictionsResponse.Parser, new[]{ "NodeRef", "Restrictions", "RpcFailure" }, new[]{ "Response" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.DistributeLicenseKeyResponse), global::Norvivio.Bl.License.DistributeLicenseKeyResponse.Parser, new[]{ "Distributed", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.DropLicenseKeyResponse), global::Norvivio.Bl.License.DropLicenseKeyResponse.Parser, new[]{ "Dropped", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.IsPossibleToLaunchResponse), global::Norvivio.Bl.License.IsPossibleToLaunchResponse.Parser, new[]{ "IsPossible", "Error" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.LicenseKeyInfoResponse), global::Norvivio.Bl.License.LicenseKeyInfoResponse.Parser, new[]{ "SerialNumber", "Type", "IsLicenseExpiring", "LsStatus", "ValidPeriod", "ConstraintAttributes", "Error", "ProductType", "OemName" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetDomainLicenseKeyInfoRequest), global::Norvivio.Bl.License.GetDomainLicenseKeyInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetDomainLicenseKeyInfoResponse), global::Norvivio.Bl.License.GetDomainLicenseKeyInfoResponse.Parser, new[]{ "Responses" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetDomainLicenseKeyInfoResponse.Types.NodeResponse), global::Norvivio.Bl.License.GetDomainLicenseKeyInfoResponse.Types.NodeResponse.Parser, new[]{ "Node", "KeyInfo", "RpcFailure" }, new[]{ "Response" }, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.CreateLicenseDocumentRequest), global::Norvivio.Bl.License.CreateLicenseDocumentRequest.Parser, new[]{ "Nodes", "AssignAttributes", "GlobalConstraints", "NodeConstraints", "Format", "ChunkSizeKb" }, null, new[]{ typeof(global::Norvivio.Bl.License.CreateLicenseDocumentRequest.Types.Format) }, null, new pbr::GeneratedClrTypeInfo[] { null, null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.CreateLicenseDocumentResponse), global::Norvivio.Bl.License.CreateLicenseDocumentResponse.Parser, new[]{ "TotalSizeBytes", "ChunkIndex", "ChunkData" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetHostInfoRequest), global::Norvivio.Bl.License.GetHostInfoRequest.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.License.GetHostInfoResponse), global::Norvivio.Bl.License.GetHostInfoResponse.Parser, new[]{ "Osname", "Hwinfo" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
