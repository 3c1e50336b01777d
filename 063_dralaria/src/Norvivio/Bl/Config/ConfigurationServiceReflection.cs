/*
 * Builds the protocol buffer file descriptor for the configuration service schema once per process
 * and exposes it through a static property. A static constructor decodes a base64 text into the
 * serialized descriptor bytes. It then links that descriptor to five dependency file descriptors
 * and binds each enum and message in the schema to its CLR type, parser and property names.
 * Message classes and reflection users read Descriptor. The runtime runs the static constructor
 * before that first read, so the dependency reflection classes are also initialized, through their
 * own Descriptor properties, before this one finishes.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Config {

  /// <summary>Holder for reflection information generated from norvivio/bl/config/ConfigurationService.proto</summary>
  public static class ConfigurationServiceReflection {

    #region Descriptor
    /// <summary>File descriptor for norvivio/bl/config/ConfigurationService.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Returns the field set by the static constructor. The runtime runs that constructor before
      // the first access, so callers never see it unassigned. If the constructor threw, every
      // access raises TypeInitializationException instead.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned only inside the static constructor, so after type initialization it is effectively
    /// read-only. Because it is static, one instance is shared by every message type and thread
    /// that asks for it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The order of steps matters: the bytes must be decoded before FromGeneratedCode can parse
    /// them. Reading each dependency's Descriptor inside the call triggers that class's own static
    /// constructor first. Any exception here, whether bad base64, an unparsable descriptor or a
    /// failed dependency, surfaces to callers as TypeInitializationException.
    /// </summary>
    static ConfigurationServiceReflection() {
      // string.Concat joins the chunks into one base64 text, and Convert.FromBase64String turns it
      // into the serialized descriptor bytes that FromGeneratedCode expects. The joined text must
      // stay valid base64, with a length that is a multiple of four and only base64 characters, or
      // decoding throws FormatException. The bytes must also describe the same enums, messages and
      // fields, in the same order, as the CLR type table passed below. Hand edits to a chunk
      // therefore break both decoding and the type binding.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci5heHhvbnNvZnQvYmwvY29uZmlnL0NvbmZpZ3VyYXRpb25TZXJ2aWNlLnBy",
            "b3RvEhNheHhvbnNvZnQuYmwuY29uZmlnGiBheHhvbnNvZnQvYmwvY29uZmln",
            "L0Vycm9ycy5wcm90bxoiYXh4b25zb2Z0L2JsL2NvbmZpZy9Qcm9wZXJ0eS5w",
            "cm90bxosYXh4b25zb2Z0L2JsL2NvbmZpZy9Qcm9wZXJ0eURlc2NyaXB0b3Iu",
            "cHJvdG8aNGF4eG9uc29mdC9ibC9jb25maWcvUHJvcGVydHlDYXRlZ29yeURl",
            "c2NyaXB0b3IucHJvdG8aHGdvb2dsZS9hcGkvYW5ub3RhdGlvbnMucHJvdG8i",
            "MgoOUmVzZXRPcGVyYXRpb24SCgoCaWQYASABKAkSFAoMZGlzcGxheV9uYW1l",
            "GAIgASgJIpoGCg5Vbml0RGVzY3JpcHRvchILCgN1aWQYASABKAkSEgoKZGlz",
            "cGxheV9pZBgCIAEoCRIMCgR0eXBlGAMgASgJEhQKDGRpc3BsYXlfbmFtZRgE",
            "IAEoCRIUCgxhY2Nlc3NfcG9pbnQYBSABKAkSOwoKcHJvcGVydGllcxgGIAMo",
            "CzInLmF4eG9uc29mdC5ibC5jb25maWcuUHJvcGVydHlEZXNjcmlwdG9yEkoK",
            "EXByb3BlcnR5X2NhdGVnb3J5GBQgASgLMi8uYXh4b25zb2Z0LmJsLmNvbmZp",
            "Zy5Qcm9wZXJ0eUNhdGVnb3J5RGVzY3JpcHRvchI3CgZ0cmFpdHMYECADKAsy",
            "Jy5heHhvbnNvZnQuYmwuY29uZmlnLlByb3BlcnR5RGVzY3JpcHRvchI9ChBy",
            "ZXNldF9vcGVyYXRpb25zGBMgAygLMiMuYXh4b25zb2Z0LmJsLmNvbmZpZy5S",
            "ZXNldE9wZXJhdGlvbhIyCgV1bml0cxgHIAMoCzIjLmF4eG9uc29mdC5ibC5j",
            "b25maWcuVW5pdERlc2NyaXB0b3ISNAoHZmFjdG9yeRgIIAMoCzIjLmF4eG9u",
            "c29mdC5ibC5jb25maWcuVW5pdERlc2NyaXB0b3ISQQoQZGVzdHJ1Y3Rpb25f",
            "YXJncxgJIAMoCzInLmF4eG9uc29mdC5ibC5jb25maWcuUHJvcGVydHlEZXNj",
            "cmlwdG9yEhQKDGRpc2NvdmVyYWJsZRgKIAEoCBIwCgZzdGF0dXMYCyABKA4y",
            "IC5heHhvbnNvZnQuYmwuY29uZmlnLkVVbml0U3RhdHVzEhAKCHN0cmlwcGVk",
            "GAwgASgIEj4KDW9wYXF1ZV9wYXJhbXMYDSADKAsyJy5heHhvbnNvZnQuYmwu",
            "Y29uZmlnLlByb3BlcnR5RGVzY3JpcHRvchIaChJhc3NpZ25lZF90ZW1wbGF0",
            "ZXMYDiADKAkSHwoXaGFzX3VuYXBwbGllZF90ZW1wbGF0ZXMYDyABKAgSEwoL",
            "Y29uZmlnX25hbWUYESABKAkSEwoLY29uZmlnX2V0YWcYEiABKAki0AEKBFVu",
            "aXQSCwoDdWlkGAEgASgJEgwKBHR5cGUYAiABKAkSMQoKcHJvcGVydGllcxgD",
            "IAMoCzIdLmF4eG9uc29mdC5ibC5jb25maWcuUHJvcGVydHkSKAoFdW5pdHMY",
            "BCADKAsyGS5heHhvbnNvZnQuYmwuY29uZmlnLlVuaXQSNAoNb3BhcXVlX3Bh",
            "cmFtcxgFIAMoCzIdLmF4eG9uc29mdC5ibC5jb25maWcuUHJvcGVydHkSGgoS",
            "YXNzaWduZWRfdGVtcGxhdGVzGAYgAygJIjsKEExpc3RVbml0c1JlcXVlc3QS",
            "EQoJdW5pdF91aWRzGAEgAygJEhQKDGRpc3BsYXlfbW9kZRgDIAEoBSJNCh5M",
            "aXN0VW5pdHNCeUFjY2Vzc1BvaW50c1JlcXVlc3QSFQoNYWNjZXNzX3BvaW50",
            "cxgBIAMoCRIUCgxkaXNwbGF5X21vZGUYAyABKAUiVwoWTGlzdFVuaXRzU3Ry",
            "ZWFtUmVxdWVzdBIRCgl1bml0X3VpZHMYASADKAkSFAoMcG9ydGlvbl9zaXpl",
            "GAIgASgFEhQKDGRpc3BsYXlfbW9kZRgDIAEoBSLhAgoRTGlzdFVuaXRzUmVz",
            "cG9uc2USMgoFdW5pdHMYASADKAsyIy5heHhvbnNvZnQuYmwuY29uZmlnLlVu",
            "aXREZXNjcmlwdG9yEhsKE3VucmVhY2hhYmxlX29iamVjdHMYAiADKAkSGQoR",
            "bm90X2ZvdW5kX29iamVjdHMYAyADKAkSEQoJbW9yZV9kYXRhGAQgASgIEmIK",
            "F2V4dGVybl9lbnVtX2NvbnN0cmFpbnRzGAUgAygLMkEuYXh4b25zb2Z0LmJs",
            "LmNvbmZpZy5MaXN0VW5pdHNSZXNwb25zZS5FeHRlcm5FbnVtQ29uc3RyYWlu",
            "dHNFbnRyeRppChpFeHRlcm5FbnVtQ29uc3RyYWludHNFbnRyeRILCgNrZXkY",
            "ASABKAkSOgoFdmFsdWUYAiABKAsyKy5heHhvbnNvZnQuYmwuY29uZmlnLkVu",
            "dW1lcmF0aW9uQ29uc3RyYWludHM6AjgBImkKJExpc3RVbml0c0J5QWNjZXNz",
            "UG9pbnRzU3RyZWFtUmVxdWVzdBIVCg1hY2Nlc3NfcG9pbnRzGAEgAygJEhQK",
            "DHBvcnRpb25fc2l6ZRgCIAEoBRIUCgxkaXNwbGF5X21vZGUYAyABKAUiLgoJ",
            "UmVzZXRVbml0EgsKA3VpZBgBIAEoCRIUCgxvcGVyYXRpb25faWQYAiABKAki",
            "5QEKE0NoYW5nZUNvbmZpZ1JlcXVlc3QSKAoFYWRkZWQYASADKAsyGS5heHhv",
            "bnNvZnQuYmwuY29uZmlnLlVuaXQSFwoPZm9yY2VfYWRkX3VuaXRzGAUgASgI",
            "EioKB2NoYW5nZWQYAiADKAsyGS5heHhvbnNvZnQuYmwuY29uZmlnLlVuaXQS",
            "KgoHcmVtb3ZlZBgDIAMoCzIZLmF4eG9uc29mdC5ibC5jb25maWcuVW5pdBIz",
            "CgtyZXNldF91bml0cxgEIAMoCzIeLmF4eG9uc29mdC5ibC5jb25maWcuUmVz",
            "ZXRVbml0IsYBChRDaGFuZ2VDb25maWdSZXNwb25zZRIpCgZmYWlsZWQYASAD",
            "KAsyGS5heHhvbnNvZnQuYmwuY29uZmlnLlVuaXQSRgoNZmFpbGVkX3JlYXNv",
            "bhgFIAMoCzIvLmF4eG9uc29mdC5ibC5jb25maWcuRGV0YWlsZWRDb25maWd1",
            "cmF0aW9uRXJyb3ISDQoFYWRkZWQYAiADKAkSFAoMYWRkZWRfbWFjcm9zGAMg",
            "AygJEhYKDnJlbW92ZWRfbWFjcm9zGAQgAygJIk0KCFRlbXBsYXRlEgoKAmlk",
            "GAEgASgJEgwKBG5hbWUYAiABKAkSJwoEdW5pdBgDIAEoCzIZLmF4eG9uc29m",
            "dC5ibC5jb25maWcuVW5pdCJLCg5UYWdnZWRUZW1wbGF0ZRIrCgRib2R5GAEg",
            "ASgLMh0uYXh4b25zb2Z0LmJsLmNvbmZpZy5UZW1wbGF0ZRIMCgRldGFnGAIg",
            "ASgJIpIBChRMaXN0VGVtcGxhdGVzUmVxdWVzdBJBCgR2aWV3GAEgASgOMjMu",
            "YXh4b25zb2Z0LmJsLmNvbmZpZy5MaXN0VGVtcGxhdGVzUmVxdWVzdC5FVmll",
            "d01vZGUiNwoJRVZpZXdNb2RlEhYKElZJRVdfTU9ERV9TVFJJUFBFRBAAEhIK",
            "DlZJRVdfTU9ERV9GVUxMEAEiSwoVTGlzdFRlbXBsYXRlc1Jlc3BvbnNlEjIK",
            "BWl0ZW1zGAEgAygLMiMuYXh4b25zb2Z0LmJsLmNvbmZpZy5UYWdnZWRUZW1w",
            "bGF0ZSKQAQoWQ2hhbmdlVGVtcGxhdGVzUmVxdWVzdBIuCgdjcmVhdGVkGAEg",
            "AygLMh0uYXh4b25zb2Z0LmJsLmNvbmZpZy5UZW1wbGF0ZRI1Cghtb2RpZmll",
            "ZBgCIAMoCzIjLmF4eG9uc29mdC5ibC5jb25maWcuVGFnZ2VkVGVtcGxhdGUS",
            "DwoHcmVtb3ZlZBgDIAMoCSIZChdDaGFuZ2VUZW1wbGF0ZXNSZXNwb25zZSI7",
            "ChJUZW1wbGF0ZUFzc2lnbm1lbnQSDwoHdW5pdF9pZBgBIAEoCRIUCgx0ZW1w",
            "bGF0ZV9pZHMYAiADKAkiVwodU2V0VGVtcGxhdGVBc3NpZ25tZW50c1JlcXVl",
            "c3QSNgoFaXRlbXMYASADKAsyJy5heHhvbnNvZnQuYmwuY29uZmlnLlRlbXBs",
            "YXRlQXNzaWdubWVudCIwCh5TZXRUZW1wbGF0ZUFzc2lnbm1lbnRzUmVzcG9u",
            "c2USDgoGZmFpbGVkGAEgAygJIoUBChhCYXRjaEdldFRlbXBsYXRlc1JlcXVl",
            "c3QSRAoFaXRlbXMYASADKAsyNS5heHhvbnNvZnQuYmwuY29uZmlnLkJhdGNo",
            "R2V0VGVtcGxhdGVzUmVxdWVzdC5Mb2NhdG9yGiMKB0xvY2F0b3ISCgoCaWQY",
            "ASABKAkSDAoEZXRhZxgCIAEoCSJiChlCYXRjaEdldFRlbXBsYXRlc1Jlc3Bv",
            "bnNlEjIKBWl0ZW1zGAEgAygLMiMuYXh4b25zb2Z0LmJsLmNvbmZpZy5UYWdn",
            "ZWRUZW1wbGF0ZRIRCglub3RfZm91bmQYAiADKAkiWQoQUmVxdWVzdGVkRmFj",
            "dG9yeRIRCgl1bml0X3R5cGUYASABKAkSEgoKcGFyZW50X3VpZBgCIAEoCRIe",
            "ChZpZ25vcmVfcG9zc2libGVfbGltaXRzGAMgASgIIlQKGEJhdGNoR2V0RmFj",
            "dG9yaWVzUmVxdWVzdBI4CglmYWN0b3JpZXMYASADKAsyJS5heHhvbnNvZnQu",
            "YmwuY29uZmlnLlJlcXVlc3RlZEZhY3Rvcnki2AIKGUJhdGNoR2V0RmFjdG9y",
            "aWVzUmVzcG9uc2USQgoFaXRlbXMYASADKAsyMy5heHhvbnNvZnQuYmwuY29u",
            "ZmlnLkJhdGNoR2V0RmFjdG9yaWVzUmVzcG9uc2UuSXRlbRr2AQoESXRlbRI4",
            "CglyZXF1ZXN0ZWQYASABKAsyJS5heHhvbnNvZnQuYmwuY29uZmlnLlJlcXVl",
            "c3RlZEZhY3RvcnkSSwoGc3RhdHVzGAIgASgOMjsuYXh4b25zb2Z0LmJsLmNv",
            "bmZpZy5CYXRjaEdldEZhY3Rvcmllc1Jlc3BvbnNlLkl0ZW0uRVN0YXR1cxI0",
            "CgdmYWN0b3J5GAMgASgLMiMuYXh4b25zb2Z0LmJsLmNvbmZpZy5Vbml0RGVz",
            "Y3JpcHRvciIxCgdFU3RhdHVzEgYKAk9LEAASDQoJTk9UX0ZPVU5EEAESDwoL",
            "VU5SRUFDSEFCTEUQAiLeAQoXTGlzdFNpbWlsYXJVbml0c1JlcXVlc3QSCwoD",
            "dWlkGAEgASgJEhEKCW5vZGVfbmFtZRgCIAEoCRIRCglwYWdlX3NpemUYAyAB",
            "KAUSEgoKcGFnZV90b2tlbhgEIAEoCRJNCgtzZWFyY2hfbW9kZRgFIAEoDjI4",
            "LmF4eG9uc29mdC5ibC5jb25maWcuTGlzdFNpbWlsYXJVbml0c1JlcXVlc3Qu",
            "RVNlYXJjaE1vZGUiLQoLRVNlYXJjaE1vZGUSDAoIU1RBTkRBUkQQABIQCgxC",
            "WV9VTklUX1RZUEUQASKEAQoLU2ltaWxhclVuaXQSCwoDdWlkGAEgASgJEgwK",
            "BHR5cGUYAiABKAkSFAoMZGlzcGxheV9uYW1lGAMgASgJEhIKCmRpc3BsYXlf",
            "aWQYBCABKAkSMAoGcGFyZW50GAUgASgLMiAuYXh4b25zb2Z0LmJsLmNvbmZp",
            "Zy5TaW1pbGFyVW5pdCJsChhMaXN0U2ltaWxhclVuaXRzUmVzcG9uc2USNwoN",
            "c2ltaWxhcl91bml0cxgBIAMoCzIgLmF4eG9uc29mdC5ibC5jb25maWcuU2lt",
            "aWxhclVuaXQSFwoPbmV4dF9wYWdlX3Rva2VuGAIgASgJKlwKC0VVbml0U3Rh",
            "dHVzEhsKF1VOSVRfU1RBVFVTX1VOU1BFQ0lGSUVEEAASFgoSVU5JVF9TVEFU",
            "VVNfQUNUSVZFEAESGAoUVU5JVF9TVEFUVVNfSU5BQ1RJVkUQAiqAAQoQRVVu",
            "aXREaXNwbGF5TW9kZRILCgdWTV9GVUxMEAASFgoSVk1fV0lUSF9QUk9QRVJU",
            "SUVTEAESGwoXVk1fV0lUSF9QUk9QRVJUWV9SQU5HRVMQAhIVChFWTV9XSVRI",
            "X1NVQl9VTklUUxAEEhMKD1ZNX1dJVEhfRkFDVE9SWRAIMtINChRDb25maWd1",
            "cmF0aW9uU2VydmljZRJ5CglMaXN0VW5pdHMSJS5heHhvbnNvZnQuYmwuY29u",
            "ZmlnLkxpc3RVbml0c1JlcXVlc3QaJi5heHhvbnNvZnQuYmwuY29uZmlnLkxp",
            "c3RVbml0c1Jlc3BvbnNlIh2C0+STAhcSFS92MS9jb25maWd1cmF0b3IvbGlz",
            "dBJoCg9MaXN0VW5pdHNTdHJlYW0SKy5heHhvbnNvZnQuYmwuY29uZmlnLkxp",
            "c3RVbml0c1N0cmVhbVJlcXVlc3QaJi5heHhvbnNvZnQuYmwuY29uZmlnLkxp",
            "c3RVbml0c1Jlc3BvbnNlMAESlAEKF0xpc3RVbml0c0J5QWNjZXNzUG9pbnRz",
            "EjMuYXh4b25zb2Z0LmJsLmNvbmZpZy5MaXN0VW5pdHNCeUFjY2Vzc1BvaW50",
            "c1JlcXVlc3QaJi5heHhvbnNvZnQuYmwuY29uZmlnLkxpc3RVbml0c1Jlc3Bv",
            "bnNlIhyC0+STAhYSFC92MS9jb25maWd1cmF0b3IvZ2V0EoQBCh1MaXN0VW5p",
            "dHNCeUFjY2Vzc1BvaW50c1N0cmVhbRI5LmF4eG9uc29mdC5ibC5jb25maWcu",
            "TGlzdFVuaXRzQnlBY2Nlc3NQb2ludHNTdHJlYW1SZXF1ZXN0GiYuYXh4b25z",
            "b2Z0LmJsLmNvbmZpZy5MaXN0VW5pdHNSZXNwb25zZTABEocBCgxDaGFuZ2VD",
            "b25maWcSKC5heHhvbnNvZnQuYmwuY29uZmlnLkNoYW5nZUNvbmZpZ1JlcXVl",
            "c3QaKS5heHhvbnNvZnQuYmwuY29uZmlnLkNoYW5nZUNvbmZpZ1Jlc3BvbnNl",
            "IiKC0+STAhwiFy92MS9jb25maWd1cmF0b3I6Y2hhbmdlOgEqEmsKEkNoYW5n",
            "ZUNvbmZpZ1N0cmVhbRIoLmF4eG9uc29mdC5ibC5jb25maWcuQ2hhbmdlQ29u",
            "ZmlnUmVxdWVzdBopLmF4eG9uc29mdC5ibC5jb25maWcuQ2hhbmdlQ29uZmln",
            "UmVzcG9uc2UwARKKAQoNTGlzdFRlbXBsYXRlcxIpLmF4eG9uc29mdC5ibC5j",
            "b25maWcuTGlzdFRlbXBsYXRlc1JlcXVlc3QaKi5heHhvbnNvZnQuYmwuY29u",
            "ZmlnLkxpc3RUZW1wbGF0ZXNSZXNwb25zZSIigtPkkwIcEhovdjEvY29uZmln",
            "dXJhdG9yL3RlbXBsYXRlcxKaAQoPQ2hhbmdlVGVtcGxhdGVzEisuYXh4b25z",
            "b2Z0LmJsLmNvbmZpZy5DaGFuZ2VUZW1wbGF0ZXNSZXF1ZXN0GiwuYXh4b25z",
            "b2Z0LmJsLmNvbmZpZy5DaGFuZ2VUZW1wbGF0ZXNSZXNwb25zZSIsgtPkkwIm",
            "IiEvdjEvY29uZmlndXJhdG9yL3RlbXBsYXRlczpjaGFuZ2U6ASoSqgEKFlNl",
            "dFRlbXBsYXRlQXNzaWdubWVudHMSMi5heHhvbnNvZnQuYmwuY29uZmlnLlNl",
            "dFRlbXBsYXRlQXNzaWdubWVudHNSZXF1ZXN0GjMuYXh4b25zb2Z0LmJsLmNv",
            "bmZpZy5TZXRUZW1wbGF0ZUFzc2lnbm1lbnRzUmVzcG9uc2UiJ4LT5JMCISIc",
            "L3YxL2NvbmZpZ3VyYXRvci9hc3NpZ25tZW50czoBKhKiAQoRQmF0Y2hHZXRU",
            "ZW1wbGF0ZXMSLS5heHhvbnNvZnQuYmwuY29uZmlnLkJhdGNoR2V0VGVtcGxh",
            "dGVzUmVxdWVzdBouLmF4eG9uc29mdC5ibC5jb25maWcuQmF0Y2hHZXRUZW1w",
            "bGF0ZXNSZXNwb25zZSIugtPkkwIoIiMvdjEvY29uZmlndXJhdG9yL3RlbXBs",
            "YXRlczpiYXRjaEdldDoBKhKiAQoRQmF0Y2hHZXRGYWN0b3JpZXMSLS5heHhv",
            "bnNvZnQuYmwuY29uZmlnLkJhdGNoR2V0RmFjdG9yaWVzUmVxdWVzdBouLmF4",
            "eG9uc29mdC5ibC5jb25maWcuQmF0Y2hHZXRGYWN0b3JpZXNSZXNwb25zZSIu",
            "gtPkkwIoIiMvdjEvY29uZmlndXJhdG9yL2ZhY3RvcmllczpiYXRjaEdldDoB",
            "KhKeAQoQTGlzdFNpbWlsYXJVbml0cxIsLmF4eG9uc29mdC5ibC5jb25maWcu",
            "TGlzdFNpbWlsYXJVbml0c1JlcXVlc3QaLS5heHhvbnNvZnQuYmwuY29uZmln",
            "Lkxpc3RTaW1pbGFyVW5pdHNSZXNwb25zZSItgtPkkwInIiIvdjEvY29uZmln",
            "dXJhdG9yL3VuaXRzOmxpc3RTaW1pbGFyOgEqQiNaIWJpdGJ1Y2tldC5vcmcv",
            "QXh4b25zb2Z0L2JsL2NvbmZpZ2IGcHJvdG8z"));
      // The dependency array supplies the already built descriptors of the files this schema
      // imports, so that type references inside the bytes can resolve. The first
      // GeneratedClrTypeInfo lists the two top-level enums, EUnitStatus and EUnitDisplayMode, with
      // null for extensions. The library then pairs the inner array with the schema's top-level
      // messages by position. Inserting, dropping or reordering an entry therefore binds a message
      // to the wrong class. Each entry gives the CLR type, its static parser and the property
      // names, which the library looks up by reflection in field order. A misspelled name fails to
      // bind its field accessor.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.Config.ErrorsReflection.Descriptor, global::Norvivio.Bl.Config.PropertyReflection.Descriptor, global::Norvivio.Bl.Config.PropertyDescriptorReflection.Descriptor, global::Norvivio.Bl.Config.PropertyCategoryDescriptorReflection.Descriptor, global::Google.Api.AnnotationsReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::Norvivio.Bl.Config.EUnitStatus), typeof(global::Norvivio.Bl.Config.EUnitDisplayMode), }, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ResetOperation), global::Norvivio.Bl.Config.ResetOperation.Parser, new[]{ "Id", "DisplayName" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.UnitDescriptor), global::Norvivio.Bl.Config.UnitDescriptor.Parser, new[]{ "Uid", "DisplayId", "Type", "DisplayName", "AccessPoint", "Properties", "PropertyCategory", "Traits", "ResetOperations", "Units", "Factory", "DestructionArgs", "Discoverable", "Status", "Stripped", "OpaqueParams", "AssignedTemplates", "HasUnappliedTemplates", "ConfigName", "ConfigEtag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.Unit), global::Norvivio.Bl.Config.Unit.Parser, new[]{ "Uid", "Type", "Properties", "Units", "OpaqueParams", "AssignedTemplates" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListUnitsRequest), global::Norvivio.Bl.Config.ListUnitsRequest.Parser, new[]{ "UnitUids", "DisplayMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListUnitsByAccessPointsRequest), global::Norvivio.Bl.Config.ListUnitsByAccessPointsRequest.Parser, new[]{ "AccessPoints", "DisplayMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListUnitsStreamRequest), global::Norvivio.Bl.Config.ListUnitsStreamRequest.Parser, new[]{ "UnitUids", "PortionSize", "DisplayMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListUnitsResponse), global::Norvivio.Bl.Config.ListUnitsResponse.Parser, new[]{ "Units", "UnreachableObjects", "NotFoundObjects", "MoreData", "ExternEnumConstraints" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { null, }),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListUnitsByAccessPointsStreamRequest), global::Norvivio.Bl.Config.ListUnitsByAccessPointsStreamRequest.Parser, new[]{ "AccessPoints", "PortionSize", "DisplayMode" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ResetUnit), global::Norvivio.Bl.Config.ResetUnit.Parser, new[]{ "Uid", "OperationId" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ChangeConfigRequest), global::Norvivio.Bl.Config.ChangeConfigRequest.Parser, new[]{ "Added", "ForceAddUnits", "Changed", "Removed", "ResetUnits" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ChangeConfigResponse), global::Norvivio.Bl.Config.ChangeConfigResponse.Parser, new[]{ "Failed", "FailedReason", "Added", "AddedMacros", "RemovedMacros" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.Template), global::Norvivio.Bl.Config.Template.Parser, new[]{ "Id", "Name", "Unit" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.TaggedTemplate), global::Norvivio.Bl.Config.TaggedTemplate.Parser, new[]{ "Body", "Etag" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListTemplatesRequest), global::Norvivio.Bl.Config.ListTemplatesRequest.Parser, new[]{ "View" }, null, new[]{ typeof(global::Norvivio.Bl.Config.ListTemplatesRequest.Types.EViewMode) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListTemplatesResponse), global::Norvivio.Bl.Config.ListTemplatesResponse.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ChangeTemplatesRequest), global::Norvivio.Bl.Config.ChangeTemplatesRequest.Parser, new[]{ "Created", "Modified", "Removed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ChangeTemplatesResponse), global::Norvivio.Bl.Config.ChangeTemplatesResponse.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.TemplateAssignment), global::Norvivio.Bl.Config.TemplateAssignment.Parser, new[]{ "UnitId", "TemplateIds" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.SetTemplateAssignmentsRequest), global::Norvivio.Bl.Config.SetTemplateAssignmentsRequest.Parser, new[]{ "Items" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.SetTemplateAssignmentsResponse), global::Norvivio.Bl.Config.SetTemplateAssignmentsResponse.Parser, new[]{ "Failed" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetTemplatesRequest), global::Norvivio.Bl.Config.BatchGetTemplatesRequest.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetTemplatesRequest.Types.Locator), global::Norvivio.Bl.Config.BatchGetTemplatesRequest.Types.Locator.Parser, new[]{ "Id", "Etag" }, null, null, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetTemplatesResponse), global::Norvivio.Bl.Config.BatchGetTemplatesResponse.Parser, new[]{ "Items", "NotFound" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.RequestedFactory), global::Norvivio.Bl.Config.RequestedFactory.Parser, new[]{ "UnitType", "ParentUid", "IgnorePossibleLimits" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetFactoriesRequest), global::Norvivio.Bl.Config.BatchGetFactoriesRequest.Parser, new[]{ "Factories" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetFactoriesResponse), global::Norvivio.Bl.Config.BatchGetFactoriesResponse.Parser, new[]{ "Items" }, null, null, null, new pbr::GeneratedClrTypeInfo[] { new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.BatchGetFactoriesResponse.Types.Item), global::Norvivio.Bl.Config.BatchGetFactoriesResponse.Types.Item.Parser, new[]{ "Requested", "Status", "Factory" }, null, new[]{ typeof(global::Norvivio.Bl.Config.BatchGetFactoriesResponse.Types.Item.Types.EStatus) }, null, null)}),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListSimilarUnitsRequest), global::Norvivio.Bl.Config.ListSimilarUnitsRequest.Parser, new[]{ "Uid", "NodeName", "PageSize", "PageToken", "SearchMode" }, null, new[]{ typeof(global::Norvivio.Bl.Config.ListSimilarUnitsRequest.Types.ESearchMode) }, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.SimilarUnit), global::Norvivio.Bl.Config.SimilarUnit.Parser, new[]{ "Uid", "Type", "DisplayName", "DisplayId", "Parent" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::Norvivio.Bl.Config.ListSimilarUnitsResponse), global::Norvivio.Bl.Config.ListSimilarUnitsResponse.Parser, new[]{ "SimilarUnits", "NextPageToken" }, null, null, null, null)
          }));
    }
    #endregion

  }
}

#endregion Designer generated code
