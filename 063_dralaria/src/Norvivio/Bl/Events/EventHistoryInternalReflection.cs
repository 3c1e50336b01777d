/*
 * Builds and exposes the protobuf reflection descriptor for the internal event-history proto file.
 * A static constructor decodes the embedded Base64 descriptor bytes once. It links them to the
 * descriptor of the file they import and stores the result. The Descriptor property only returns
 * that stored value.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Norvivio.Bl.Events {

  /// <summary>Holder for reflection information generated from norvivio/bl/events/EventHistory.Internal.proto</summary>
  public static class EventHistoryInternalReflection {

    #region Descriptor
    /// <summary>
    /// Only the static constructor assigns this field. C# runs that constructor before any static
    /// member is first used, so readers of Descriptor never see it unassigned.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Returns the same instance on every call, because the descriptor is built once per
    /// application domain.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    /// <summary>
    /// The runtime's type-initialization rules run this at most once, even when several threads
    /// touch the class at the same time.
    /// </summary>
    static EventHistoryInternalReflection() {
      // The concatenated Base64 text is the serialized descriptor. A malformed string would throw
      // FormatException here, and that failure would surface as a TypeInitializationException on
      // any later access to the class.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Ci9heHhvbnNvZnQvYmwvZXZlbnRzL0V2ZW50SGlzdG9yeS5JbnRlcm5hbC5w",
            "cm90bxITYXh4b25zb2Z0LmJsLmV2ZW50cxomYXh4b25zb2Z0L2JsL2V2ZW50",
            "cy9FdmVudEhpc3RvcnkucHJvdG8ygwoKF05vZGVFdmVudEhpc3RvcnlTZXJ2",
            "aWNlEl0KClJlYWRFdmVudHMSJi5heHhvbnNvZnQuYmwuZXZlbnRzLlJlYWRF",
            "dmVudHNSZXF1ZXN0GicuYXh4b25zb2Z0LmJsLmV2ZW50cy5SZWFkRXZlbnRz",
            "UmVzcG9uc2USWgoJUmVhZENvdW50EiUuYXh4b25zb2Z0LmJsLmV2ZW50cy5S",
            "ZWFkQ291bnRSZXF1ZXN0GiYuYXh4b25zb2Z0LmJsLmV2ZW50cy5SZWFkQ291",
            "bnRSZXNwb25zZRJpCg5SZWFkVGV4dEV2ZW50cxIqLmF4eG9uc29mdC5ibC5l",
            "dmVudHMuUmVhZFRleHRFdmVudHNSZXF1ZXN0GisuYXh4b25zb2Z0LmJsLmV2",
            "ZW50cy5SZWFkVGV4dEV2ZW50c1Jlc3BvbnNlEmYKDVJlYWRUZXh0Q291bnQS",
            "KS5heHhvbnNvZnQuYmwuZXZlbnRzLlJlYWRUZXh0Q291bnRSZXF1ZXN0Giou",
            "YXh4b25zb2Z0LmJsLmV2ZW50cy5SZWFkVGV4dENvdW50UmVzcG9uc2USXQoK",
            "UmVhZEFsZXJ0cxImLmF4eG9uc29mdC5ibC5ldmVudHMuUmVhZEFsZXJ0c1Jl",
            "cXVlc3QaJy5heHhvbnNvZnQuYmwuZXZlbnRzLlJlYWRBbGVydHNSZXNwb25z",
            "ZRJmCg1SZWFkTHByRXZlbnRzEikuYXh4b25zb2Z0LmJsLmV2ZW50cy5SZWFk",
            "THByRXZlbnRzUmVxdWVzdBoqLmF4eG9uc29mdC5ibC5ldmVudHMuUmVhZExw",
            "ckV2ZW50c1Jlc3BvbnNlEmYKDVJlYWRCb29rbWFya3MSKS5heHhvbnNvZnQu",
            "YmwuZXZlbnRzLlJlYWRCb29rbWFya3NSZXF1ZXN0GiouYXh4b25zb2Z0LmJs",
            "LmV2ZW50cy5SZWFkQm9va21hcmtzUmVzcG9uc2USYwoMRmluZEJ5UHJvbXB0",
            "EiguYXh4b25zb2Z0LmJsLmV2ZW50cy5GaW5kQnlQcm9tcHRSZXF1ZXN0Giku",
            "YXh4b25zb2Z0LmJsLmV2ZW50cy5GaW5kQnlQcm9tcHRSZXNwb25zZRJjCgxG",
            "aW5kQ29udGFjdHMSKC5heHhvbnNvZnQuYmwuZXZlbnRzLkZpbmRDb250YWN0",
            "c1JlcXVlc3QaKS5heHhvbnNvZnQuYmwuZXZlbnRzLkZpbmRDb250YWN0c1Jl",
            "c3BvbnNlEnUKEkZpbmRTaW1pbGFyT2JqZWN0cxIuLmF4eG9uc29mdC5ibC5l",
            "dmVudHMuRmluZFNpbWlsYXJPYmplY3RzUmVxdWVzdBovLmF4eG9uc29mdC5i",
            "bC5ldmVudHMuRmluZFNpbWlsYXJPYmplY3RzUmVzcG9uc2USZgoNRmluZFN0",
            "cmFuZ2VycxIpLmF4eG9uc29mdC5ibC5ldmVudHMuRmluZFN0cmFuZ2Vyc1Jl",
            "cXVlc3QaKi5heHhvbnNvZnQuYmwuZXZlbnRzLkZpbmRTdHJhbmdlcnNSZXNw",
            "b25zZRKBAQoWRmluZFN0cmFuZ2Vyc0J5T2JqZWN0cxIyLmF4eG9uc29mdC5i",
            "bC5ldmVudHMuRmluZFN0cmFuZ2Vyc0J5T2JqZWN0c1JlcXVlc3QaMy5heHhv",
            "bnNvZnQuYmwuZXZlbnRzLkZpbmRTdHJhbmdlcnNCeU9iamVjdHNSZXNwb25z",
            "ZUIjWiFiaXRidWNrZXQub3JnL0F4eG9uc29mdC9ibC9ldmVudHNiBnByb3Rv",
            "Mw=="));
      // Reading EventHistoryReflection.Descriptor first runs that class's static constructor, so
      // the imported file's descriptor exists before this one links to it. The empty
      // GeneratedClrTypeInfo maps no CLR message or enum types to this file.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::Norvivio.Bl.Events.EventHistoryReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, null));
    }
    #endregion

  }
}
#endregion Designer generated code
