#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Mmexport {

  /// <summary>Holder for reflection information generated from norvivio/bl/mmexport/Export.proto</summary>
  public static partial class ExportReflection {

    #region Descriptor
    /// <summary>File descriptor for norvivio/bl/mmexport/Export.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field that the static constructor filled. The runtime runs that constructor
      // before the first access to any static member of the class, so a reader never sees the
      // field unset. If decoding or building failed there, this access throws
      // TypeInitializationException instead of returning null.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned in only one place, the static constructor, and nothing else in the class writes it.
    /// The compiler would still allow other writes, because the field is not readonly.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this body at most once per application domain, before the first static
    /// member access. Order matters here: the byte array must exist before FromGeneratedCode parses
    /// it. Reading the three dependency Descriptor properties (Google API annotations, the Duration
    /// well-known type and Norvivio.Bl.Primitive.Primitives) inside the call triggers those
    /// classes' own static initialization first, so the imported file descriptors are built before
    /// this one resolves references to them.
    /// </summary>
    static ExportReflection() {
      // The descriptor arrives as many short base64 literals, which string.Concat joins into one
      // string before it is turned into raw bytes. Those bytes are a serialized
      // FileDescriptorProto, and their contents must agree with the type table passed below.
      // Editing any fragment changes the decoded descriptor. A fragment that breaks base64 syntax
      // makes Convert.FromBase64String throw FormatException, which surfaces as a failed type
      // initialization of ExportReflection.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiJheHhvbnNvZnQvYmwvbW1leHBvcnQvRXhwb3J0LnByb3RvEhVheHhvbnNv",
            "ZnQuYmwubW1leHBvcnQaHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJvdG8a",
            "Hmdvb2dsZS9wcm90b2J1Zi9kdXJhdGlvbi5wcm90bxonYXh4b25zb2Z0L2Js",
            "L3ByaW1pdGl2ZS9QcmltaXRpdmVzLnByb3RvIkQKCFZpZXdBcmVhEgwKBGxl",
            "ZnQYASABKAISCwoDdG9wGAIgASgCEg0KBXJpZ2h0GAMgASgCEg4KBmJvdHRv",
            "bRgEIAEoAiJZCgtGb2N1c09iamVjdBIMCgRpdGVtGAEgASgJEg0KBWltYWdl",
            "GAIgASgJEi0KBGFyZWEYAyABKAsyHy5heHhvbnNvZnQuYmwubW1leHBvcnQu",
            "Vmlld0FyZWEiRAoJQ29sb3JJbmZvEgsKA3JlZBgBIAEoAhINCgVncmVlbhgC",
            "IAEoAhIMCgRibHVlGAMgASgCEg0KBWFscGhhGAQgASgCIkEKCU1hc2tTcGFj",
            "ZRI0CgVzcGFjZRgBIAMoCzIlLmF4eG9uc29mdC5ibC5wcmltaXRpdmUuU2lt",
            "cGxlUG9seWdvbiK6AgoLRmlzaGV5ZUluZm8SDAoEbGVmdBgBIAEoAhILCgN0",
            "b3AYAiABKAISDQoFcmlnaHQYAyABKAISDgoGYm90dG9tGAQgASgCEgsKA2Zv",
            "dhgFIAEoAhILCgNwYW4YBiABKAISDAoEdGlsdBgHIAEoAhISCgp2aWV3X2Fu",
            "Z2xlGAggASgCEhIKCmRlc3Rfd2lkdGgYCSABKAUSEwoLZGVzdF9oZWlnaHQY",
            "CiABKAUSOQoMY2FtZXJhX3BsYWNlGAsgASgOMiMuYXh4b25zb2Z0LmJsLm1t",
            "ZXhwb3J0LkVDYW1lcmFQbGFjZRITCgtjYW1lcmFfbGVucxgMIAEoCRI8Cgxk",
            "aXNwbGF5X21vZGUYDSABKA4yJi5heHhvbnNvZnQuYmwubW1leHBvcnQuRUZp",
            "c2hleWVEaXNwbGF5IicKCVRpbWVMYXBzZRILCgNmcHMYASABKAISDQoFc3Bl",
            "ZWQYAiABKAIiMQoNRXh0ZXJuYWxGcmFtZRIRCgl0aW1lc3RhbXAYASABKAkS",
            "DQoFaW1hZ2UYAiABKAwiLAoLVHJhY2tGaWx0ZXISDQoFYWxsb3cYAiABKAgS",
            "DgoGdHJhY2tzGAMgAygNIsgECg1Tb3VyY2VTZXR0aW5nEjQKCWNyb3BfYXJl",
            "YRgBIAEoCzIfLmF4eG9uc29mdC5ibC5tbWV4cG9ydC5WaWV3QXJlYUgAEjYK",
            "Cm1hc2tfc3BhY2UYAiABKAsyIC5heHhvbnNvZnQuYmwubW1leHBvcnQuTWFz",
            "a1NwYWNlSAASOgoMZmlzaGV5ZV9pbmZvGAMgASgLMiIuYXh4b25zb2Z0LmJs",
            "Lm1tZXhwb3J0LkZpc2hleWVJbmZvSAASNQoKdGV4dF9wbGFjZRgEIAEoCzIf",
            "LmF4eG9uc29mdC5ibC5tbWV4cG9ydC5WaWV3QXJlYUgAEjYKCnRleHRfY29s",
            "b3IYBSABKAsyIC5heHhvbnNvZnQuYmwubW1leHBvcnQuQ29sb3JJbmZvSAAS",
            "FwoNbWFza19kZXRlY3RvchgGIAEoCUgAEjcKC3RyYWNrX2NvbG9yGAcgASgL",
            "MiAuYXh4b25zb2Z0LmJsLm1tZXhwb3J0LkNvbG9ySW5mb0gAEjwKEHRleHRf",
            "cGxhY2VfY29sb3IYCCABKAsyIC5heHhvbnNvZnQuYmwubW1leHBvcnQuQ29s",
            "b3JJbmZvSAASQQoTdmVydGljYWxfdGV4dF9hbGlnbhgJIAEoDjIiLmF4eG9u",
            "c29mdC5ibC5tbWV4cG9ydC5FVGV4dEFsaWduVkgAEkAKEmhvcml6b25fdGV4",
            "dF9hbGlnbhgKIAEoDjIiLmF4eG9uc29mdC5ibC5tbWV4cG9ydC5FVGV4dEFs",
            "aWduSEgAQgkKB3NldHRpbmcipAQKD1NuYXBzaG90U2V0dGluZxI3CgpwZGZf",
            "bGF5b3V0GAEgASgOMiEuYXh4b25zb2Z0LmJsLm1tZXhwb3J0LkVQZGZMYXlv",
            "dXRIABI5Cg5zbmFwc2hvdF9wbGFjZRgCIAEoCzIfLmF4eG9uc29mdC5ibC5t",
            "bWV4cG9ydC5WaWV3QXJlYUgAEjgKDWNvbW1lbnRfcGxhY2UYAyABKAsyHy5h",
            "eHhvbnNvZnQuYmwubW1leHBvcnQuVmlld0FyZWFIABI6Cg90aW1lc3RhbXBf",
            "cGxhY2UYBCABKAsyHy5heHhvbnNvZnQuYmwubW1leHBvcnQuVmlld0FyZWFI",
            "ABI3CglmYWNlX2luZm8YBSABKAsyIi5heHhvbnNvZnQuYmwubW1leHBvcnQu",
            "Rm9jdXNPYmplY3RIABI4CgpwbGF0ZV9pbmZvGAYgASgLMiIuYXh4b25zb2Z0",
            "LmJsLm1tZXhwb3J0LkZvY3VzT2JqZWN0SAASOgoOcGRmX3RleHRfY29sb3IY",
            "ByABKAsyIC5heHhvbnNvZnQuYmwubW1leHBvcnQuQ29sb3JJbmZvSAASMwoI",
            "cGRmX2ZvbnQYCCABKAsyHy5heHhvbnNvZnQuYmwubW1leHBvcnQuRm9udElu",
            "Zm9IABI4CghzbmFwc2hvdBgJIAEoCzIkLmF4eG9uc29mdC5ibC5tbWV4cG9y",
            "dC5FeHRlcm5hbEZyYW1lSABCCQoHc2V0dGluZyKrAwoNU3RyZWFtU2V0dGlu",
            "ZxI4Cg12aWRlb19xdWFsaXR5GAEgASgOMh8uYXh4b25zb2Z0LmJsLm1tZXhw",
            "b3J0LkVRdWFsaXR5SAASOQoLdmlkZW9fY29kZWMYAiABKA4yIi5heHhvbnNv",
            "ZnQuYmwubW1leHBvcnQuRVZpZGVvQ29kZWNIABI4Cg1hdWRpb19xdWFsaXR5",
            "GAMgASgOMh8uYXh4b25zb2Z0LmJsLm1tZXhwb3J0LkVRdWFsaXR5SAASOQoL",
            "YXVkaW9fY29kZWMYBCABKA4yIi5heHhvbnNvZnQuYmwubW1leHBvcnQuRUF1",
            "ZGlvQ29kZWNIABJBCg9mcmFtZV9mcmVxdWVuY3kYBSABKA4yJi5heHhvbnNv",
            "ZnQuYmwubW1leHBvcnQuRUZyYW1lRnJlcXVlbmN5SAASNgoKdGltZV9sYXBz",
            "ZRgGIAEoCzIgLmF4eG9uc29mdC5ibC5tbWV4cG9ydC5UaW1lTGFwc2VIABIS",
            "CghwYXNzd29yZBgHIAEoCUgAEhYKDHJlamVjdF9hdWRpbxgIIAEoCEgAQgkK",
            "B3NldHRpbmcivQMKDFN1YnRpdGxlSW5mbxI8CgdkZXRhaWxzGAEgAygOMisu",
            "YXh4b25zb2Z0LmJsLm1tZXhwb3J0LlN1YnRpdGxlSW5mby5FRW50aXR5EkUK",
            "EGNvbW1vbl9pbmZvX21vZGUYAiABKA4yKy5heHhvbnNvZnQuYmwubW1leHBv",
            "cnQuU3VidGl0bGVJbmZvLkVNZXRob2QSRQoQc3RyZWFtX2RhdGFfbW9kZRgD",
            "IAEoDjIrLmF4eG9uc29mdC5ibC5tbWV4cG9ydC5TdWJ0aXRsZUluZm8uRU1l",
            "dGhvZBIbChNjb21tb25faW5mb19wYXR0ZXJuGAQgASgJIpEBCgdFRW50aXR5",
            "EhAKDFNFX1RJTUVTVEFNUBAAEg4KClNFX0NPTU1FTlQQARIPCgtTRV9CT09L",
            "TUFSSxACEg0KCVNFX0FVVEhPUhADEhAKDFNFX0NBTUVSQV9JRBAEEhIKDlNF",
            "X0NBTUVSQV9OQU1FEAUSDwoLU0VfTE9DQVRJT04QBhINCglTRV9TVFJFQU0Q",
            "ByIwCgdFTWV0aG9kEgsKB1NNX05PTkUQABILCgdTTV9TT0ZUEAESCwoHU01f",
            "SEFSRBACIjUKCEZvbnRJbmZvEgwKBGZhY2UYASABKAkSDAoEc2l6ZRgCIAEo",
            "AhINCgVzdHlsZRgDIAEoBSK1AwoNQ29tbW9uU2V0dGluZxIRCgdjb21tZW50",
            "GAEgASgJSAASGgoQdGltZXN0YW1wX2Zvcm1hdBgCIAEoCUgAEjUKCnRleHRf",
            "cGxhY2UYAyABKAsyHy5heHhvbnNvZnQuYmwubW1leHBvcnQuVmlld0FyZWFI",
            "ABI2Cgp0ZXh0X2NvbG9yGAQgASgLMiAuYXh4b25zb2Z0LmJsLm1tZXhwb3J0",
            "LkNvbG9ySW5mb0gAEhsKDWJ1cm5fc3VidGl0bGUYBSABKAhCAhgBSAASFAoK",
            "YXBwbHlfbWFzaxgGIAEoCEgAEhUKC2ludmVydF9tYXNrGAcgASgISAASEgoI",
            "dGltZXpvbmUYCCABKAVIABITCglmaWxlX25hbWUYCSABKAlIABI8Cg1zdWJ0",
            "aXRsZV9jYXN0GAogASgLMiMuYXh4b25zb2Z0LmJsLm1tZXhwb3J0LlN1YnRp",
            "dGxlSW5mb0gAEi8KBGZvbnQYCyABKAsyHy5heHhvbnNvZnQuYmwubW1leHBv",
            "cnQuRm9udEluZm9IABIZCg9oaWdobGlnaHRfYXJlYXMYDCABKAhIAEIJCgdz",
            "ZXR0aW5nItIBCghMaXZlTW9kZRI3Cgdzb3VyY2VzGAEgAygLMiYuYXh4b25z",
            "b2Z0LmJsLm1tZXhwb3J0LkxpdmVNb2RlLlNvdXJjZRIrCghkdXJhdGlvbhgC",
            "IAEoCzIZLmdvb2dsZS5wcm90b2J1Zi5EdXJhdGlvbhpgCgZTb3VyY2USDgoG",
            "b3JpZ2luGAEgASgJEjYKCHNldHRpbmdzGAIgAygLMiQuYXh4b25zb2Z0LmJs",
            "Lm1tZXhwb3J0LlNvdXJjZVNldHRpbmcSDgoGdHJhY2tzGAMgAygJIokECgtB",
            "cmNoaXZlTW9kZRI6Cgdzb3VyY2VzGAEgAygLMikuYXh4b25zb2Z0LmJsLm1t",
            "ZXhwb3J0LkFyY2hpdmVNb2RlLlNvdXJjZRIXCg9zdGFydF90aW1lc3RhbXAY",
            "AiABKAkSFQoNZW5kX3RpbWVzdGFtcBgDIAEoCRI4Cg10aW1lbGluZV9tYXNr",
            "GAQgAygLMiEuYXh4b25zb2Z0LmJsLnByaW1pdGl2ZS5UaW1lUmFuZ2Ua0wIK",
            "BlNvdXJjZRIOCgZvcmlnaW4YASABKAkSEAoIc3RvcmFnZXMYAiADKAkSNgoI",
            "c2V0dGluZ3MYAyADKAsyJC5heHhvbnNvZnQuYmwubW1leHBvcnQuU291cmNl",
            "U2V0dGluZxI4Cg10aW1lbGluZV9tYXNrGAQgAygLMiEuYXh4b25zb2Z0LmJs",
            "LnByaW1pdGl2ZS5UaW1lUmFuZ2USDgoGdHJhY2tzGAUgAygJEk4KC21hc2tf",
            "ZmlsdGVyGAYgAygLMjkuYXh4b25zb2Z0LmJsLm1tZXhwb3J0LkFyY2hpdmVN",
            "b2RlLlNvdXJjZS5NYXNrRmlsdGVyRW50cnkaVQoPTWFza0ZpbHRlckVudHJ5",
            "EgsKA2tleRgBIAEoCRIxCgV2YWx1ZRgCIAEoCzIiLmF4eG9uc29mdC5ibC5t",
            "bWV4cG9ydC5UcmFja0ZpbHRlcjoCOAEisAEKDFNuYXBzaG90VHlwZRI7CgZm",
            "b3JtYXQYASABKA4yKy5heHhvbnNvZnQuYmwubW1leHBvcnQuU25hcHNob3RU",
            "eXBlLkVGb3JtYXQSOAoIc2V0dGluZ3MYAiADKAsyJi5heHhvbnNvZnQuYmwu",
            "bW1leHBvcnQuU25hcHNob3RTZXR0aW5nIikKB0VGb3JtYXQSCwoHREVGQVVM",
            "VBAAEggKBEpQRUcQARIHCgNQREYQAiK7AQoKU3RyZWFtVHlwZRI5CgZmb3Jt",
            "YXQYASABKA4yKS5heHhvbnNvZnQuYmwubW1leHBvcnQuU3RyZWFtVHlwZS5F",
            "Rm9ybWF0EjYKCHNldHRpbmdzGAIgAygLMiQuYXh4b25zb2Z0LmJsLm1tZXhw",
            "b3J0LlN0cmVhbVNldHRpbmciOgoHRUZvcm1hdBILCgdERUZBVUxUEAASBwoD",
            "TUtWEAESBwoDQVZJEAISBwoDRVhFEAMSBwoDTVA0EAQiwAMKB09wdGlvbnMS",
            "LwoEbGl2ZRgBIAEoCzIfLmF4eG9uc29mdC5ibC5tbWV4cG9ydC5MaXZlTW9k",
            "ZUgAEjUKB2FyY2hpdmUYAiABKAsyIi5heHhvbnNvZnQuYmwubW1leHBvcnQu",
            "QXJjaGl2ZU1vZGVIABI3CghzbmFwc2hvdBgDIAEoCzIjLmF4eG9uc29mdC5i",
            "bC5tbWV4cG9ydC5TbmFwc2hvdFR5cGVIARIzCgZzdHJlYW0YBCABKAsyIS5h",
            "eHhvbnNvZnQuYmwubW1leHBvcnQuU3RyZWFtVHlwZUgBEjYKCHNldHRpbmdz",
            "GAUgAygLMiQuYXh4b25zb2Z0LmJsLm1tZXhwb3J0LkNvbW1vblNldHRpbmcS",
            "FQoNbWF4X2ZpbGVfc2l6ZRgGIAEoBBIUCgxjbG91ZF9leHBvcnQYByABKAgS",
            "JAocc3RvcmVfcmVzdWx0X2J5X2V4cG9ydF9hZ2VudBgIIAEoCBIaChJleHRl",
            "cm5hbF9kaXJlY3RvcnkYCSABKAkSIQoZZXhwb3J0X2FnZW50X2FjY2Vzc19w",
            "b2ludBhkIAEoCUIGCgRtb2RlQg0KC291dHB1dF90eXBlKjoKDEVDYW1lcmFQ",
            "bGFjZRIOCgpDUF9DRUlMSU5HEAASCwoHQ1BfV0FMTBABEg0KCUNQX0dST1VO",
            "RBACKi8KD0VGaXNoZXllRGlzcGxheRIKCgZGRF9QVFoQABIQCgxGRF9QRVJJ",
            "TUVURVIQASovCgpFUGRmTGF5b3V0Eg8KC1BMX1BPUlRSQUlUEAASEAoMUExf",
            "TEFORFNDQVBFEAEqlgEKCEVRdWFsaXR5EhIKDkNfQkVTVF9RVUFMSVRZEAAS",
            "EgoOQ19GSU5FX1FVQUxJVFkQARISCg5DX0dPT0RfUVVBTElUWRACEgwKCENf",
            "Tk9STUFMEAMSEAoMQ19TTUFMTF9TSVpFEAQSDwoLQ19USU5ZX1NJWkUQBRIP",
            "CgtDX0JFU1RfU0laRRAGEgwKCENfTUVESVVNEAcqRgoLRVZpZGVvQ29kZWMS",
            "DgoKVkNfREVGQVVMVBAAEgwKCFZDX01KUEVHEAESDAoIVkNfTVBFRzQQAhIL",
            "CgdWQ19IMjY0EAMqNgoLRUF1ZGlvQ29kZWMSDgoKQUNfREVGQVVMVBAAEgsK",
            "B0FDX0c3MTEQARIKCgZBQ19NUDIQAipOCg9FRnJhbWVGcmVxdWVuY3kSDwoL",
            "RkZfT1JJR0lOQUwQABILCgdGRl9IQUxGEAESDgoKRkZfUVVBUlRFUhACEg0K",
            "CUZGX09DVEFOVBADKjQKC0VUZXh0QWxpZ25WEgwKCFZfQk9UVE9NEAASDAoI",
            "Vl9DRU5URVIQARIJCgVWX1RPUBACKjQKC0VUZXh0QWxpZ25IEgwKCEhfQ0VO",
            "VEVSEAASCgoGSF9MRUZUEAESCwoHSF9SSUdIVBACQiVaI2JpdGJ1Y2tldC5v",
            "cmcvQXh4b25zb2Z0L2JsL21tZXhwb3J0YgZwcm90bzM="));
      // The third argument pairs descriptor entries with CLR types strictly by position: nine
      // top-level enums first, null for extensions, then one entry for each of the 19 messages in
      // descriptor order. Each message entry gives its type, its Parser, property names in field
      // order, oneof names, nested enums and nested types. FisheyeInfo, for example, lists 13
      // names, so its descriptor must hold 13 fields in that order. SourceSetting,
      // SnapshotSetting, StreamSetting and CommonSetting each name one oneof, Setting, while
      // Options names two, Mode and OutputType. The single null nested entry under
      // ArchiveMode.Source stands for a nested message with no CLR class of its own.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.DurationReflection.Descriptor, global::Norvivio.Bl.Primitive.PrimitivesReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] { typeof(global::Norvivio.Bl.Mmexport.ECameraPlace), typeof(global::Norvivio.Bl.Mmexport.EFisheyeDisplay), typeof(global::Norvivio.Bl.Mmexport.EPdfLayout), typeof(global::Norvivio.Bl.Mmexport.EQuality), typeof(global::Norvivio.Bl.Mmexport.EVideoCodec), typeof(global::Norvivio.Bl.Mmexport.EAudioCodec), typeof(global::Norvivio.Bl.Mmexport.EFrameFrequency), typeof(global::Norvivio.Bl.Mmexport.ETextAlignV), typeof(global::Norvivio.Bl.Mmexport.ETextAlignH), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.ViewArea), global::Norvivio.Bl.Mmexport.ViewArea.Parser, new[]{ "Left", "Top", "Right", "Bottom" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.FocusObject), global::Norvivio.Bl.Mmexport.FocusObject.Parser, new[]{ "Item", "Image", "Area" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.ColorInfo), global::Norvivio.Bl.Mmexport.ColorInfo.Parser, new[]{ "Red", "Green", "Blue", "Alpha" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.MaskSpace), global::Norvivio.Bl.Mmexport.MaskSpace.Parser, new[]{ "Space" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.FisheyeInfo), global::Norvivio.Bl.Mmexport.FisheyeInfo.Parser, new[]{ "Left", "Top", "Right", "Bottom", "Fov", "Pan", "Tilt", "ViewAngle", "DestWidth", "DestHeight", "CameraPlace", "CameraLens", "DisplayMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.TimeLapse), global::Norvivio.Bl.Mmexport.TimeLapse.Parser, new[]{ "Fps", "Speed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.ExternalFrame), global::Norvivio.Bl.Mmexport.ExternalFrame.Parser, new[]{ "Timestamp", "Image" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.TrackFilter), global::Norvivio.Bl.Mmexport.TrackFilter.Parser, new[]{ "Allow", "Tracks" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.SourceSetting), global::Norvivio.Bl.Mmexport.SourceSetting.Parser, new[]{ "CropArea", "MaskSpace", "FisheyeInfo", "TextPlace", "TextColor", "MaskDetector", "TrackColor", "TextPlaceColor", "VerticalTextAlign", "HorizonTextAlign" }, new[]{ "Setting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.SnapshotSetting), global::Norvivio.Bl.Mmexport.SnapshotSetting.Parser, new[]{ "PdfLayout", "SnapshotPlace", "CommentPlace", "TimestampPlace", "FaceInfo", "PlateInfo", "PdfTextColor", "PdfFont", "Snapshot" }, new[]{ "Setting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.StreamSetting), global::Norvivio.Bl.Mmexport.StreamSetting.Parser, new[]{ "VideoQuality", "VideoCodec", "AudioQuality", "AudioCodec", "FrameFrequency", "TimeLapse", "Password", "RejectAudio" }, new[]{ "Setting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.SubtitleInfo), global::Norvivio.Bl.Mmexport.SubtitleInfo.Parser, new[]{ "Details", "CommonInfoMode", "StreamDataMode", "CommonInfoPattern" }, null, new[]{ typeof(global::Norvivio.Bl.Mmexport.SubtitleInfo.Types.EEntity), typeof(global::Norvivio.Bl.Mmexport.SubtitleInfo.Types.EMethod) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.FontInfo), global::Norvivio.Bl.Mmexport.FontInfo.Parser, new[]{ "Face", "Size", "Style" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.CommonSetting), global::Norvivio.Bl.Mmexport.CommonSetting.Parser, new[]{ "Comment", "TimestampFormat", "TextPlace", "TextColor", "BurnSubtitle", "ApplyMask", "InvertMask", "Timezone", "FileName", "SubtitleCast", "Font", "HighlightAreas" }, new[]{ "Setting" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.LiveMode), global::Norvivio.Bl.Mmexport.LiveMode.Parser, new[]{ "Sources", "Duration" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.LiveMode.Types.Source), global::Norvivio.Bl.Mmexport.LiveMode.Types.Source.Parser, new[]{ "Origin", "Settings", "Tracks" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.ArchiveMode), global::Norvivio.Bl.Mmexport.ArchiveMode.Parser, new[]{ "Sources", "StartTimestamp", "EndTimestamp", "TimelineMask" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.ArchiveMode.Types.Source), global::Norvivio.Bl.Mmexport.ArchiveMode.Types.Source.Parser, new[]{ "Origin", "Storages", "Settings", "TimelineMask", "Tracks", "MaskFilter" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, })}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.SnapshotType), global::Norvivio.Bl.Mmexport.SnapshotType.Parser, new[]{ "Format", "Settings" }, null, new[]{ typeof(global::Norvivio.Bl.Mmexport.SnapshotType.Types.EFormat) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.StreamType), global::Norvivio.Bl.Mmexport.StreamType.Parser, new[]{ "Format", "Settings" }, null, new[]{ typeof(global::Norvivio.Bl.Mmexport.StreamType.Types.EFormat) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Mmexport.Options), global::Norvivio.Bl.Mmexport.Options.Parser, new[]{ "Live", "Archive", "Snapshot", "Stream", "Settings", "MaxFileSize", "CloudExport", "StoreResultByExportAgent", "ExternalDirectory", "ExportAgentAccessPoint" }, new[]{ "Mode", "OutputType" }, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
