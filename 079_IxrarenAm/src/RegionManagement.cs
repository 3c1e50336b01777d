#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Ixraren.Am {
  public static class RegionManagement
  {
    static readonly string __ServiceName = "ixraren.am.RegionManagement";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_MAX_SINGLE_MESSAGE_SIZE
      if (message is global::Google.Protobuf.IBufferMessage)
      {
        context.SetPayloadLength(message.CalculateSize());
        global::Google.Protobuf.MessageExtensions.WriteTo(message, context.GetBufferWriter());
        context.Complete();
        return;
      }
      #endif
      context.Complete(global::Google.Protobuf.MessageExtensions.ToByteArray(message));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_MAX_SINGLE_MESSAGE_SIZE
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListRegionsRequest> __Marshaller_ixraren_am_ListRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListRegionsResponse> __Marshaller_ixraren_am_ListRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetRegionsRequest> __Marshaller_ixraren_am_GetRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetRegionsResponse> __Marshaller_ixraren_am_GetRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.CreateRegionsRequest> __Marshaller_ixraren_am_CreateRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreateRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.CreateRegionsResponse> __Marshaller_ixraren_am_CreateRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreateRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdateRegionsRequest> __Marshaller_ixraren_am_UpdateRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdateRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdateRegionsResponse> __Marshaller_ixraren_am_UpdateRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdateRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.DeleteRegionsRequest> __Marshaller_ixraren_am_DeleteRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeleteRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.DeleteRegionsResponse> __Marshaller_ixraren_am_DeleteRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeleteRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.StreamRegionsRequest> __Marshaller_ixraren_am_StreamRegionsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamRegionsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.StreamRegionsResponse> __Marshaller_ixraren_am_StreamRegionsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamRegionsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPeopleRegionRequest> __Marshaller_ixraren_am_ListPeopleRegionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPeopleRegionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPeopleRegionResponse> __Marshaller_ixraren_am_ListPeopleRegionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPeopleRegionResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPeopleInRegionRequest> __Marshaller_ixraren_am_ListPeopleInRegionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPeopleInRegionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPeopleInRegionResponse> __Marshaller_ixraren_am_ListPeopleInRegionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPeopleInRegionResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPeopleInRegionExResponse> __Marshaller_ixraren_am_ListPeopleInRegionExResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPeopleInRegionExResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetPersonRegionRequest> __Marshaller_ixraren_am_GetPersonRegionRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetPersonRegionRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetPersonRegionResponse> __Marshaller_ixraren_am_GetPersonRegionResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetPersonRegionResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListRegionsRequest, global::Ixraren.Am.ListRegionsResponse> __Method_ListRegions = new grpc::Method<global::Ixraren.Am.ListRegionsRequest, global::Ixraren.Am.ListRegionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListRegions",
        __Marshaller_ixraren_am_ListRegionsRequest,
        __Marshaller_ixraren_am_ListRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.GetRegionsRequest, global::Ixraren.Am.GetRegionsResponse> __Method_GetRegions = new grpc::Method<global::Ixraren.Am.GetRegionsRequest, global::Ixraren.Am.GetRegionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetRegions",
        __Marshaller_ixraren_am_GetRegionsRequest,
        __Marshaller_ixraren_am_GetRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.CreateRegionsRequest, global::Ixraren.Am.CreateRegionsResponse> __Method_CreateRegions = new grpc::Method<global::Ixraren.Am.CreateRegionsRequest, global::Ixraren.Am.CreateRegionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreateRegions",
        __Marshaller_ixraren_am_CreateRegionsRequest,
        __Marshaller_ixraren_am_CreateRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdateRegionsRequest, global::Ixraren.Am.UpdateRegionsResponse> __Method_UpdateRegions = new grpc::Method<global::Ixraren.Am.UpdateRegionsRequest, global::Ixraren.Am.UpdateRegionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateRegions",
        __Marshaller_ixraren_am_UpdateRegionsRequest,
        __Marshaller_ixraren_am_UpdateRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.DeleteRegionsRequest, global::Ixraren.Am.DeleteRegionsResponse> __Method_DeleteRegions = new grpc::Method<global::Ixraren.Am.DeleteRegionsRequest, global::Ixraren.Am.DeleteRegionsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeleteRegions",
        __Marshaller_ixraren_am_DeleteRegionsRequest,
        __Marshaller_ixraren_am_DeleteRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.StreamRegionsRequest, global::Ixraren.Am.StreamRegionsResponse> __Method_StreamRegions = new grpc::Method<global::Ixraren.Am.StreamRegionsRequest, global::Ixraren.Am.StreamRegionsResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StreamRegions",
        __Marshaller_ixraren_am_StreamRegionsRequest,
        __Marshaller_ixraren_am_StreamRegionsResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPeopleRegionRequest, global::Ixraren.Am.ListPeopleRegionResponse> __Method_ListPeopleRegion = new grpc::Method<global::Ixraren.Am.ListPeopleRegionRequest, global::Ixraren.Am.ListPeopleRegionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPeopleRegion",
        __Marshaller_ixraren_am_ListPeopleRegionRequest,
        __Marshaller_ixraren_am_ListPeopleRegionResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionResponse> __Method_ListPeopleInRegion = new grpc::Method<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPeopleInRegion",
        __Marshaller_ixraren_am_ListPeopleInRegionRequest,
        __Marshaller_ixraren_am_ListPeopleInRegionResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionExResponse> __Method_ListPeopleInRegionEx = new grpc::Method<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionExResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "ListPeopleInRegionEx",
        __Marshaller_ixraren_am_ListPeopleInRegionRequest,
        __Marshaller_ixraren_am_ListPeopleInRegionExResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.GetPersonRegionRequest, global::Ixraren.Am.GetPersonRegionResponse> __Method_GetPersonRegion = new grpc::Method<global::Ixraren.Am.GetPersonRegionRequest, global::Ixraren.Am.GetPersonRegionResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonRegion",
        __Marshaller_ixraren_am_GetPersonRegionRequest,
        __Marshaller_ixraren_am_GetPersonRegionResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Ixraren.Am.AmServiceRegionsReflection.Descriptor.Services[0]; }
    }

    /// <summary>Base class for server-side implementations of RegionManagement</summary>
    [grpc::BindServiceMethod(typeof(RegionManagement), "BindService")]
    public abstract class RegionManagementBase
    {
      /// <summary>
      /// RegionManagementService RPCs
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListRegionsResponse> ListRegions(global::Ixraren.Am.ListRegionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.GetRegionsResponse> GetRegions(global::Ixraren.Am.GetRegionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.CreateRegionsResponse> CreateRegions(global::Ixraren.Am.CreateRegionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdateRegionsResponse> UpdateRegions(global::Ixraren.Am.UpdateRegionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.DeleteRegionsResponse> DeleteRegions(global::Ixraren.Am.DeleteRegionsRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task StreamRegions(global::Ixraren.Am.StreamRegionsRequest request, grpc::IServerStreamWriter<global::Ixraren.Am.StreamRegionsResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPeopleRegionResponse> ListPeopleRegion(global::Ixraren.Am.ListPeopleRegionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPeopleInRegionResponse> ListPeopleInRegion(global::Ixraren.Am.ListPeopleInRegionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="responseStream">Used for sending responses back to the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>A task indicating completion of the handler.</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task ListPeopleInRegionEx(global::Ixraren.Am.ListPeopleInRegionRequest request, grpc::IServerStreamWriter<global::Ixraren.Am.ListPeopleInRegionExResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.GetPersonRegionResponse> GetPersonRegion(global::Ixraren.Am.GetPersonRegionRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(RegionManagementBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListRegions, serviceImpl.ListRegions)
          .AddMethod(__Method_GetRegions, serviceImpl.GetRegions)
          .AddMethod(__Method_CreateRegions, serviceImpl.CreateRegions)
          .AddMethod(__Method_UpdateRegions, serviceImpl.UpdateRegions)
          .AddMethod(__Method_DeleteRegions, serviceImpl.DeleteRegions)
          .AddMethod(__Method_StreamRegions, serviceImpl.StreamRegions)
          .AddMethod(__Method_ListPeopleRegion, serviceImpl.ListPeopleRegion)
          .AddMethod(__Method_ListPeopleInRegion, serviceImpl.ListPeopleInRegion)
          .AddMethod(__Method_ListPeopleInRegionEx, serviceImpl.ListPeopleInRegionEx)
          .AddMethod(__Method_GetPersonRegion, serviceImpl.GetPersonRegion).Build();
    }

    /// <summary>Register service method implementations with a service binder. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, RegionManagementBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListRegions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListRegionsRequest, global::Ixraren.Am.ListRegionsResponse>(serviceImpl.ListRegions));
      serviceBinder.AddMethod(__Method_GetRegions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.GetRegionsRequest, global::Ixraren.Am.GetRegionsResponse>(serviceImpl.GetRegions));
      serviceBinder.AddMethod(__Method_CreateRegions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.CreateRegionsRequest, global::Ixraren.Am.CreateRegionsResponse>(serviceImpl.CreateRegions));
      serviceBinder.AddMethod(__Method_UpdateRegions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdateRegionsRequest, global::Ixraren.Am.UpdateRegionsResponse>(serviceImpl.UpdateRegions));
      serviceBinder.AddMethod(__Method_DeleteRegions, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.DeleteRegionsRequest, global::Ixraren.Am.DeleteRegionsResponse>(serviceImpl.DeleteRegions));
      serviceBinder.AddMethod(__Method_StreamRegions, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Ixraren.Am.StreamRegionsRequest, global::Ixraren.Am.StreamRegionsResponse>(serviceImpl.StreamRegions));
      serviceBinder.AddMethod(__Method_ListPeopleRegion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPeopleRegionRequest, global::Ixraren.Am.ListPeopleRegionResponse>(serviceImpl.ListPeopleRegion));
      serviceBinder.AddMethod(__Method_ListPeopleInRegion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionResponse>(serviceImpl.ListPeopleInRegion));
      serviceBinder.AddMethod(__Method_ListPeopleInRegionEx, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Ixraren.Am.ListPeopleInRegionRequest, global::Ixraren.Am.ListPeopleInRegionExResponse>(serviceImpl.ListPeopleInRegionEx));
      serviceBinder.AddMethod(__Method_GetPersonRegion, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.GetPersonRegionRequest, global::Ixraren.Am.GetPersonRegionResponse>(serviceImpl.GetPersonRegion));
    }

  }
}
#endregion
