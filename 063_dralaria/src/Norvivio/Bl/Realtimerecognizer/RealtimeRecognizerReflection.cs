#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
#region Messages
namespace Norvivio.Bl.Realtimerecognizer {
  /// <summary>Holder for reflection information generated from norvivio/bl/realtimeRecognizer/RealtimeRecognizer.proto</summary>
  public static class RealtimeRecognizerReflection {

    /// <summary>
    /// Holds the descriptor built by the static constructor, and nothing else in the class assigns
    /// it. Once type initialization completes, it stays the same instance for the life of the
    /// application domain. It has no initializer, but the getter can never see it unset, because
    /// the runtime finishes the static constructor before any static member of the class is used.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Public entry point to the schema. The first read of this property, or of any other static
    /// member, runs the static constructor, so the value returned is already built and linked to
    /// its two dependency descriptors. If that construction threw, every later access raises
    /// TypeInitializationException instead of returning a value.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      // A plain read with no locking or lazy check. Thread safety comes from the runtime's
      // guarantee that a static constructor runs exactly once, with other threads waiting until it
      // has finished.
      get { return descriptor; }
    }
    /// <summary>
    /// Runs once, before the class is first used, and its two steps must stay in this order. The
    /// text is decoded into bytes first, and only then handed to the descriptor builder together
    /// with the dependency descriptors and type bindings. Any exception here makes the whole class
    /// unusable for the rest of the process. That includes invalid Base64 and a mismatch between
    /// the serialized schema and the bindings.
    /// </summary>
    static RealtimeRecognizerReflection() {
      // The descriptor arrives as string pieces that string.Concat rejoins in order, and
      // Convert.FromBase64String then decodes them into the serialized bytes. Reordering, dropping
      // or editing a piece either changes those bytes or makes the text invalid Base64, which
      // throws FormatException. The bytes and the bindings below describe the same schema, so
      // changing one without the other breaks the pairing done in the next step.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "CjhheHhvbnNvZnQvYmwvcmVhbHRpbWVSZWNvZ25pemVyL1JlYWx0aW1lUmVj",
            "b2duaXplci5wcm90bxIfYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXpl",
            "chogYXh4b25zb2Z0L2JsL2V2ZW50cy9FdmVudHMucHJvdG8aJ2F4eG9uc29m",
            "dC9ibC9lcnJvcnMvRGV0ZWN0b3JFcnJvci5wcm90byJLCgVJbWFnZRIKCgJp",
            "ZBgBIAEoCRILCgNyYXcYAiABKAwSDAoEbW9yZRgDIAEoCBIbChN0b3RhbF9y",
            "YXdfZGF0YV9zaXplGAYgASgDIkAKBkltYWdlcxI2CgZpbWFnZXMYASADKAsy",
            "Ji5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkltYWdlIswBCghG",
            "YWNlTWV0YRILCgNhZ2UYASABKAUSUAoGZ2VuZGVyGAIgASgOMkAuYXh4b25z",
            "b2Z0LmJsLmV2ZW50cy5EZXRlY3RvckV2ZW50LkZhY2VSZWNvZ25pdGlvblJl",
            "c3VsdC5FR2VuZGVyEhEKCWZ1bGxfbmFtZRgDIAEoCRINCgV0aXRsZRgEIAEo",
            "CRISCgpkZXBhcnRtZW50GAUgASgJEg8KB2NvbW1lbnQYBiABKAkSGgoSYWRk",
            "aXRpb25hbF9jb21tZW50GAcgASgJIrkBCghGb29kTWV0YRJGCglmb29kX3R5",
            "cGUYASABKA4yMy5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkZv",
            "b2RNZXRhLkVGb29kVHlwZSJlCglFRm9vZFR5cGUSDgoKRlRfVW5rbm93bhAA",
            "EgwKCEZUX0RyaW5rEAESDgoKRlRfU3RhcnRlchACEgwKCEZUX1NhbGFkEAMS",
            "DQoJRlRfRW50cmVlEAQSDQoJRlRfQmFrZXJ5EAUitwEKBE1ldGESDAoEbmFt",
            "ZRgBIAEoCRITCgtkZXNjcmlwdGlvbhgCIAEoCRI+CglmYWNlX21ldGEYHiAB",
            "KAsyKS5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkZhY2VNZXRh",
            "SAASPgoJZm9vZF9tZXRhGB8gASgLMikuYXh4b25zb2Z0LmJsLnJlYWx0aW1l",
            "cmVjb2duaXplci5Gb29kTWV0YUgAQgwKCmV4dHJhX2RhdGEi5gEKBEl0ZW0S",
            "CgoCaWQYASABKAkSNwoEdHlwZRgDIAEoDjIpLmF4eG9uc29mdC5ibC5yZWFs",
            "dGltZXJlY29nbml6ZXIuRGF0YVR5cGUSOgoJZGF0YV9tZXRhGAogASgLMiUu",
            "YXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5NZXRhSAASFQoLZGF0",
            "YV9zdHJpbmcYCyABKAlIABI+CgtkYXRhX2ltYWdlcxgMIAEoCzInLmF4eG9u",
            "c29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuSW1hZ2VzSABCBgoEZGF0YSKs",
            "AQoETGlzdBIKCgJpZBgBIAEoCRIMCgRuYW1lGAIgASgJEhMKC2Rlc2NyaXB0",
            "aW9uGAMgASgJEg0KBXNjb3JlGAQgASgBEhAKCGl0ZW1faWRzGAUgAygJEhoK",
            "Eml0ZW1faWRzX3RvX3JlbW92ZRgGIAMoCRI4CgR0eXBlGAsgASgOMiouYXh4",
            "b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5FTGlzdFR5cGUiuwEKEkNo",
            "YW5nZUxpc3RzUmVxdWVzdBI6CgthZGRlZF9saXN0cxgBIAMoCzIlLmF4eG9u",
            "c29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuTGlzdBI8Cg1jaGFuZ2VkX2xp",
            "c3RzGAIgAygLMiUuYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5M",
            "aXN0EhgKEHJlbW92ZWRfbGlzdF9pZHMYAyADKAkSEQoJbm9kZV9uYW1lGAog",
            "ASgJItICChhDaGFuZ2VMaXN0c1N0cmVhbVJlcXVlc3QSPgoGc3RhdHVzGAEg",
            "ASgOMi4uYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5FUGFja2V0",
            "U3RhdHVzEjsKCmFkZGVkX2xpc3QYAiABKAsyJS5heHhvbnNvZnQuYmwucmVh",
            "bHRpbWVyZWNvZ25pemVyLkxpc3RIABI9CgxjaGFuZ2VkX2xpc3QYAyABKAsy",
            "JS5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkxpc3RIABJaCg1y",
            "ZW1vdmVkX2xpc3RzGAQgASgLMkEuYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVj",
            "b2duaXplci5DaGFuZ2VMaXN0c1N0cmVhbVJlcXVlc3QuTGlzdElkc0gAGhYK",
            "B0xpc3RJZHMSCwoDaWRzGAEgAygJQgYKBGRhdGEiKwoTQ2hhbmdlTGlzdHNS",
            "ZXNwb25zZRIUCgxmYWlsZWRfbGlzdHMYASADKAkicQoZQ2hhbmdlTGlzdHNT",
            "dHJlYW1SZXNwb25zZRIUCgxmYWlsZWRfbGlzdHMYASADKAkSPgoGc3RhdHVz",
            "GAIgASgOMi4uYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5FUGFj",
            "a2V0U3RhdHVzIioKDlJlbW92ZWRJdGVtSWRzEhgKEHJlbW92ZWRfaXRlbV9p",
            "ZHMYASADKAkioQIKEkNoYW5nZUl0ZW1zUmVxdWVzdBI+CgZzdGF0dXMYASAB",
            "KA4yLi5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkVQYWNrZXRT",
            "dGF0dXMSOwoKYWRkZWRfaXRlbRgCIAEoCzIlLmF4eG9uc29mdC5ibC5yZWFs",
            "dGltZXJlY29nbml6ZXIuSXRlbUgAEj0KDGNoYW5nZWRfaXRlbRgDIAEoCzIl",
            "LmF4eG9uc29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuSXRlbUgAEkcKDHJl",
            "bW92ZWRfaXRlbRgEIAEoCzIvLmF4eG9uc29mdC5ibC5yZWFsdGltZXJlY29n",
            "bml6ZXIuUmVtb3ZlZEl0ZW1JZHNIAEIGCgRkYXRhIsMCChNDaGFuZ2VJdGVt",
            "c1Jlc3BvbnNlEj4KBnN0YXR1cxgBIAEoDjIuLmF4eG9uc29mdC5ibC5yZWFs",
            "dGltZXJlY29nbml6ZXIuRVBhY2tldFN0YXR1cxIUCgxmYWlsZWRfaXRlbXMY",
            "AiADKAkSFQoNZmFpbGVkX2ltYWdlcxgDIAMoCRJfChBmYWlsZWRfaW1hZ2Vz",
            "X2V4GAQgAygLMkUuYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5D",
            "aGFuZ2VJdGVtc1Jlc3BvbnNlLkZhaWxlZEltYWdlc0luZm8aXgoQRmFpbGVk",
            "SW1hZ2VzSW5mbxIXCg9mYWlsZWRfaW1hZ2VfaWQYASABKAkSMQoFZXJyb3IY",
            "AiABKAsyIi5heHhvbnNvZnQuYmwuZXJyb3JzLkRldGVjdG9yRXJyb3IicAoP",
            "R2V0TGlzdHNSZXF1ZXN0EhAKCGxpc3RfaWRzGAEgAygJEjgKBHR5cGUYAiAB",
            "KA4yKi5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkVMaXN0VHlw",
            "ZRIRCglub2RlX25hbWUYCiABKAkidAoUR2V0TGlzdFN0cmVhbVJlcXVlc3QS",
            "DwoHbGlzdF9pZBgBIAEoCRI4CgR0eXBlGAIgASgOMiouYXh4b25zb2Z0LmJs",
            "LnJlYWx0aW1lcmVjb2duaXplci5FTGlzdFR5cGUSEQoJbm9kZV9uYW1lGAog",
            "ASgJIkgKEEdldExpc3RzUmVzcG9uc2USNAoFbGlzdHMYASADKAsyJS5heHhv",
            "bnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkxpc3QijAEKFUdldExpc3RT",
            "dHJlYW1SZXNwb25zZRI+CgZzdGF0dXMYASABKA4yLi5heHhvbnNvZnQuYmwu",
            "cmVhbHRpbWVyZWNvZ25pemVyLkVQYWNrZXRTdGF0dXMSMwoEbGlzdBgCIAEo",
            "CzIlLmF4eG9uc29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuTGlzdCIyCgxS",
            "ZXF1aXJlZEl0ZW0SDwoHaXRlbV9pZBgBIAEoCRIRCglpbWFnZV9pZHMYAiAD",
            "KAkiqAEKD0dldEl0ZW1zUmVxdWVzdBIQCghpdGVtX2lkcxgBIAMoCRJFCg5y",
            "ZXF1aXJlZF9pdGVtcxgCIAMoCzItLmF4eG9uc29mdC5ibC5yZWFsdGltZXJl",
            "Y29nbml6ZXIuUmVxdWlyZWRJdGVtEhMKC2xvYWRfaW1hZ2VzGAwgASgIEhQK",
            "DGxvYWRfdmVjdG9ycxgNIAEoCBIRCglub2RlX25hbWUYCiABKAkihwEKEEdl",
            "dEl0ZW1zUmVzcG9uc2USPgoGc3RhdHVzGAEgASgOMi4uYXh4b25zb2Z0LmJs",
            "LnJlYWx0aW1lcmVjb2duaXplci5FUGFja2V0U3RhdHVzEjMKBGl0ZW0YAiAB",
            "KAsyJS5heHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkl0ZW0iIQoM",
            "Q2xlYXJSZXF1ZXN0EhEKCW5vZGVfbmFtZRgKIAEoCSIPCg1DbGVhclJlc3Bv",
            "bnNlKkwKCERhdGFUeXBlEhAKDERUX0ltYWdlRmFjZRAAEhEKDURUX0ltYWdl",
            "c0Zvb2QQARIMCghEVF9QbGF0ZRACEg0KCURUX1ZlY3RvchADKlMKCUVMaXN0",
            "VHlwZRILCgdFTFRfQW55EAASDAoIRUxUX0ZhY2UQARILCgdFTFRfTFBSEAIS",
            "DAoIRUxUX0Zvb2QQAxIQCgtFTFRfVW5rbm93bhDoByoxCg1FUGFja2V0U3Rh",
            "dHVzEhIKDkVQU19TRVFVRU5USUFMEAASDAoIRVBTX0xBU1QQATLzBgoZUmVh",
            "bHRpbWVSZWNvZ25pemVyU2VydmljZRJ4CgtDaGFuZ2VMaXN0cxIzLmF4eG9u",
            "c29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuQ2hhbmdlTGlzdHNSZXF1ZXN0",
            "GjQuYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5DaGFuZ2VMaXN0",
            "c1Jlc3BvbnNlEo4BChFDaGFuZ2VMaXN0c1N0cmVhbRI5LmF4eG9uc29mdC5i",
            "bC5yZWFsdGltZXJlY29nbml6ZXIuQ2hhbmdlTGlzdHNTdHJlYW1SZXF1ZXN0",
            "GjouYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5DaGFuZ2VMaXN0",
            "c1N0cmVhbVJlc3BvbnNlKAEwARJ8CgtDaGFuZ2VJdGVtcxIzLmF4eG9uc29m",
            "dC5ibC5yZWFsdGltZXJlY29nbml6ZXIuQ2hhbmdlSXRlbXNSZXF1ZXN0GjQu",
            "YXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5DaGFuZ2VJdGVtc1Jl",
            "c3BvbnNlKAEwARJvCghHZXRMaXN0cxIwLmF4eG9uc29mdC5ibC5yZWFsdGlt",
            "ZXJlY29nbml6ZXIuR2V0TGlzdHNSZXF1ZXN0GjEuYXh4b25zb2Z0LmJsLnJl",
            "YWx0aW1lcmVjb2duaXplci5HZXRMaXN0c1Jlc3BvbnNlEoABCg1HZXRMaXN0",
            "U3RyZWFtEjUuYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVjb2duaXplci5HZXRM",
            "aXN0U3RyZWFtUmVxdWVzdBo2LmF4eG9uc29mdC5ibC5yZWFsdGltZXJlY29n",
            "bml6ZXIuR2V0TGlzdFN0cmVhbVJlc3BvbnNlMAEScQoIR2V0SXRlbXMSMC5h",
            "eHhvbnNvZnQuYmwucmVhbHRpbWVyZWNvZ25pemVyLkdldEl0ZW1zUmVxdWVz",
            "dBoxLmF4eG9uc29mdC5ibC5yZWFsdGltZXJlY29nbml6ZXIuR2V0SXRlbXNS",
            "ZXNwb25zZTABEmYKBUNsZWFyEi0uYXh4b25zb2Z0LmJsLnJlYWx0aW1lcmVj",
            "b2duaXplci5DbGVhclJlcXVlc3QaLi5heHhvbnNvZnQuYmwucmVhbHRpbWVy",
            "ZWNvZ25pemVyLkNsZWFyUmVzcG9uc2VCL1otYml0YnVja2V0Lm9yZy9BeHhv",
            "bnNvZnQvYmwvcmVhbHRpbWVyZWNvZ25pemVyYgZwcm90bzM="));
      // FromGeneratedCode parses the bytes and resolves their imports against the dependency
      // array; reading those two Descriptor properties initializes their classes first. Enums
      // (DataType, EListType, EPacketStatus) and the 23 messages are matched to the schema by
      // position, so both arrays must follow the file's declaration order. Each entry gives the
      // type, parser and property names in field order, then oneof names (ExtraData, Data), nested
      // enums (EFoodType) and nested messages (ListIds, FailedImagesInfo). Images_ and
      // RemovedItemIds_ end in an underscore because C# forbids a member named like its class;
      // ClearResponse passes null, having no fields.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.Events.EventsReflection.Descriptor, global::Norvivio.Bl.Errors.DetectorErrorReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norvivio.Bl.Realtimerecognizer.DataType), typeof(global::Norvivio.Bl.Realtimerecognizer.EListType), typeof(global::Norvivio.Bl.Realtimerecognizer.EPacketStatus), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.Image), global::Norvivio.Bl.Realtimerecognizer.Image.Parser, new[]{ "Id", "Raw", "More", "TotalRawDataSize" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.Images), global::Norvivio.Bl.Realtimerecognizer.Images.Parser, new[]{ "Images_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.FaceMeta), global::Norvivio.Bl.Realtimerecognizer.FaceMeta.Parser, new[]{ "Age", "Gender", "FullName", "Title", "Department", "Comment", "AdditionalComment" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.FoodMeta), global::Norvivio.Bl.Realtimerecognizer.FoodMeta.Parser, new[]{ "FoodType" }, null, new[]{ typeof(global::Norvivio.Bl.Realtimerecognizer.FoodMeta.Types.EFoodType) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.Meta), global::Norvivio.Bl.Realtimerecognizer.Meta.Parser, new[]{ "Name", "Description", "FaceMeta", "FoodMeta" }, new[]{ "ExtraData" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.Item), global::Norvivio.Bl.Realtimerecognizer.Item.Parser, new[]{ "Id", "Type", "DataMeta", "DataString", "DataImages" }, new[]{ "Data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.List), global::Norvivio.Bl.Realtimerecognizer.List.Parser, new[]{ "Id", "Name", "Description", "Score", "ItemIds", "ItemIdsToRemove", "Type" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeListsRequest), global::Norvivio.Bl.Realtimerecognizer.ChangeListsRequest.Parser, new[]{ "AddedLists", "ChangedLists", "RemovedListIds", "NodeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamRequest), global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamRequest.Parser, new[]{ "Status", "AddedList", "ChangedList", "RemovedLists" }, new[]{ "Data" }, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamRequest.Types.ListIds), global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamRequest.Types.ListIds.Parser, new[]{ "Ids" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeListsResponse), global::Norvivio.Bl.Realtimerecognizer.ChangeListsResponse.Parser, new[]{ "FailedLists" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamResponse), global::Norvivio.Bl.Realtimerecognizer.ChangeListsStreamResponse.Parser, new[]{ "FailedLists", "Status" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.RemovedItemIds), global::Norvivio.Bl.Realtimerecognizer.RemovedItemIds.Parser, new[]{ "RemovedItemIds_" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeItemsRequest), global::Norvivio.Bl.Realtimerecognizer.ChangeItemsRequest.Parser, new[]{ "Status", "AddedItem", "ChangedItem", "RemovedItem" }, new[]{ "Data" }, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeItemsResponse), global::Norvivio.Bl.Realtimerecognizer.ChangeItemsResponse.Parser, new[]{ "Status", "FailedItems", "FailedImages", "FailedImagesEx" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ChangeItemsResponse.Types.FailedImagesInfo), global::Norvivio.Bl.Realtimerecognizer.ChangeItemsResponse.Types.FailedImagesInfo.Parser, new[]{ "FailedImageId", "Error" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetListsRequest), global::Norvivio.Bl.Realtimerecognizer.GetListsRequest.Parser, new[]{ "ListIds", "Type", "NodeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetListStreamRequest), global::Norvivio.Bl.Realtimerecognizer.GetListStreamRequest.Parser, new[]{ "ListId", "Type", "NodeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetListsResponse), global::Norvivio.Bl.Realtimerecognizer.GetListsResponse.Parser, new[]{ "Lists" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetListStreamResponse), global::Norvivio.Bl.Realtimerecognizer.GetListStreamResponse.Parser, new[]{ "Status", "List" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.RequiredItem), global::Norvivio.Bl.Realtimerecognizer.RequiredItem.Parser, new[]{ "ItemId", "ImageIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetItemsRequest), global::Norvivio.Bl.Realtimerecognizer.GetItemsRequest.Parser, new[]{ "ItemIds", "RequiredItems", "LoadImages", "LoadVectors", "NodeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.GetItemsResponse), global::Norvivio.Bl.Realtimerecognizer.GetItemsResponse.Parser, new[]{ "Status", "Item" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ClearRequest), global::Norvivio.Bl.Realtimerecognizer.ClearRequest.Parser, new[]{ "NodeName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Realtimerecognizer.ClearResponse), global::Norvivio.Bl.Realtimerecognizer.ClearResponse.Parser, null, null, null, null, null)
          }));
    }
    #endregion
  }
}

#endregion Designer generated code
