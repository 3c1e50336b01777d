#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services {
  public static partial class ReplicationBranchService
  {
    /// <summary>
    /// The service name is the first half of every call path on the wire. gRPC sends "/" + this
    /// name + "/" + the method name, for example
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/GetBranches". Client and
    /// server must match it character for character, including case and the dots, or the server
    /// rejects every call as unimplemented. It sits above all the Method fields because static
    /// field initializers in one declaration run top to bottom. Since this is a static readonly
    /// string and not a const, a Method built before it would capture null as its service name. The
    /// class is partial, and C# does not define the order of static initializers across partial
    /// declarations in different files. That is why the name, the marshallers and the Method fields
    /// all stay together here.
    /// </summary>
    static readonly string __ServiceName = "telnolio.taurus.grpc.v1.replication.ReplicationBranchService";

    /// <summary>
    /// Marshallers.Create joins two delegates into one Marshaller. __Helper_SerializeMessage writes
    /// a GetIsInReplicationRequest to bytes. The lambda passes each incoming DeserializationContext
    /// to __Helper_DeserializeMessage along with GetIsInReplicationRequest.Parser, which decides
    /// the concrete type that is rebuilt. The calling side uses a request marshaller to write, and
    /// the serving side uses it to read. If any of these initializers threw, the type initializer
    /// of the class would fail, and every later use of the class would raise
    /// TypeInitializationException.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetIsInReplicationRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationRequest.Parser));
    /// <summary>
    /// A response marshaller works the other way round: the serving side writes a
    /// GetIsInReplicationResponse with it, and the caller parses the reply with
    /// GetIsInReplicationResponse.Parser. Suppose both ends were built from message definitions
    /// whose fields differ. Parsing still succeeds, because protobuf skips field numbers it does
    /// not know and leaves absent fields at their defaults, so a mismatch shows as wrong or empty
    /// values rather than as an error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetIsInReplicationResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationResponse.Parser));
    /// <summary>
    /// This marshaller must exist before __Method_GetBranchChanges reads it. It is declared above
    /// that field in the same class body, and static initializers there run top to bottom, so it is
    /// ready in time. Moved below the Method, it would still be null when the Method constructor
    /// received it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesRequest.Parser));
    /// <summary>
    /// Each identifier joins three parts: the prefix __Marshaller_, the package part of
    /// __ServiceName with its dots turned into underscores, and the message type name. For example,
    /// telnolio.taurus.grpc.v1.replication plus GetBranchChangesResponse gives the name on this
    /// line. The identifier matters only to C# code; nothing on the wire depends on it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesResponse.Parser));
    /// <summary>
    /// Request marshaller read only by __Method_ApplyBranchChange. Its paired response marshaller
    /// is the next field, and the two cannot be swapped because their generic types differ.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyBranchChangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_ApplyBranchChange. The serving side writes an
    /// ApplyBranchChangeResponse with it, and the caller reads the reply back through
    /// ApplyBranchChangeResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyBranchChangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeResponse.Parser));
    /// <summary>
    /// Request side of __Method_AvoidBranchChange. It is built from nothing but its two delegates,
    /// so this one instance serves every call of that method for the life of the process.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidBranchChangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeRequest.Parser));
    /// <summary>
    /// Response side of __Method_AvoidBranchChange. It is read once, when that Method is
    /// constructed, and the Method keeps it from then on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidBranchChangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetBranches. A protobuf message whose fields all hold
    /// defaults serializes to zero bytes, so a GetBranchesRequest with nothing set is still sent as
    /// a valid, empty message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesRequest.Parser));
    /// <summary>
    /// Reply side of GetBranches. Parsing zero bytes with GetBranchesResponse.Parser gives a
    /// message with default field values instead of a null result, so the caller gets an object
    /// even when the server set nothing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_RefreshCenterChanges. It is built like every other one here:
    /// it serializes with the shared helper and parses with the message type's own Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_RefreshCenterChangesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_RefreshCenterChanges. The serving side writes with it, and
    /// the caller reads the reply through RefreshCenterChangesResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_RefreshCenterChangesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetCenterChanges. Like every marshaller here, it is
    /// initialized above the Method that reads it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterChangesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetCenterChanges, the reply counterpart of the field before
    /// it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterChangesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_ApplyCenterChange. Branch and center calls use separate
    /// message types, so ApplyCenterChangeRequest and ApplyBranchChangeRequest each have their own
    /// marshaller and Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyCenterChangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_ApplyCenterChange. Its bytes are parsed only as
    /// ApplyCenterChangeResponse, never as the branch reply type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyCenterChangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_AvoidCenterChange, the center counterpart of the
    /// AvoidBranchChange request marshaller above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidCenterChangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_AvoidCenterChange. It pairs with the request marshaller
    /// just above it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidCenterChangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetGlobalAccessLevels. Every Method here takes exactly one
    /// request message, so a request type and its marshaller exist for this call whatever fields
    /// the type carries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetGlobalAccessLevelsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetGlobalAccessLevels. The reply is parsed through
    /// GetGlobalAccessLevelsResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetGlobalAccessLevelsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetDefaultConflictResolveRules. It is used once for each
    /// call, to write or read the single request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetDefaultConflictResolveRulesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetDefaultConflictResolveRules. Reply bytes become a
    /// GetDefaultConflictResolveRulesResponse through that type's Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetDefaultConflictResolveRulesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetBranchChangeApplyInfo. Its message type is separate from
    /// GetBranchChangesRequest, so the two calls can carry different fields.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangeApplyInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetBranchChangeApplyInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangeApplyInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_ClearReplicationProtocol. A marshaller only turns a message
    /// into bytes and back; whatever the call changes on the server happens in its handler, not
    /// here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_ClearReplicationProtocolRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_ClearReplicationProtocol. It parses the single reply of
    /// that unary call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_ClearReplicationProtocolResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetForeignDataEditSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetForeignDataEditSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetForeignDataEditSettings. The reply is parsed through
    /// GetForeignDataEditSettingsResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetForeignDataEditSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetReplicationScheduleSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationScheduleSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetReplicationScheduleSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationScheduleSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetClearReplicationProtocolScheduleSettings. This schedule
    /// call has its own request type, separate from GetReplicationScheduleSettingsRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetClearReplicationProtocolScheduleSettingsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetClearReplicationProtocolScheduleSettings.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetClearReplicationProtocolScheduleSettingsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetBranchFilteredHistory. The history, size and date-range
    /// calls each have their own request type, so a filter message built for one of them is a
    /// different type from the other two.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetBranchFilteredHistory. The whole reply travels as one
    /// message and is parsed in a single step.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetBranchFilteredHistorySize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistorySizeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetBranchFilteredHistorySize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistorySizeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetBranchFilteredHistoryDateRange.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryDateRangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetBranchFilteredHistoryDateRange. It closes the branch
    /// history group of six marshallers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryDateRangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetCenterFilteredHistory. It starts a center history group
    /// of six marshallers that mirrors the branch group but uses its own message types throughout.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetCenterFilteredHistory.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetCenterFilteredHistorySize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistorySizeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetCenterFilteredHistorySize.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistorySizeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetCenterFilteredHistoryDateRange.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryDateRangeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetCenterFilteredHistoryDateRange.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryDateRangeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetPassReplicationProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassReplicationPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetPassReplicationProperties. The reply is parsed through
    /// GetPassReplicationPropertiesResponse.Parser.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassReplicationPropertiesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetPassCategoryOrganizationReplicationProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassCategoryOrganizationReplicationPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetPassCategoryOrganizationReplicationProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassCategoryOrganizationReplicationPropertiesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetAllPassCategoryOrganizationReplicationProperties. Its
    /// type is separate from the single-item request above, not a reuse of it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassCategoryOrganizationReplicationPropertiesRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetAllPassCategoryOrganizationReplicationProperties. The
    /// full result is parsed from one message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassCategoryOrganizationReplicationPropertiesResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetAllPassesReplicationInfo. It is the first of four
    /// request/response pairs with the same shape, for passes, organizations, persons and cards.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassesReplicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetAllPassesReplicationInfo. It parses the entire result as
    /// one message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassesReplicationInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetAllOrganizationsReplicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllOrganizationsReplicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetAllOrganizationsReplicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllOrganizationsReplicationInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetAllPersonsReplicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPersonsReplicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetAllPersonsReplicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPersonsReplicationInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetAllCardsReplicationInfo.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllCardsReplicationInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetAllCardsReplicationInfo. It ends the group of four.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllCardsReplicationInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetPassesOwnerUids.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassesOwnerUidsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetPassesOwnerUids.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassesOwnerUidsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_GetReplicationMetrics, the last unary call in the list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationMetricsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsRequest.Parser));
    /// <summary>
    /// Response marshaller for __Method_GetReplicationMetrics. Every marshaller after this one
    /// belongs to a server-streaming call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationMetricsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_BranchListChanged. A server-streaming call sends only one
    /// request, so this runs once per call even though the call may return many messages.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchListChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedRequest.Parser));
    /// <summary>
    /// Deserialization runs once for every message that arrives on the stream. This marshaller
    /// therefore parses each BranchListChangedResponse the caller reads, not just the first one.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchListChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_BranchApplyMessageReceived, used once when the stream is
    /// opened.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchApplyMessageReceivedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedRequest.Parser));
    /// <summary>
    /// Parses each BranchApplyMessageReceivedResponse as it arrives on that stream. Each message is
    /// parsed on its own, so later messages are not held back until the stream ends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchApplyMessageReceivedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_BranchChangeStateChanged, used once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchChangeStateChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the BranchChangeStateChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_BranchChangeStateChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_CenterChangeStateChanged. Its type is separate from the
    /// branch state request above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_CenterChangeStateChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the CenterChangeStateChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_CenterChangeStateChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_ReplicationProtocolCleaned, used once per call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_ReplicationProtocolCleanedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedRequest.Parser));
    /// <summary>
    /// Per-message parser for the ReplicationProtocolCleaned stream. If the stream ends without
    /// messages, it is never invoked.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_ReplicationProtocolCleanedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_IsInReplicationChanged. Its type differs from
    /// GetIsInReplicationRequest, which belongs to the unary call at the top.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_IsInReplicationChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the IsInReplicationChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_IsInReplicationChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_NextReplicationDateChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_NextReplicationDateChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the NextReplicationDateChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_NextReplicationDateChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_NextClearReplicationProtocolDateChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_NextClearReplicationProtocolDateChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the NextClearReplicationProtocolDateChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_NextClearReplicationProtocolDateChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_NewCenterChangesReceived.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_NewCenterChangesReceivedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedRequest.Parser));
    /// <summary>
    /// Per-message parser for the NewCenterChangesReceived stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_NewCenterChangesReceivedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_NewBranchChangeCreated.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_NewBranchChangeCreatedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedRequest.Parser));
    /// <summary>
    /// Per-message parser for the NewBranchChangeCreated stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_NewBranchChangeCreatedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_PassOwnerChanged. It is the first of four owner-changed
    /// request types, one each for passes, organizations, persons and cards.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_PassOwnerChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the PassOwnerChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_PassOwnerChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_OrganizationOwnerChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_OrganizationOwnerChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the OrganizationOwnerChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_OrganizationOwnerChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_PersonOwnerChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_PersonOwnerChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the PersonOwnerChanged stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_PersonOwnerChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedResponse.Parser));
    /// <summary>
    /// Request marshaller for __Method_CardOwnerChanged. It is the last request marshaller,
    /// declared above every Method field like all the others.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_replication_CardOwnerChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedRequest.Parser));
    /// <summary>
    /// Per-message parser for the CardOwnerChanged stream. It is the last marshaller, so once it is
    /// initialized, all 45 Method fields below can be built.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_replication_CardOwnerChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedResponse.Parser));

    /// <summary>
    /// Unary: the caller sends exactly one GetIsInReplicationRequest and gets back either exactly
    /// one GetIsInReplicationResponse or a non-OK status. The constructor takes positional
    /// arguments in this order: call type, service name, method name, request marshaller, response
    /// marshaller. The two marshallers cannot be swapped without a compile error, because their
    /// generic types differ.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationResponse> __Method_GetIsInReplication = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetIsInReplicationResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetIsInReplication",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetIsInReplicationRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetIsInReplicationResponse);

    /// <summary>
    /// The string "GetBranchChanges" is the method half of the path, giving
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/GetBranchChanges". Renaming
    /// the field __Method_GetBranchChanges changes nothing a peer can see. Editing this string,
    /// however, makes the path differ from the peer's, and calls then end with status
    /// Unimplemented.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesResponse> __Method_GetBranchChanges = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranchChanges",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangesResponse);

    /// <summary>
    /// Each Method takes its own pair of marshallers, and no marshaller is shared between two
    /// calls. The 45 Method fields therefore use all 90 marshallers above, one request and one
    /// response each.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeResponse> __Method_ApplyBranchChange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyBranchChangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyBranchChange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyBranchChangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyBranchChangeResponse);

    /// <summary>
    /// A Method cannot be changed once it is built. Its full name, here
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/AvoidBranchChange", is
    /// computed from the two name arguments, and it keeps the marshallers it was given at
    /// construction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeResponse> __Method_AvoidBranchChange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidBranchChangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AvoidBranchChange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidBranchChangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidBranchChangeResponse);

    /// <summary>
    /// Unary. The path worked out for __ServiceName ends in exactly this name string, and the two
    /// GetBranches marshallers declared above are what this descriptor carries.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesResponse> __Method_GetBranches = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranches",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchesResponse);

    /// <summary>
    /// Unary: one RefreshCenterChangesRequest goes in, and one RefreshCenterChangesResponse or an
    /// error status comes out. Each call is an independent round trip, with no stream left open
    /// afterwards.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesResponse> __Method_RefreshCenterChanges = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.RefreshCenterChangesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "RefreshCenterChanges",
        __Marshaller_telnolio_taurus_grpc_v1_replication_RefreshCenterChangesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_RefreshCenterChangesResponse);

    /// <summary>
    /// A Method carries no per-call settings. Deadline, cancellation and metadata come with each
    /// call's options, so this one descriptor serves every call of GetCenterChanges.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesResponse> __Method_GetCenterChanges = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterChangesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCenterChanges",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterChangesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterChangesResponse);

    /// <summary>
    /// Unary descriptor for "ApplyCenterChange". The call type is part of the contract: a peer that
    /// treats this path as streaming would disagree with this descriptor about how many messages
    /// flow each way.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeResponse> __Method_ApplyCenterChange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ApplyCenterChangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ApplyCenterChange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyCenterChangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_ApplyCenterChangeResponse);

    /// <summary>
    /// Unary descriptor for "AvoidCenterChange". It is built from __ServiceName and the
    /// AvoidCenterChange marshaller pair, the same way as its branch counterpart above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeResponse> __Method_AvoidCenterChange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.AvoidCenterChangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "AvoidCenterChange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidCenterChangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_AvoidCenterChangeResponse);

    /// <summary>
    /// Unary descriptor with the full path
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/GetGlobalAccessLevels". The
    /// name is matched exactly, so "GetGlobalAccessLevel" or "getGlobalAccessLevels" would reach no
    /// handler.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsResponse> __Method_GetGlobalAccessLevels = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetGlobalAccessLevelsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetGlobalAccessLevels",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetGlobalAccessLevelsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetGlobalAccessLevelsResponse);

    /// <summary>
    /// Unary descriptor for "GetDefaultConflictResolveRules". When the call fails, the caller gets
    /// an RpcException carrying the status instead of a response message; the descriptor itself
    /// adds no retry or fallback.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesResponse> __Method_GetDefaultConflictResolveRules = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetDefaultConflictResolveRulesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetDefaultConflictResolveRules",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetDefaultConflictResolveRulesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetDefaultConflictResolveRulesResponse);

    /// <summary>
    /// Unary descriptor for "GetBranchChangeApplyInfo". It is separate from GetBranchChanges on the
    /// wire and in its message types, even though the two names share a prefix.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoResponse> __Method_GetBranchChangeApplyInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchChangeApplyInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranchChangeApplyInfo",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangeApplyInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchChangeApplyInfoResponse);

    /// <summary>
    /// Unary descriptor for "ClearReplicationProtocol". Nothing in a descriptor makes a call
    /// idempotent or retried, so sending the same request twice makes two separate calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolResponse> __Method_ClearReplicationProtocol = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ClearReplicationProtocolResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ClearReplicationProtocol",
        __Marshaller_telnolio_taurus_grpc_v1_replication_ClearReplicationProtocolRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_ClearReplicationProtocolResponse);

    /// <summary>
    /// Unary descriptor for "GetForeignDataEditSettings". It uses the settings request and response
    /// marshallers declared above it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsResponse> __Method_GetForeignDataEditSettings = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetForeignDataEditSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetForeignDataEditSettings",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetForeignDataEditSettingsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetForeignDataEditSettingsResponse);

    /// <summary>
    /// Unary descriptor for "GetReplicationScheduleSettings", with the path
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/GetReplicationScheduleSettings".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsResponse> __Method_GetReplicationScheduleSettings = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationScheduleSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetReplicationScheduleSettings",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationScheduleSettingsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationScheduleSettingsResponse);

    /// <summary>
    /// Unary descriptor for "GetClearReplicationProtocolScheduleSettings". It is a call of its own,
    /// not a variant of the schedule call above; the two share no marshallers and no path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsResponse> __Method_GetClearReplicationProtocolScheduleSettings = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetClearReplicationProtocolScheduleSettingsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetClearReplicationProtocolScheduleSettings",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetClearReplicationProtocolScheduleSettingsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetClearReplicationProtocolScheduleSettingsResponse);

    /// <summary>
    /// Unary descriptor for "GetBranchFilteredHistory". Being unary, it returns the whole result as
    /// one response message, so the result's size is limited by the receiver's maximum message size
    /// instead of being split across a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryResponse> __Method_GetBranchFilteredHistory = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranchFilteredHistory",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryResponse);

    /// <summary>
    /// The size call is a separate unary round trip from the history call above, so nothing here
    /// ties the two results together. Data that changes between the calls can make the size
    /// disagree with the rows fetched.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeResponse> __Method_GetBranchFilteredHistorySize = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistorySizeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranchFilteredHistorySize",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistorySizeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistorySizeResponse);

    /// <summary>
    /// The date-range call is a third separate round trip with its own request type. A caller that
    /// needs history, size and date range makes three calls, each resolved by its own path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeResponse> __Method_GetBranchFilteredHistoryDateRange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetBranchFilteredHistoryDateRangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetBranchFilteredHistoryDateRange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryDateRangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetBranchFilteredHistoryDateRangeResponse);

    /// <summary>
    /// Unary descriptor for "GetCenterFilteredHistory". It starts a center trio that mirrors the
    /// three branch history calls, with its own message types and paths.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryResponse> __Method_GetCenterFilteredHistory = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCenterFilteredHistory",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryResponse);

    /// <summary>
    /// Unary descriptor for "GetCenterFilteredHistorySize". Like the branch size call, it is
    /// independent of the history call, and its result can differ from a row count taken at another
    /// moment.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeResponse> __Method_GetCenterFilteredHistorySize = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistorySizeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCenterFilteredHistorySize",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistorySizeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistorySizeResponse);

    /// <summary>
    /// Unary descriptor for "GetCenterFilteredHistoryDateRange". It closes the center history trio.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeResponse> __Method_GetCenterFilteredHistoryDateRange = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetCenterFilteredHistoryDateRangeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetCenterFilteredHistoryDateRange",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryDateRangeRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetCenterFilteredHistoryDateRangeResponse);

    /// <summary>
    /// Unary descriptor for "GetPassReplicationProperties". It is built from the pair of
    /// marshallers named after the same call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesResponse> __Method_GetPassReplicationProperties = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassReplicationPropertiesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPassReplicationProperties",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassReplicationPropertiesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassReplicationPropertiesResponse);

    /// <summary>
    /// Unary descriptor for "GetPassCategoryOrganizationReplicationProperties". Its long name is
    /// still a single path segment after the service name; the method half of a path never contains
    /// "/".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesResponse> __Method_GetPassCategoryOrganizationReplicationProperties = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassCategoryOrganizationReplicationPropertiesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPassCategoryOrganizationReplicationProperties",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassCategoryOrganizationReplicationPropertiesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassCategoryOrganizationReplicationPropertiesResponse);

    /// <summary>
    /// The "All" call has its own request and response types instead of reusing the single-item
    /// ones above, so its reply shape is defined apart from
    /// GetPassCategoryOrganizationReplicationProperties.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesResponse> __Method_GetAllPassCategoryOrganizationReplicationProperties = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassCategoryOrganizationReplicationPropertiesResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllPassCategoryOrganizationReplicationProperties",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassCategoryOrganizationReplicationPropertiesRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassCategoryOrganizationReplicationPropertiesResponse);

    /// <summary>
    /// Unary even for an "all" query. The whole result comes back as one
    /// GetAllPassesReplicationInfoResponse, bounded by the receiving side's maximum message size,
    /// instead of being spread over a stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoResponse> __Method_GetAllPassesReplicationInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPassesReplicationInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllPassesReplicationInfo",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassesReplicationInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPassesReplicationInfoResponse);

    /// <summary>
    /// Unary descriptor for "GetAllOrganizationsReplicationInfo". It has the same shape as the
    /// passes call above but its own message types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoResponse> __Method_GetAllOrganizationsReplicationInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllOrganizationsReplicationInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllOrganizationsReplicationInfo",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllOrganizationsReplicationInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllOrganizationsReplicationInfoResponse);

    /// <summary>
    /// Unary descriptor for "GetAllPersonsReplicationInfo". It is the third of the four "all" info
    /// calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoResponse> __Method_GetAllPersonsReplicationInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllPersonsReplicationInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllPersonsReplicationInfo",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPersonsReplicationInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllPersonsReplicationInfoResponse);

    /// <summary>
    /// Unary descriptor for "GetAllCardsReplicationInfo". It is the last of the four "all" info
    /// calls, each a separate round trip.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoResponse> __Method_GetAllCardsReplicationInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetAllCardsReplicationInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetAllCardsReplicationInfo",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllCardsReplicationInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetAllCardsReplicationInfoResponse);

    /// <summary>
    /// Unary descriptor for "GetPassesOwnerUids", with the path
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/GetPassesOwnerUids".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsResponse> __Method_GetPassesOwnerUids = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetPassesOwnerUidsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPassesOwnerUids",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassesOwnerUidsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetPassesOwnerUidsResponse);

    /// <summary>
    /// Unary descriptor for "GetReplicationMetrics". It is the last unary Method; every descriptor
    /// after it is ServerStreaming.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsResponse> __Method_GetReplicationMetrics = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.GetReplicationMetricsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetReplicationMetrics",
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationMetricsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_GetReplicationMetricsResponse);

    /// <summary>
    /// ServerStreaming: the caller sends one BranchListChangedRequest, then reads
    /// BranchListChangedResponse messages one by one. Reading continues until the server completes
    /// the call, the caller cancels, or a deadline passes. The stream can end with a non-OK status
    /// after some messages were already delivered, so a reader has to handle both data and a late
    /// error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedResponse> __Method_BranchListChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchListChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "BranchListChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchListChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchListChangedResponse);

    /// <summary>
    /// Same shape for "BranchApplyMessageReceived". The call stays open as long as the server keeps
    /// writing, so each active reader holds one call, and its HTTP/2 stream, until the stream ends.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedResponse> __Method_BranchApplyMessageReceived = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchApplyMessageReceivedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "BranchApplyMessageReceived",
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchApplyMessageReceivedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchApplyMessageReceivedResponse);

    /// <summary>
    /// Messages on one server stream arrive in the order the server wrote them. Nothing here
    /// defines an order between two different streams, such as this one and
    /// CenterChangeStateChanged.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedResponse> __Method_BranchChangeStateChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.BranchChangeStateChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "BranchChangeStateChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchChangeStateChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_BranchChangeStateChangedResponse);

    /// <summary>
    /// Server-streaming counterpart of the branch state stream above, with its own message types
    /// and the path
    /// "/telnolio.taurus.grpc.v1.replication.ReplicationBranchService/CenterChangeStateChanged".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedResponse> __Method_CenterChangeStateChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CenterChangeStateChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CenterChangeStateChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_CenterChangeStateChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_CenterChangeStateChangedResponse);

    /// <summary>
    /// Server streaming for "ReplicationProtocolCleaned". A stream that ends with status OK after
    /// zero messages is valid, so a reader must not treat an empty stream as an error.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedResponse> __Method_ReplicationProtocolCleaned = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.ReplicationProtocolCleanedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ReplicationProtocolCleaned",
        __Marshaller_telnolio_taurus_grpc_v1_replication_ReplicationProtocolCleanedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_ReplicationProtocolCleanedResponse);

    /// <summary>
    /// Paired in name with the unary GetIsInReplication at the top. That call returns one response
    /// per request, while this descriptor lets a caller keep one call open and receive
    /// IsInReplicationChangedResponse messages as the server writes them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedResponse> __Method_IsInReplicationChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.IsInReplicationChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "IsInReplicationChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_IsInReplicationChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_IsInReplicationChangedResponse);

    /// <summary>
    /// Server streaming for "NextReplicationDateChanged". When the client cancels the call, the
    /// stream ends, and the server learns of it through its call context instead of through a
    /// message.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedResponse> __Method_NextReplicationDateChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextReplicationDateChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "NextReplicationDateChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_NextReplicationDateChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_NextReplicationDateChangedResponse);

    /// <summary>
    /// Server streaming for "NextClearReplicationProtocolDateChanged". It is separate from the
    /// stream above, so a reader of both holds two open calls.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedResponse> __Method_NextClearReplicationProtocolDateChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NextClearReplicationProtocolDateChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "NextClearReplicationProtocolDateChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_NextClearReplicationProtocolDateChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_NextClearReplicationProtocolDateChangedResponse);

    /// <summary>
    /// Server streaming for "NewCenterChangesReceived". Each response message is parsed by its own
    /// marshaller as it arrives, independently of the unary GetCenterChanges call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedResponse> __Method_NewCenterChangesReceived = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewCenterChangesReceivedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "NewCenterChangesReceived",
        __Marshaller_telnolio_taurus_grpc_v1_replication_NewCenterChangesReceivedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_NewCenterChangesReceivedResponse);

    /// <summary>
    /// Server streaming for "NewBranchChangeCreated", built from __ServiceName and the
    /// NewBranchChangeCreated marshaller pair.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedResponse> __Method_NewBranchChangeCreated = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.NewBranchChangeCreatedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "NewBranchChangeCreated",
        __Marshaller_telnolio_taurus_grpc_v1_replication_NewBranchChangeCreatedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_NewBranchChangeCreatedResponse);

    /// <summary>
    /// Server streaming for "PassOwnerChanged". It is the first of four owner-changed streams that
    /// share one shape, one request followed by many responses.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedResponse> __Method_PassOwnerChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PassOwnerChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PassOwnerChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_PassOwnerChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_PassOwnerChangedResponse);

    /// <summary>
    /// Server streaming for "OrganizationOwnerChanged". It has the same shape as PassOwnerChanged,
    /// with its own message types and path.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedResponse> __Method_OrganizationOwnerChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.OrganizationOwnerChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "OrganizationOwnerChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_OrganizationOwnerChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_OrganizationOwnerChangedResponse);

    /// <summary>
    /// Server streaming for "PersonOwnerChanged". It is the third owner-changed stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedResponse> __Method_PersonOwnerChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.PersonOwnerChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PersonOwnerChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_PersonOwnerChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_PersonOwnerChangedResponse);

    /// <summary>
    /// The last of the 14 server-streaming descriptors and of the 45 Method fields. Its initializer
    /// runs last in the class body, after every marshaller it could need has been built.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedResponse> __Method_CardOwnerChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Replication.Services.CardOwnerChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "CardOwnerChanged",
        __Marshaller_telnolio_taurus_grpc_v1_replication_CardOwnerChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_replication_CardOwnerChangedResponse);
  }
}
#endregion
