/*
 * Builds the protobuf reflection descriptor for the identifiers schema once and hands it out
 * through the Descriptor property. The static constructor decodes an embedded base64 serialized
 * descriptor and links it to five dependency descriptors: three from sibling reflection classes,
 * plus the well-known Timestamp and Empty. It then binds three enum types and five message types
 * to their CLR classes, parsers and property names. There is no mutable state beyond the one
 * descriptor field, which is written once during type initialization.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am {

  /// <summary>Holder for reflection information generated from ixraren/am/models/identifiers.proto</summary>
  public static class IdentifiersReflection {
    #region Descriptor
    /// <summary>File descriptor for ixraren/am/models/identifiers.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // The CLR runs the static constructor before this getter's first use, so callers get the
      // built descriptor rather than null. If construction threw, every access instead raises
      // TypeInitializationException.
      get { return descriptor; }
    }
    /// <summary>
    /// The static constructor assigns this field and no shown code writes it again, so all readers
    /// share one descriptor instance.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The CLR runs this at most once per application domain and blocks other threads until it
    /// finishes. Reading each dependency's Descriptor property below triggers that class's own
    /// static initialization first.
    /// </summary>
    static IdentifiersReflection() {
      // The chunks are joined into one base64 string and decoded into serialized descriptor bytes.
      // A malformed chunk makes FromBase64String throw FormatException, which surfaces to callers
      // as TypeInitializationException.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CiBhY2ZhL2FtL21vZGVscy9pZGVudGlmaWVycy5wcm90bxIHYWNmYS5hbRof",
            "YWNmYS9hbS9tb2RlbHMvcHJvcGVydGllcy5wcm90bxobYWNmYS9hbS9tb2Rl",
            "bHMvbGV2ZWxzLnByb3RvGhthY2ZhL2FtL21vZGVscy9tb2RlbHMucHJvdG8a",
            "H2dvb2dsZS9wcm90b2J1Zi90aW1lc3RhbXAucHJvdG8aG2dvb2dsZS9wcm90",
            "b2J1Zi9lbXB0eS5wcm90byI2CgpJZGVudGlmaWVyEgwKBGNvZGUYASABKAkS",
            "DAoEdHlwZRgCIAEoBRIMCgRzaXplGAMgASgFIsIFChNCaW9tZXRyaWNEZXNj",
            "cmlwdG9yEgoKAmlkGAEgASgJEhEKCWRyaXZlcl9pZBgCIAEoCRINCgVpbmRl",
            "eBgDIAEoBRIxCgpjb25zdHJhaW50GAQgASgOMh0uYWNmYS5hbS5CaW9tZXRy",
            "aWNDb25zdHJhaW50cxIjCgdibG9ja2VkGAUgASgLMhIuYWNmYS5hbS5Cb29s",
            "VmFsdWUSKgoOYW50aV9wYXNzX2JhY2sYBiABKAsyEi5hY2ZhLmFtLkJvb2xW",
            "YWx1ZRIuCgpiZWdpbl90aW1lGAcgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRp",
            "bWVzdGFtcBIwCgxleHBpcmVkX3RpbWUYCCABKAsyGi5nb29nbGUucHJvdG9i",
            "dWYuVGltZXN0YW1wEhEKCXNlcmlhbF9pZBgKIAEoBRIMCgRibG9iGAsgASgM",
            "EhEKCXBlcnNvbl9pZBgMIAEoCRIMCgRuYW1lGA0gASgJEg4KBnNvdXJjZRgO",
            "IAEoCRITCgtleHRlcm5hbF9pZBgPIAEoCRI5Cg9leHRlbmRlZF9wYXJhbXMY",
            "FCADKAsyIC5hY2ZhLmFtLlByb3BlcnR5VmFsdWVEZXNjcmlwdG9yEjUKDWFj",
            "Y2Vzc19sZXZlbHMYFSADKAsyHi5hY2ZhLmFtLkFjY2Vzc0xldmVsRGVzY3Jp",
            "cHRvchI/Chdpbmhlcml0ZWRfYWNjZXNzX2xldmVscxgWIAMoCzIeLmFjZmEu",
            "YW0uQWNjZXNzTGV2ZWxEZXNjcmlwdG9yEh0KFWluaGVyaXRfYWNjZXNzX2xl",
            "dmVscxgpIAEoCBIuCgpjcmVhdGVkX2F0GDIgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcBIuCgp1cGRhdGVkX2F0GDMgASgLMhouZ29vZ2xlLnBy",
            "b3RvYnVmLlRpbWVzdGFtcCKoBAoaQmlvbWV0cmljRGVzY3JpcHRvck5vTGlu",
            "a3MSCgoCaWQYASABKAkSEQoJZHJpdmVyX2lkGAIgASgJEg0KBWluZGV4GAMg",
            "ASgFEjEKCmNvbnN0cmFpbnQYBCABKA4yHS5hY2ZhLmFtLkJpb21ldHJpY0Nv",
            "bnN0cmFpbnRzEiMKB2Jsb2NrZWQYBSABKAsyEi5hY2ZhLmFtLkJvb2xWYWx1",
            "ZRIqCg5hbnRpX3Bhc3NfYmFjaxgGIAEoCzISLmFjZmEuYW0uQm9vbFZhbHVl",
            "Ei4KCmJlZ2luX3RpbWUYByABKAsyGi5nb29nbGUucHJvdG9idWYuVGltZXN0",
            "YW1wEjAKDGV4cGlyZWRfdGltZRgIIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5U",
            "aW1lc3RhbXASEQoJc2VyaWFsX2lkGAogASgFEgwKBGJsb2IYCyABKAwSEQoJ",
            "cGVyc29uX2lkGAwgASgJEgwKBG5hbWUYDSABKAkSDgoGc291cmNlGA4gASgJ",
            "EhMKC2V4dGVybmFsX2lkGA8gASgJEh0KFWluaGVyaXRfYWNjZXNzX2xldmVs",
            "cxgpIAEoCBIuCgpjcmVhdGVkX2F0GDIgASgLMhouZ29vZ2xlLnByb3RvYnVm",
            "LlRpbWVzdGFtcBIuCgp1cGRhdGVkX2F0GDMgASgLMhouZ29vZ2xlLnByb3Rv",
            "YnVmLlRpbWVzdGFtcEoECBQQFUoECBUQFkoECBYQFyKkBAoUSWRlbnRpZmll",
            "ckRlc2NyaXB0b3ISCgoCaWQYASABKAkSDAoEbmFtZRgCIAEoCRIOCgZzb3Vy",
            "Y2UYAyABKAkSEwoLZXh0ZXJuYWxfaWQYCSABKAkSIwoHYmxvY2tlZBgEIAEo",
            "CzISLmFjZmEuYW0uQm9vbFZhbHVlEioKDmFudGlfcGFzc19iYWNrGAUgASgL",
            "MhIuYWNmYS5hbS5Cb29sVmFsdWUSLgoKYmVnaW5fdGltZRgGIAEoCzIaLmdv",
            "b2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMAoMZXhwaXJlZF90aW1lGAcgASgL",
            "MhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIRCglzZXJpYWxfaWQYCCAB",
            "KAUSJwoKaWRlbnRpZmllchgKIAEoCzITLmFjZmEuYW0uSWRlbnRpZmllchIR",
            "CglwZXJzb25faWQYCyABKAkSNAoPZXh0ZW5kZWRfcGFyYW1zGBQgAygLMhsu",
            "YWNmYS5hbS5Qcm9wZXJ0eURlc2NyaXB0b3ISNQoNYWNjZXNzX2xldmVscxgV",
            "IAMoCzIeLmFjZmEuYW0uQWNjZXNzTGV2ZWxEZXNjcmlwdG9yEj8KF2luaGVy",
            "aXRlZF9hY2Nlc3NfbGV2ZWxzGBYgAygLMh4uYWNmYS5hbS5BY2Nlc3NMZXZl",
            "bERlc2NyaXB0b3ISHQoVaW5oZXJpdF9hY2Nlc3NfbGV2ZWxzGCkgASgIIo8D",
            "ChtJZGVudGlmaWVyRGVzY3JpcHRvck5vTGlua3MSCgoCaWQYASABKAkSDAoE",
            "bmFtZRgCIAEoCRIOCgZzb3VyY2UYAyABKAkSEwoLZXh0ZXJuYWxfaWQYCSAB",
            "KAkSIwoHYmxvY2tlZBgEIAEoCzISLmFjZmEuYW0uQm9vbFZhbHVlEioKDmFu",
            "dGlfcGFzc19iYWNrGAUgASgLMhIuYWNmYS5hbS5Cb29sVmFsdWUSLgoKYmVn",
            "aW5fdGltZRgGIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASMAoM",
            "ZXhwaXJlZF90aW1lGAcgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
            "cBIRCglzZXJpYWxfaWQYCCABKAUSJwoKaWRlbnRpZmllchgKIAEoCzITLmFj",
            "ZmEuYW0uSWRlbnRpZmllchIRCglwZXJzb25faWQYCyABKAkSHQoVaW5oZXJp",
            "dF9hY2Nlc3NfbGV2ZWxzGCkgASgISgQIFBAVSgQIFRAWSgQIFhAXKmQKFEJp",
            "b21ldHJpY0NvbnN0cmFpbnRzEhwKGFVOREVGSU5FRF9CSU9NRVRSSUNfREFU",
            "QRAAEg8KC0ZJTkdFUlBSSU5UEAESCAoEUEFMTRACEggKBEZBQ0UQAxIJCgVQ",
            "SE9UTxAEKmkKE0NhcmRUeXBlQ29uc3RyYWludHMSFwoTVU5ERUZJTkVEX0NB",
            "UkRfVFlQRRAAEhEKDUVNUExPWUVFX0NBUkQQARIOCgpHVUVTVF9DQVJEEAIS",
            "FgoSQURNSU5JU1RSQVRPUl9DQVJEEAMqhgEKDklkZW50aWZpZXJUeXBlEhUK",
            "EVVOREVGSU5FRF9JRF9UWVBFEAASDQoJV2llZ2FuZDI2EAESDQoJV2llZ2Fu",
            "ZDMyEAISCwoHTWlmYXJlNBADEgsKB01pZmFyZTcQBBILCgdNaWZhcmU4EAUS",
            "DwoLVG91Y2hNZW1vcnkQFBIHCgNQaW4QFWIGcHJvdG8z"));
      // FromGeneratedCode parses the bytes and resolves cross-file type references against the
      // dependency array. The first array names the three top-level enum CLR types in order. The
      // null beside it means there are no top-level extensions. Each message entry pairs a CLR
      // type with its static Parser and its property names, which are matched by position to the
      // message's fields. Reordering or dropping a name therefore binds a property to the wrong
      // field. The four trailing nulls on each entry mean no oneofs, nested enums, extensions or
      // nested messages. Each NoLinks variant lists its base message's names without
      // ExtendedParams, AccessLevels and InheritedAccessLevels. BiometricDescriptor's 20 names
      // become 17 for BiometricDescriptorNoLinks, and IdentifierDescriptor's 15 become 12 for
      // IdentifierDescriptorNoLinks.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Ixraren.Am.PropertiesReflection.Descriptor, global::Ixraren.Am.LevelsReflection.Descriptor, global::Ixraren.Am.ModelsReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.TimestampReflection.Descriptor, global::Google.Protobuf.WellKnownTypes.EmptyReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Ixraren.Am.BiometricConstraints), typeof(global::Ixraren.Am.CardTypeConstraints), typeof(global::Ixraren.Am.IdentifierType), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.Identifier), global::Ixraren.Am.Identifier.Parser, new[]{ "Code", "Type", "Size" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.BiometricDescriptor), global::Ixraren.Am.BiometricDescriptor.Parser, new[]{ "Id", "DriverId", "Index", "Constraint", "Blocked", "AntiPassBack", "BeginTime", "ExpiredTime", "SerialId", "Blob", "PersonId", "Name", "Source", "ExternalId", "ExtendedParams", "AccessLevels", "InheritedAccessLevels", "InheritAccessLevels", "CreatedAt", "UpdatedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.BiometricDescriptorNoLinks), global::Ixraren.Am.BiometricDescriptorNoLinks.Parser, new[]{ "Id", "DriverId", "Index", "Constraint", "Blocked", "AntiPassBack", "BeginTime", "ExpiredTime", "SerialId", "Blob", "PersonId", "Name", "Source", "ExternalId", "InheritAccessLevels", "CreatedAt", "UpdatedAt" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.IdentifierDescriptor), global::Ixraren.Am.IdentifierDescriptor.Parser, new[]{ "Id", "Name", "Source", "ExternalId", "Blocked", "AntiPassBack", "BeginTime", "ExpiredTime", "SerialId", "Identifier", "PersonId", "ExtendedParams", "AccessLevels", "InheritedAccessLevels", "InheritAccessLevels" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Ixraren.Am.IdentifierDescriptorNoLinks), global::Ixraren.Am.IdentifierDescriptorNoLinks.Parser, new[]{ "Id", "Name", "Source", "ExternalId", "Blocked", "AntiPassBack", "BeginTime", "ExpiredTime", "SerialId", "Identifier", "PersonId", "InheritAccessLevels" }, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
