#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am.Dynamic {

/// <summary>Holder for reflection information generated from ixraren/am/dynamic/dynamic_service.proto</summary>
public static partial class DynamicServiceReflection {

  #region Descriptor
  /// <summary>File descriptor for ixraren/am/dynamic/dynamic_service.proto</summary>
  public static pbr::FileDescriptor Descriptor {
    // Returns the cached descriptor. The CLR runs the static constructor, exactly once and
    // thread-safely, before the first static member access, so this getter never returns null in
    // normal use. If the constructor throws, for example because a dependency's descriptor fails
    // to build, every later access raises TypeInitializationException instead of retrying.
    get { return descriptor; }
  }
  /// <summary>
  /// This is assigned only in the static constructor and never reassigned afterwards. Every message
  /// type that reports this file as its origin shares this single instance.
  /// </summary>
  private static pbr::FileDescriptor descriptor;

  /// <summary>
  /// The order here matters. Each dependency's Descriptor property is read while the argument array
  /// is built. That read triggers the dependency's own static constructor, so all imported files
  /// are fully built before FromGeneratedCode resolves names against them. Only after that is the
  /// local descriptor field set.
  /// </summary>
  static DynamicServiceReflection() {
    // The pieces are concatenated into one base64 text and decoded into the serialized descriptor
    // bytes. Convert.FromBase64String throws FormatException if the joined text is not valid
    // base64. That would fail the static constructor and make the whole class unusable. Editing
    // any single piece therefore breaks the entire descriptor, not just one message.
    byte[] descriptorData = global::System.Convert.FromBase64String(
        string.Concat(
          "CiVhY2ZhL2FtL2R5bmFtaWMvZHluYW1pY19zZXJ2aWNlLnByb3RvEg9hY2Zh",
          "LmFtLmR5bmFtaWMaImFjZmEvYW0vbW9kZWxzL2FjY2Vzc19wb2ludHMucHJv",
          "dG8aIGFjZmEvYW0vbW9kZWxzL2RlcGFydG1lbnRzLnByb3RvGiBhY2ZhL2Ft",
          "L21vZGVscy9pZGVudGlmaWVycy5wcm90bxobYWNmYS9hbS9tb2RlbHMvbGV2",
          "ZWxzLnByb3RvGhthY2ZhL2FtL21vZGVscy9wZW9wbGUucHJvdG8aG2FjZmEv",
          "YW0vbW9kZWxzL3Bob3Rvcy5wcm90bxoeYWNmYS9hbS9tb2RlbHMvcGluX2Nv",
          "ZGVzLnByb3RvGh9hY2ZhL2FtL21vZGVscy90aHVtYm5haWxzLnByb3RvGh1h",
          "Y2ZhL2FtL21vZGVscy92ZWhpY2xlcy5wcm90bxoeYWNmYS9hbS9tb2RlbHMv",
          "dGltZXpvbmVzLnByb3RvGhthY2ZhL2FtL21vZGVscy9tb2RlbHMucHJvdG8a",
          "HGFjZmEvYW0vbW9kZWxzL3JlZ2lvbnMucHJvdG8aH2FjZmEvYW0vbW9kZWxz",
          "L3Byb3BlcnRpZXMucHJvdG8aHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJv",
          "dG8aG2dvb2dsZS9wcm90b2J1Zi9lbXB0eS5wcm90bxoeZ29vZ2xlL3Byb3Rv",
          "YnVmL3dyYXBwZXJzLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGltZXN0YW1w",
          "LnByb3RvIiEKDENoYW5nZXNUb2tlbhIRCglwYWdlX3NpemUYASABKAUiQwoU",
          "UmVzcG9uc2VDaGFuZ2VzVG9rZW4SFgoOcmVxdWVzdGVkX3NpemUYASABKAUS",
          "EwoLYWN0dWFsX3NpemUYAiABKAUidQoRQWNjZXNzUG9pbnRVcGRhdGUSLwoH",
          "b2xkX29uZRgBIAEoCzIeLmFjZmEuYW0uQWNjZXNzUG9pbnREZXNjcmlwdG9y",
          "Ei8KB25ld19vbmUYAiABKAsyHi5hY2ZhLmFtLkFjY2Vzc1BvaW50RGVzY3Jp",
          "cHRvciJyChBEZXBhcnRtZW50VXBkYXRlEi4KB29sZF9vbmUYASABKAsyHS5h",
          "Y2ZhLmFtLkRlcGFydG1lbnREZXNjcmlwdG9yEi4KB25ld19vbmUYAiABKAsy",
          "HS5hY2ZhLmFtLkRlcGFydG1lbnREZXNjcmlwdG9yInIKEElkZW50aWZpZXJV",
          "cGRhdGUSLgoHb2xkX29uZRgBIAEoCzIdLmFjZmEuYW0uSWRlbnRpZmllckRl",
          "c2NyaXB0b3ISLgoHbmV3X29uZRgCIAEoCzIdLmFjZmEuYW0uSWRlbnRpZmll",
          "ckRlc2NyaXB0b3IibwoPQmlvbWV0cmljVXBkYXRlEi0KB29sZF9vbmUYASAB",
          "KAsyHC5hY2ZhLmFtLkJpb21ldHJpY0Rlc2NyaXB0b3ISLQoHbmV3X29uZRgC",
          "IAEoCzIcLmFjZmEuYW0uQmlvbWV0cmljRGVzY3JpcHRvciJ1ChFBY2Nlc3NM",
          "ZXZlbFVwZGF0ZRIvCgdvbGRfb25lGAEgASgLMh4uYWNmYS5hbS5BY2Nlc3NM",
          "ZXZlbERlc2NyaXB0b3ISLwoHbmV3X29uZRgCIAEoCzIeLmFjZmEuYW0uQWNj",
          "ZXNzTGV2ZWxEZXNjcmlwdG9yImYKDFBlcnNvblVwZGF0ZRIqCgdvbGRfb25l",
          "GAEgASgLMhkuYWNmYS5hbS5QZXJzb25EZXNjcmlwdG9yEioKB25ld19vbmUY",
          "AiABKAsyGS5hY2ZhLmFtLlBlcnNvbkRlc2NyaXB0b3IiYwoLUGhvdG9VcGRh",
          "dGUSKQoHb2xkX29uZRgBIAEoCzIYLmFjZmEuYW0uUGhvdG9EZXNjcmlwdG9y",
          "EikKB25ld19vbmUYAiABKAsyGC5hY2ZhLmFtLlBob3RvRGVzY3JpcHRvciJp",
          "Cg1WZWhpY2xlVXBkYXRlEisKB29sZF9vbmUYASABKAsyGi5hY2ZhLmFtLlZl",
          "aGljbGVEZXNjcmlwdG9yEisKB25ld19vbmUYAiABKAsyGi5hY2ZhLmFtLlZl",
          "aGljbGVEZXNjcmlwdG9yImwKDlRpbWV6b25lVXBkYXRlEiwKB29sZF9vbmUY",
          "ASABKAsyGy5hY2ZhLmFtLlRpbWV6b25lRGVzY3JpcHRvchIsCgduZXdfb25l",
          "GAIgASgLMhsuYWNmYS5hbS5UaW1lem9uZURlc2NyaXB0b3IiewoTU2hpZnRJ",
          "bnRlcnZhbFVwZGF0ZRIxCgdvbGRfb25lGAEgASgLMiAuYWNmYS5hbS5TaGlm",
          "dEludGVydmFsRGVzY3JpcHRvchIxCgduZXdfb25lGAIgASgLMiAuYWNmYS5h",
          "bS5TaGlmdEludGVydmFsRGVzY3JpcHRvciJsCg5JbnRlcnZhbFVwZGF0ZRIs",
          "CgdvbGRfb25lGAEgASgLMhsuYWNmYS5hbS5JbnRlcnZhbERlc2NyaXB0b3IS",
          "LAoHbmV3X29uZRgCIAEoCzIbLmFjZmEuYW0uSW50ZXJ2YWxEZXNjcmlwdG9y",
          "ImkKDVBpbkNvZGVVcGRhdGUSKwoHb2xkX29uZRgBIAEoCzIaLmFjZmEuYW0u",
          "UGluQ29kZURlc2NyaXB0b3ISKwoHbmV3X29uZRgCIAEoCzIaLmFjZmEuYW0u",
          "UGluQ29kZURlc2NyaXB0b3IibwoPVGh1bWJuYWlsVXBkYXRlEi0KB29sZF9v",
          "bmUYASABKAsyHC5hY2ZhLmFtLlRodW1ibmFpbERlc2NyaXB0b3ISLQoHbmV3",
          "X29uZRgCIAEoCzIcLmFjZmEuYW0uVGh1bWJuYWlsRGVzY3JpcHRvciJmCgxS",
          "ZWdpb25VcGRhdGUSKgoHb2xkX29uZRgBIAEoCzIZLmFjZmEuYW0uUmVnaW9u",
          "RGVzY3JpcHRvchIqCgduZXdfb25lGAIgASgLMhkuYWNmYS5hbS5SZWdpb25E",
          "ZXNjcmlwdG9yInQKFlByb3BlcnR5Q2F0ZWdvcnlVcGRhdGUSLAoHb2xkX29u",
          "ZRgBIAEoCzIbLmFjZmEuYW0uUHJvcGVydHlEZXNjcmlwdG9yEiwKB25ld19v",
          "bmUYAiABKAsyGy5hY2ZhLmFtLlByb3BlcnR5RGVzY3JpcHRvciJyChRQcm9w",
          "ZXJ0eVNjaGVtZVVwZGF0ZRIsCgdvbGRfb25lGAEgASgLMhsuYWNmYS5hbS5Q",
          "cm9wZXJ0eURlc2NyaXB0b3ISLAoHbmV3X29uZRgCIAEoCzIbLmFjZmEuYW0u",
          "UHJvcGVydHlEZXNjcmlwdG9yInwKHkRlcGFydG1lbnRQcm9wZXJ0eVNjaGVt",
          "ZVVwZGF0ZRIsCgdvbGRfb25lGAEgASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURl",
          "c2NyaXB0b3ISLAoHbmV3X29uZRgCIAEoCzIbLmFjZmEuYW0uUHJvcGVydHlE",
          "ZXNjcmlwdG9yIngKGlBlcnNvblByb3BlcnR5U2NoZW1lVXBkYXRlEiwKB29s",
          "ZF9vbmUYASABKAsyGy5hY2ZhLmFtLlByb3BlcnR5RGVzY3JpcHRvchIsCgdu",
          "ZXdfb25lGAIgASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3IifAoe",
          "SWRlbnRpZmllclByb3BlcnR5U2NoZW1lVXBkYXRlEiwKB29sZF9vbmUYASAB",
          "KAsyGy5hY2ZhLmFtLlByb3BlcnR5RGVzY3JpcHRvchIsCgduZXdfb25lGAIg",
          "ASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3IidwoZTGV2ZWxQcm9w",
          "ZXJ0eVNjaGVtZVVwZGF0ZRIsCgdvbGRfb25lGAEgASgLMhsuYWNmYS5hbS5Q",
          "cm9wZXJ0eURlc2NyaXB0b3ISLAoHbmV3X29uZRgCIAEoCzIbLmFjZmEuYW0u",
          "UHJvcGVydHlEZXNjcmlwdG9yIn0KH0FjY2Vzc1BvaW50UHJvcGVydHlTY2hl",
          "bWVVcGRhdGUSLAoHb2xkX29uZRgBIAEoCzIbLmFjZmEuYW0uUHJvcGVydHlE",
          "ZXNjcmlwdG9yEiwKB25ld19vbmUYAiABKAsyGy5hY2ZhLmFtLlByb3BlcnR5",
          "RGVzY3JpcHRvciJ6ChxUaW1lem9uZVByb3BlcnR5U2NoZW1lVXBkYXRlEiwK",
          "B29sZF9vbmUYASABKAsyGy5hY2ZhLmFtLlByb3BlcnR5RGVzY3JpcHRvchIs",
          "CgduZXdfb25lGAIgASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3Ii",
          "ggEKJFRpbWV6b25lSW50ZXJ2YWxQcm9wZXJ0eVNjaGVtZVVwZGF0ZRIsCgdv",
          "bGRfb25lGAEgASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3ISLAoH",
          "bmV3X29uZRgCIAEoCzIbLmFjZmEuYW0uUHJvcGVydHlEZXNjcmlwdG9yIocB",
          "CilUaW1lem9uZVNoaWZ0SW50ZXJ2YWxQcm9wZXJ0eVNjaGVtZVVwZGF0ZRIs",
          "CgdvbGRfb25lGAEgASgLMhsuYWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3IS",
          "LAoHbmV3X29uZRgCIAEoCzIbLmFjZmEuYW0uUHJvcGVydHlEZXNjcmlwdG9y",
          "IoABChhEZXBhcnRtZW50UHJvcGVydHlVcGRhdGUSMQoHb2xkX29uZRgBIAEo",
          "CzIgLmFjZmEuYW0uUHJvcGVydHlWYWx1ZURlc2NyaXB0b3ISMQoHbmV3X29u",
          "ZRgCIAEoCzIgLmFjZmEuYW0uUHJvcGVydHlWYWx1ZURlc2NyaXB0b3IifAoU",
          "UGVyc29uUHJvcGVydHlVcGRhdGUSMQoHb2xkX29uZRgBIAEoCzIgLmFjZmEu",
          "YW0uUHJvcGVydHlWYWx1ZURlc2NyaXB0b3ISMQoHbmV3X29uZRgCIAEoCzIg",
          "LmFjZmEuYW0uUHJvcGVydHlWYWx1ZURlc2NyaXB0b3IigAEKGElkZW50aWZp",
          "ZXJQcm9wZXJ0eVVwZGF0ZRIxCgdvbGRfb25lGAEgASgLMiAuYWNmYS5hbS5Q",
          "cm9wZXJ0eVZhbHVlRGVzY3JpcHRvchIxCgduZXdfb25lGAIgASgLMiAuYWNm",
          "YS5hbS5Qcm9wZXJ0eVZhbHVlRGVzY3JpcHRvciJ7ChNMZXZlbFByb3BlcnR5",
          "VXBkYXRlEjEKB29sZF9vbmUYASABKAsyIC5hY2ZhLmFtLlByb3BlcnR5VmFs",
          "dWVEZXNjcmlwdG9yEjEKB25ld19vbmUYAiABKAsyIC5hY2ZhLmFtLlByb3Bl",
          "cnR5VmFsdWVEZXNjcmlwdG9yIoEBChlBY2Nlc3NQb2ludFByb3BlcnR5VXBk",
          "YXRlEjEKB29sZF9vbmUYASABKAsyIC5hY2ZhLmFtLlByb3BlcnR5VmFsdWVE",
          "ZXNjcmlwdG9yEjEKB25ld19vbmUYAiABKAsyIC5hY2ZhLmFtLlByb3BlcnR5",
          "VmFsdWVEZXNjcmlwdG9yIn4KFlRpbWV6b25lUHJvcGVydHlVcGRhdGUSMQoH",
          "b2xkX29uZRgBIAEoCzIgLmFjZmEuYW0uUHJvcGVydHlWYWx1ZURlc2NyaXB0",
          "b3ISMQoHbmV3X29uZRgCIAEoCzIgLmFjZmEuYW0uUHJvcGVydHlWYWx1ZURl",
          "c2NyaXB0b3IihgEKHlRpbWV6b25lSW50ZXJ2YWxQcm9wZXJ0eVVwZGF0ZRIx",
          "CgdvbGRfb25lGAEgASgLMiAuYWNmYS5hbS5Qcm9wZXJ0eVZhbHVlRGVzY3Jp",
          "cHRvchIxCgduZXdfb25lGAIgASgLMiAuYWNmYS5hbS5Qcm9wZXJ0eVZhbHVl",
          "RGVzY3JpcHRvciKLAQojVGltZXpvbmVTaGlmdEludGVydmFsUHJvcGVydHlV",
          "cGRhdGUSMQoHb2xkX29uZRgBIAEoCzIgLmFjZmEuYW0uUHJvcGVydHlWYWx1",
          "ZURlc2NyaXB0b3ISMQoHbmV3X29uZRgCIAEoCzIgLmFjZmEuYW0uUHJvcGVy",
          "dHlWYWx1ZURlc2NyaXB0b3IiSwoZSWRlbnRpZmllckxldmVsRGVzY3JpcHRv",
          "chIVCg1pZGVudGlmaWVyX2lkGAEgASgJEhcKD2FjY2Vzc19sZXZlbF9pZBgC",
          "IAEoCSJJChhCaW9tZXRyaWNMZXZlbERlc2NyaXB0b3ISFAoMYmlvbWV0cmlj",
          "X2lkGAEgASgJEhcKD2FjY2Vzc19sZXZlbF9pZBgCIAEoCSJDChVQZXJzb25M",
          "ZXZlbERlc2NyaXB0b3ISEQoJcGVyc29uX2lkGAEgASgJEhcKD2FjY2Vzc19s",
          "ZXZlbF9pZBgCIAEoCSJLChlEZXBhcnRtZW50TGV2ZWxEZXNjcmlwdG9yEhUK",
          "DWRlcGFydG1lbnRfaWQYASABKAkSFwoPYWNjZXNzX2xldmVsX2lkGAIgASgJ",
          "InAKFlJlZ2lvblBlcnNvbkxpbmtVcGRhdGUSKgoHb2xkX29uZRgBIAEoCzIZ",
          "LmFjZmEuYW0uUmVnaW9uUGVyc29uTGluaxIqCgduZXdfb25lGAIgASgLMhku",
          "YWNmYS5hbS5SZWdpb25QZXJzb25MaW5rIpUBChlMaW5rSWRlbnRpZmllckxl",
          "dmVsVXBkYXRlEjsKB29sZF9vbmUYASABKAsyKi5hY2ZhLmFtLmR5bmFtaWMu",
          "SWRlbnRpZmllckxldmVsRGVzY3JpcHRvchI7CgduZXdfb25lGAIgASgLMiou",
          "YWNmYS5hbS5keW5hbWljLklkZW50aWZpZXJMZXZlbERlc2NyaXB0b3IikgEK",
          "GExpbmtCaW9tZXRyaWNMZXZlbFVwZGF0ZRI6CgdvbGRfb25lGAEgASgLMiku",
          "YWNmYS5hbS5keW5hbWljLkJpb21ldHJpY0xldmVsRGVzY3JpcHRvchI6Cgdu",
          "ZXdfb25lGAIgASgLMikuYWNmYS5hbS5keW5hbWljLkJpb21ldHJpY0xldmVs",
          "RGVzY3JpcHRvciKJAQoVTGlua1BlcnNvbkxldmVsVXBkYXRlEjcKB29sZF9v",
          "bmUYASABKAsyJi5hY2ZhLmFtLmR5bmFtaWMuUGVyc29uTGV2ZWxEZXNjcmlw",
          "dG9yEjcKB25ld19vbmUYAiABKAsyJi5hY2ZhLmFtLmR5bmFtaWMuUGVyc29u",
          "TGV2ZWxEZXNjcmlwdG9yIpUBChlMaW5rRGVwYXJ0bWVudExldmVsVXBkYXRl",
          "EjsKB29sZF9vbmUYASABKAsyKi5hY2ZhLmFtLmR5bmFtaWMuRGVwYXJ0bWVu",
          "dExldmVsRGVzY3JpcHRvchI7CgduZXdfb25lGAIgASgLMiouYWNmYS5hbS5k",
          "eW5hbWljLkRlcGFydG1lbnRMZXZlbERlc2NyaXB0b3IitQQKEkxpc3RVcGRh",
          "dGVzUmVxdWVzdBIOCgR1dWlkGAEgASgJSAASQwoKZGF0ZV9yYW5nZRgCIAEo",
          "CzItLmFjZmEuYW0uZHluYW1pYy5MaXN0VXBkYXRlc1JlcXVlc3QuRGF0ZVJh",
          "bmdlSAASLAoFdG9rZW4YBCABKAsyHS5hY2ZhLmFtLmR5bmFtaWMuQ2hhbmdl",
          "c1Rva2VuEj4KBG5vbmUYCiABKAsyLi5hY2ZhLmFtLmR5bmFtaWMuTGlzdFVw",
          "ZGF0ZXNSZXF1ZXN0Lk5vbmVNb2RlbHNIARJECgdpbmNsdWRlGAsgASgLMjEu",
          "YWNmYS5hbS5keW5hbWljLkxpc3RVcGRhdGVzUmVxdWVzdC5JbmNsdWRlTW9k",
          "ZWxzSAESRAoHZXhjbHVkZRgMIAEoCzIxLmFjZmEuYW0uZHluYW1pYy5MaXN0",
          "VXBkYXRlc1JlcXVlc3QuSW5jbHVkZU1vZGVsc0gBGmkKCURhdGVSYW5nZRIu",
          "CgpzdGFydGVkX2F0GBUgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
          "cBIsCghlbmRlZF9hdBgWIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3Rh",
          "bXAaDAoKTm9uZU1vZGVscxofCg1JbmNsdWRlTW9kZWxzEg4KBm1vZGVscxgB",
          "IAMoCRofCg1FeGNsdWRlTW9kZWxzEg4KBm1vZGVscxgBIAMoCUIGCgR0eXBl",
          "Qg0KC01vZGVsRmlsdGVyIqIMChNMaXN0VXBkYXRlc1Jlc3BvbnNlEjwKB3Vw",
          "ZGF0ZXMYASADKAsyKy5hY2ZhLmFtLmR5bmFtaWMuTGlzdFVwZGF0ZXNSZXNw",
          "b25zZS5VcGRhdGUSNAoFdG9rZW4YAiABKAsyJS5hY2ZhLmFtLmR5bmFtaWMu",
          "UmVzcG9uc2VDaGFuZ2VzVG9rZW4algsKBlVwZGF0ZRIYChB0cmFuc2FjdGlv",
          "bl9oYXNoGAEgASgJEjoKDGFjY2Vzc19wb2ludBgCIAEoCzIiLmFjZmEuYW0u",
          "ZHluYW1pYy5BY2Nlc3NQb2ludFVwZGF0ZUgAEjcKCmRlcGFydG1lbnQYAyAB",
          "KAsyIS5hY2ZhLmFtLmR5bmFtaWMuRGVwYXJ0bWVudFVwZGF0ZUgAEjcKCmlk",
          "ZW50aWZpZXIYBCABKAsyIS5hY2ZhLmFtLmR5bmFtaWMuSWRlbnRpZmllclVw",
          "ZGF0ZUgAEjoKDGFjY2Vzc19sZXZlbBgFIAEoCzIiLmFjZmEuYW0uZHluYW1p",
          "Yy5BY2Nlc3NMZXZlbFVwZGF0ZUgAEi8KBnBlcnNvbhgGIAEoCzIdLmFjZmEu",
          "YW0uZHluYW1pYy5QZXJzb25VcGRhdGVIABItCgVwaG90bxgHIAEoCzIcLmFj",
          "ZmEuYW0uZHluYW1pYy5QaG90b1VwZGF0ZUgAEjEKB3ZlaGljbGUYCCABKAsy",
          "Hi5hY2ZhLmFtLmR5bmFtaWMuVmVoaWNsZVVwZGF0ZUgAEjMKCHRpbWV6b25l",
          "GAkgASgLMh8uYWNmYS5hbS5keW5hbWljLlRpbWV6b25lVXBkYXRlSAASPgoO",
          "c2hpZnRfaW50ZXJ2YWwYCiABKAsyJC5hY2ZhLmFtLmR5bmFtaWMuU2hpZnRJ",
          "bnRlcnZhbFVwZGF0ZUgAEjMKCGludGVydmFsGAsgASgLMh8uYWNmYS5hbS5k",
          "eW5hbWljLkludGVydmFsVXBkYXRlSAASMgoIcGluX2NvZGUYDCABKAsyHi5h",
          "Y2ZhLmFtLmR5bmFtaWMuUGluQ29kZVVwZGF0ZUgAEkYKEGRlcGFydG1lbnRf",
          "bGV2ZWwYDSABKAsyKi5hY2ZhLmFtLmR5bmFtaWMuTGlua0RlcGFydG1lbnRM",
          "ZXZlbFVwZGF0ZUgAEj4KDHBlcnNvbl9sZXZlbBgOIAEoCzImLmFjZmEuYW0u",
          "ZHluYW1pYy5MaW5rUGVyc29uTGV2ZWxVcGRhdGVIABJECg9iaW9tZXRyaWNf",
          "bGV2ZWwYDyABKAsyKS5hY2ZhLmFtLmR5bmFtaWMuTGlua0Jpb21ldHJpY0xl",
          "dmVsVXBkYXRlSAASRgoQaWRlbnRpZmllcl9sZXZlbBgQIAEoCzIqLmFjZmEu",
          "YW0uZHluYW1pYy5MaW5rSWRlbnRpZmllckxldmVsVXBkYXRlSAASNQoJdGh1",
          "bWJuYWlsGBEgASgLMiAuYWNmYS5hbS5keW5hbWljLlRodW1ibmFpbFVwZGF0",
          "ZUgAEi8KBnJlZ2lvbhgSIAEoCzIdLmFjZmEuYW0uZHluYW1pYy5SZWdpb25V",
          "cGRhdGVIABJACg9wcm9wZXJ0eV9zY2hlbWUYEyABKAsyJS5hY2ZhLmFtLmR5",
          "bmFtaWMuUHJvcGVydHlTY2hlbWVVcGRhdGVIABJACg9wZXJzb25fcHJvcGVy",
          "dHkYFCABKAsyJS5hY2ZhLmFtLmR5bmFtaWMuUGVyc29uUHJvcGVydHlVcGRh",
          "dGVIABJIChNkZXBhcnRtZW50X3Byb3BlcnR5GBUgASgLMikuYWNmYS5hbS5k",
          "eW5hbWljLkRlcGFydG1lbnRQcm9wZXJ0eVVwZGF0ZUgAEkQKEXByb3BlcnR5",
          "X2NhdGVnb3J5GBYgASgLMicuYWNmYS5hbS5keW5hbWljLlByb3BlcnR5Q2F0",
          "ZWdvcnlVcGRhdGVIABJFChJyZWdpb25fcGVyc29uX2xpbmsYFyABKAsyJy5h",
          "Y2ZhLmFtLmR5bmFtaWMuUmVnaW9uUGVyc29uTGlua1VwZGF0ZUgAEjUKCWJp",
          "b21ldHJpYxgYIAEoCzIgLmFjZmEuYW0uZHluYW1pYy5CaW9tZXRyaWNVcGRh",
          "dGVIAEIHCgVtb2RlbDJnCgtEYXRhVXBkYXRlcxJYCgtMaXN0VXBkYXRlcxIj",
          "LmFjZmEuYW0uZHluYW1pYy5MaXN0VXBkYXRlc1JlcXVlc3QaJC5hY2ZhLmFt",
          "LmR5bmFtaWMuTGlzdFVwZGF0ZXNSZXNwb25zZWIGcHJvdG8z"));
    // FromGeneratedCode parses the bytes and resolves imported type references against the
    // dependency array, so every imported file must appear there. The GeneratedClrTypeInfo tree
    // has to follow the message declaration order in the bytes. Each entry gives the CLR type, its
    // parser, property names in field order, oneof names, enums, extensions and nested types. The
    // outer null, null means the file declares no top-level enums or extensions. For example,
    // ListUpdatesRequest lists six properties, two oneof groups named Type and ModelFilter, and
    // four nested messages. NoneModels passes null names because it has no fields. Update lists 24
    // properties in one oneof named Model. Reflection looks up these names on the classes, so they
    // must match the declared properties.
    descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
        new pbr::FileDescriptor[] { global::Ixraren.Am.AccessPointsReflection.Descriptor, global::Ixraren.Am.DepartmentsReflection.Descriptor, global::Ixraren.Am.IdentifiersReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.PeopleReflection.Descriptor, global::Ixraren.Am.PhotosReflection.Descriptor, global::Ixraren.Am.PinCodesReflection.Descriptor, global::Ixraren.Am.ThumbnailsReflection.Descriptor, global::Ixraren.Am.VehiclesReflection.Descriptor, global::Ixraren.Am.TimezonesReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Ixraren.Am.RegionsReflection.Descriptor, global::Ixraren.Am.PropertiesReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.WrappersReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, },
        new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ChangesToken), global::Ixraren.Am.Dynamic.ChangesToken.Parser, new[]{ "PageSize" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ResponseChangesToken), global::Ixraren.Am.Dynamic.ResponseChangesToken.Parser, new[]{ "RequestedSize", "ActualSize" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.AccessPointUpdate), global::Ixraren.Am.Dynamic.AccessPointUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.DepartmentUpdate), global::Ixraren.Am.Dynamic.DepartmentUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.IdentifierUpdate), global::Ixraren.Am.Dynamic.IdentifierUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.BiometricUpdate), global::Ixraren.Am.Dynamic.BiometricUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.AccessLevelUpdate), global::Ixraren.Am.Dynamic.AccessLevelUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PersonUpdate), global::Ixraren.Am.Dynamic.PersonUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PhotoUpdate), global::Ixraren.Am.Dynamic.PhotoUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.VehicleUpdate), global::Ixraren.Am.Dynamic.VehicleUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezoneUpdate), global::Ixraren.Am.Dynamic.TimezoneUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ShiftIntervalUpdate), global::Ixraren.Am.Dynamic.ShiftIntervalUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.IntervalUpdate), global::Ixraren.Am.Dynamic.IntervalUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PinCodeUpdate), global::Ixraren.Am.Dynamic.PinCodeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ThumbnailUpdate), global::Ixraren.Am.Dynamic.ThumbnailUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.RegionUpdate), global::Ixraren.Am.Dynamic.RegionUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PropertyCategoryUpdate), global::Ixraren.Am.Dynamic.PropertyCategoryUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PropertySchemeUpdate), global::Ixraren.Am.Dynamic.PropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.DepartmentPropertySchemeUpdate), global::Ixraren.Am.Dynamic.DepartmentPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PersonPropertySchemeUpdate), global::Ixraren.Am.Dynamic.PersonPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.IdentifierPropertySchemeUpdate), global::Ixraren.Am.Dynamic.IdentifierPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LevelPropertySchemeUpdate), global::Ixraren.Am.Dynamic.LevelPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.AccessPointPropertySchemeUpdate), global::Ixraren.Am.Dynamic.AccessPointPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezonePropertySchemeUpdate), global::Ixraren.Am.Dynamic.TimezonePropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezoneIntervalPropertySchemeUpdate), global::Ixraren.Am.Dynamic.TimezoneIntervalPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezoneShiftIntervalPropertySchemeUpdate), global::Ixraren.Am.Dynamic.TimezoneShiftIntervalPropertySchemeUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate), global::Ixraren.Am.Dynamic.DepartmentPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PersonPropertyUpdate), global::Ixraren.Am.Dynamic.PersonPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.IdentifierPropertyUpdate), global::Ixraren.Am.Dynamic.IdentifierPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LevelPropertyUpdate), global::Ixraren.Am.Dynamic.LevelPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.AccessPointPropertyUpdate), global::Ixraren.Am.Dynamic.AccessPointPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezonePropertyUpdate), global::Ixraren.Am.Dynamic.TimezonePropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezoneIntervalPropertyUpdate), global::Ixraren.Am.Dynamic.TimezoneIntervalPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.TimezoneShiftIntervalPropertyUpdate), global::Ixraren.Am.Dynamic.TimezoneShiftIntervalPropertyUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.IdentifierLevelDescriptor), global::Ixraren.Am.Dynamic.IdentifierLevelDescriptor.Parser, new[]{ "IdentifierId", "AccessLevelId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.BiometricLevelDescriptor), global::Ixraren.Am.Dynamic.BiometricLevelDescriptor.Parser, new[]{ "BiometricId", "AccessLevelId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.PersonLevelDescriptor), global::Ixraren.Am.Dynamic.PersonLevelDescriptor.Parser, new[]{ "PersonId", "AccessLevelId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.DepartmentLevelDescriptor), global::Ixraren.Am.Dynamic.DepartmentLevelDescriptor.Parser, new[]{ "DepartmentId", "AccessLevelId" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate), global::Ixraren.Am.Dynamic.RegionPersonLinkUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate), global::Ixraren.Am.Dynamic.LinkIdentifierLevelUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate), global::Ixraren.Am.Dynamic.LinkBiometricLevelUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate), global::Ixraren.Am.Dynamic.LinkPersonLevelUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate), global::Ixraren.Am.Dynamic.LinkDepartmentLevelUpdate.Parser, new[]{ "OldOne", "NewOne" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesRequest), global::Ixraren.Am.Dynamic.ListUpdatesRequest.Parser, new[]{ "Uuid", "DateRange", "Token", "None", "Include", "Exclude" }, new[]{ "Type", "ModelFilter" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.DateRange), global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.DateRange.Parser, new[]{ "StartedAt", "EndedAt" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.NoneModels), global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.NoneModels.Parser, null, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.IncludeModels), global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.IncludeModels.Parser, new[]{ "Models" }, null, null, null, null),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.ExcludeModels), global::Ixraren.Am.Dynamic.ListUpdatesRequest.Types.ExcludeModels.Parser, new[]{ "Models" }, null, null, null, null)}),
          new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesResponse), global::Ixraren.Am.Dynamic.ListUpdatesResponse.Parser, new[]{ "Updates", "Token" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update), global::Ixraren.Am.Dynamic.ListUpdatesResponse.Types.Update.Parser, new[]{ "TransactionHash", "AccessPoint", "Department", "Identifier", "AccessLevel", "Person", "Photo", "Vehicle", "Timezone", "ShiftInterval", "Interval", "PinCode", "DepartmentLevel", "PersonLevel", "BiometricLevel", "IdentifierLevel", "Thumbnail", "Region", "PropertyScheme", "PersonProperty", "DepartmentProperty", "PropertyCategory", "RegionPersonLink", "Biometric" }, new[]{ "Model" }, null, null, null)})
        }));
  }
  #endregion
}

}

#endregion Designer generated code
