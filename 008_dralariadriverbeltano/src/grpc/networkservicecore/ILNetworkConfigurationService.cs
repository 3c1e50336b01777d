#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace dralaria.driver.beltano.grpc.networkservicecore {
  public static partial class ILNetworkConfigurationService
  {
    public partial class ILNetworkConfigurationServiceClient : grpc::ClientBase<ILNetworkConfigurationServiceClient>
    {
      /// <summary>
      ///удаление выбранных ТС из отчета на постоянной основе
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveVehiclesFromReportParametersResponse RemoveVehiclesFromReportParameters(RemoveVehiclesFromReportParametersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveVehiclesFromReportParameters(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///удаление выбранных ТС из отчета на постоянной основе
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveVehiclesFromReportParametersResponse RemoveVehiclesFromReportParameters(RemoveVehiclesFromReportParametersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveVehiclesFromReportParameters, null, options, request);
      }
      /// <summary>
      ///удаление выбранных ТС из отчета на постоянной основе
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveVehiclesFromReportParametersResponse> RemoveVehiclesFromReportParametersAsync(RemoveVehiclesFromReportParametersRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveVehiclesFromReportParametersAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      /// <summary>
      ///удаление выбранных ТС из отчета на постоянной основе
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveVehiclesFromReportParametersResponse> RemoveVehiclesFromReportParametersAsync(RemoveVehiclesFromReportParametersRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveVehiclesFromReportParameters, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddReactionEventResponse AddReactionEvent(AddReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddReactionEventResponse AddReactionEvent(AddReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddReactionEventResponse> AddReactionEventAsync(AddReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddReactionEventResponse> AddReactionEventAsync(AddReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual SaveReactionEventCommonDataResponse SaveReactionEventCommonData(SaveReactionEventCommonDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveReactionEventCommonData(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual SaveReactionEventCommonDataResponse SaveReactionEventCommonData(SaveReactionEventCommonDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_SaveReactionEventCommonData, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<SaveReactionEventCommonDataResponse> SaveReactionEventCommonDataAsync(SaveReactionEventCommonDataRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return SaveReactionEventCommonDataAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<SaveReactionEventCommonDataResponse> SaveReactionEventCommonDataAsync(SaveReactionEventCommonDataRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_SaveReactionEventCommonData, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveReactionEventsResponse RemoveReactionEvents(RemoveReactionEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveReactionEvents(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveReactionEventsResponse RemoveReactionEvents(RemoveReactionEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveReactionEvents, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveReactionEventsResponse> RemoveReactionEventsAsync(RemoveReactionEventsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveReactionEventsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveReactionEventsResponse> RemoveReactionEventsAsync(RemoveReactionEventsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveReactionEvents, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeesToReactionEventResponse AddEmployeesToReactionEvent(AddEmployeesToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeesToReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeesToReactionEventResponse AddEmployeesToReactionEvent(AddEmployeesToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddEmployeesToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeesToReactionEventResponse> AddEmployeesToReactionEventAsync(AddEmployeesToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeesToReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeesToReactionEventResponse> AddEmployeesToReactionEventAsync(AddEmployeesToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddEmployeesToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeesFromReactionEventResponse RemoveEmployeesFromReactionEvent(RemoveEmployeesFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeesFromReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeesFromReactionEventResponse RemoveEmployeesFromReactionEvent(RemoveEmployeesFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEmployeesFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeesFromReactionEventResponse> RemoveEmployeesFromReactionEventAsync(RemoveEmployeesFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeesFromReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeesFromReactionEventResponse> RemoveEmployeesFromReactionEventAsync(RemoveEmployeesFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEmployeesFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeeGroupsToReactionEventResponse AddEmployeeGroupsToReactionEvent(AddEmployeeGroupsToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeeGroupsToReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeeGroupsToReactionEventResponse AddEmployeeGroupsToReactionEvent(AddEmployeeGroupsToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddEmployeeGroupsToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeeGroupsToReactionEventResponse> AddEmployeeGroupsToReactionEventAsync(AddEmployeeGroupsToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeeGroupsToReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeeGroupsToReactionEventResponse> AddEmployeeGroupsToReactionEventAsync(AddEmployeeGroupsToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddEmployeeGroupsToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeesToReactionEventByGroupsResponse AddEmployeesToReactionEventByGroups(AddEmployeesToReactionEventByGroupsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeesToReactionEventByGroups(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddEmployeesToReactionEventByGroupsResponse AddEmployeesToReactionEventByGroups(AddEmployeesToReactionEventByGroupsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddEmployeesToReactionEventByGroups, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeesToReactionEventByGroupsResponse> AddEmployeesToReactionEventByGroupsAsync(AddEmployeesToReactionEventByGroupsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddEmployeesToReactionEventByGroupsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddEmployeesToReactionEventByGroupsResponse> AddEmployeesToReactionEventByGroupsAsync(AddEmployeesToReactionEventByGroupsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddEmployeesToReactionEventByGroups, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeeGroupsFromReactionEventResponse RemoveEmployeeGroupsFromReactionEvent(RemoveEmployeeGroupsFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeeGroupsFromReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeeGroupsFromReactionEventResponse RemoveEmployeeGroupsFromReactionEvent(RemoveEmployeeGroupsFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEmployeeGroupsFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeeGroupsFromReactionEventResponse> RemoveEmployeeGroupsFromReactionEventAsync(RemoveEmployeeGroupsFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeeGroupsFromReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeeGroupsFromReactionEventResponse> RemoveEmployeeGroupsFromReactionEventAsync(RemoveEmployeeGroupsFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEmployeeGroupsFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeeFromReactionEventByGroupsResponse RemoveEmployeeFromReactionEventByGroups(RemoveEmployeeFromReactionEventByGroupsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeeFromReactionEventByGroups(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveEmployeeFromReactionEventByGroupsResponse RemoveEmployeeFromReactionEventByGroups(RemoveEmployeeFromReactionEventByGroupsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveEmployeeFromReactionEventByGroups, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeeFromReactionEventByGroupsResponse> RemoveEmployeeFromReactionEventByGroupsAsync(RemoveEmployeeFromReactionEventByGroupsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveEmployeeFromReactionEventByGroupsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveEmployeeFromReactionEventByGroupsResponse> RemoveEmployeeFromReactionEventByGroupsAsync(RemoveEmployeeFromReactionEventByGroupsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveEmployeeFromReactionEventByGroups, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddDriversToReactionEventResponse AddDriversToReactionEvent(AddDriversToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddDriversToReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddDriversToReactionEventResponse AddDriversToReactionEvent(AddDriversToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddDriversToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddDriversToReactionEventResponse> AddDriversToReactionEventAsync(AddDriversToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddDriversToReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<AddDriversToReactionEventResponse> AddDriversToReactionEventAsync(AddDriversToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_AddDriversToReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveDriversFromReactionEventResponse RemoveDriversFromReactionEvent(RemoveDriversFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDriversFromReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual RemoveDriversFromReactionEventResponse RemoveDriversFromReactionEvent(RemoveDriversFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_RemoveDriversFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveDriversFromReactionEventResponse> RemoveDriversFromReactionEventAsync(RemoveDriversFromReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return RemoveDriversFromReactionEventAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<RemoveDriversFromReactionEventResponse> RemoveDriversFromReactionEventAsync(RemoveDriversFromReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_RemoveDriversFromReactionEvent, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddLogMessageSubtypesToReactionEventResponse AddLogMessageSubtypesToReactionEvent(AddLogMessageSubtypesToReactionEventRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return AddLogMessageSubtypesToReactionEvent(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual AddLogMessageSubtypesToReactionEventResponse AddLogMessageSubtypesToReactionEvent(AddLogMessageSubtypesToReactionEventRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_AddLogMessageSubtypesToReactionEvent, null, options, request);
      }
    }
  }
}
#endregion
