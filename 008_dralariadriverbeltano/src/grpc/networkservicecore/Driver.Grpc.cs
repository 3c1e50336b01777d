using Google.Protobuf;
using Grpc.Core;
using System;
using grpc = global::Grpc.Core;
using pbr = global::Google.Protobuf.Reflection;

#pragma warning disable 0084, 1591
#region Designer generated code

namespace dralaria.driver.beltano.grpc.networkservicecore
{
  /// <summary>
  ///NetworkService
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
  public static class ILNetworkService
  {
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, global::Grpc.Core.SerializationContext context)
    {
      IBufferMessage bufferMessage = message as IBufferMessage;
      if (bufferMessage != null)
      {
        context.SetPayloadLength(message.CalculateSize());
        bufferMessage.WriteTo(context.GetBufferWriter());
        context.Complete();
        return;
      }
      context.Complete(message.ToByteArray());
    }

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static T __Helper_DeserializeMessage<T>(global::Grpc.Core.DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : IMessage<T>
    {
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = typeof(IBufferMessage).IsAssignableFrom(typeof(T));
    }

    static readonly string __ServiceName = "NetworkService.ILNetworkService";

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest> __Marshaller_NetworkService_ConnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse> __Marshaller_NetworkService_ConnectResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest> __Marshaller_NetworkService_IsAdminRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse> __Marshaller_NetworkService_IsAdminResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest> __Marshaller_NetworkService_DisconnectRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse> __Marshaller_NetworkService_DisconnectResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest> __Marshaller_NetworkService_ProcessRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse> __Marshaller_NetworkService_ProcessResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest> __Marshaller_NetworkService_IsSessionExistsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest.Parser));
    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse> __Marshaller_NetworkService_IsSessionExistsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse.Parser));

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest, global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse> __Method_Connect = new grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest, global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Connect",
        __Marshaller_NetworkService_ConnectRequest,
        __Marshaller_NetworkService_ConnectResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest, global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse> __Method_IsAdmin = new grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest, global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsAdmin",
        __Marshaller_NetworkService_IsAdminRequest,
        __Marshaller_NetworkService_IsAdminResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest, global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse> __Method_Disconnect = new grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest, global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Disconnect",
        __Marshaller_NetworkService_DisconnectRequest,
        __Marshaller_NetworkService_DisconnectResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest, global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse> __Method_Process = new grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest, global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "Process",
        __Marshaller_NetworkService_ProcessRequest,
        __Marshaller_NetworkService_ProcessResponse);

    [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest, global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse> __Method_IsSessionExists = new grpc::Method<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest, global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "IsSessionExists",
        __Marshaller_NetworkService_IsSessionExistsRequest,
        __Marshaller_NetworkService_IsSessionExistsResponse);

    /// <summary>Descriptor for this service.</summary>
    public static pbr::ServiceDescriptor Descriptor
    {
      get { return global::dralaria.driver.beltano.grpc.networkservicecore.NetworkServiceCoreReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for ILNetworkService</summary>
    public class ILNetworkServiceClient : grpc::ClientBase<ILNetworkServiceClient>
    {
      /// <summary>Creates a new client for ILNetworkService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public ILNetworkServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for ILNetworkService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public ILNetworkServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }

      /// <summary>
      /// Protected parameterless constructor to allow creation of test doubles.
      /// </summary>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected ILNetworkServiceClient() : base()
      {
      }

      /// <summary>
      /// Protected constructor to allow creation of configured clients.
      /// </summary>
      /// <param name="configuration">The client configuration.</param>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected ILNetworkServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse Connect(global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return Connect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse Connect(global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Connect, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse> ConnectAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return ConnectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ConnectResponse> ConnectAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ConnectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Connect, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse IsAdmin(global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return IsAdmin(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse IsAdmin(global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_IsAdmin, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse> IsAdminAsync(global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return IsAdminAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminResponse> IsAdminAsync(global::dralaria.driver.beltano.grpc.networkservicecore.IsAdminRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_IsAdmin, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse Disconnect(global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return Disconnect(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse Disconnect(global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Disconnect, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse> DisconnectAsync(global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return DisconnectAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectResponse> DisconnectAsync(global::dralaria.driver.beltano.grpc.networkservicecore.DisconnectRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Disconnect, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse Process(global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return Process(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse Process(global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_Process, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse> ProcessAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return ProcessAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.ProcessResponse> ProcessAsync(global::dralaria.driver.beltano.grpc.networkservicecore.ProcessRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_Process, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse IsSessionExists(global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return IsSessionExists(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse IsSessionExists(global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_IsSessionExists, null, options, request);
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse> IsSessionExistsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest request, grpc::Metadata headers = null, DateTime? deadline = null, global::System.Threading.CancellationToken cancellationToken = default)
      {
        return IsSessionExistsAsync(request, new grpc::CallOptions(headers, deadline, cancellationToken));
      }
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsResponse> IsSessionExistsAsync(global::dralaria.driver.beltano.grpc.networkservicecore.IsSessionExistsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_IsSessionExists, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override ILNetworkServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new ILNetworkServiceClient(configuration);
      }
    }

  }
}
#endregion
