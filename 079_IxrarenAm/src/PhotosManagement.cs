#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Ixraren.Am {
  public static class PhotosManagement
  {
    static readonly string __ServiceName = "ixraren.am.PhotosManagement";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPhotosRequest> __Marshaller_ixraren_am_ListPhotosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPhotosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPhotosResponse> __Marshaller_ixraren_am_ListPhotosResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPhotosResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetPhotoRequest> __Marshaller_ixraren_am_GetPhotoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetPhotoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.GetPhotoResponse> __Marshaller_ixraren_am_GetPhotoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetPhotoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.CreatePhotoRequest> __Marshaller_ixraren_am_CreatePhotoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreatePhotoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.CreatePhotoResponse> __Marshaller_ixraren_am_CreatePhotoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreatePhotoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdatePhotosRequest> __Marshaller_ixraren_am_UpdatePhotosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdatePhotosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdatePhotosResponse> __Marshaller_ixraren_am_UpdatePhotosResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdatePhotosResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.DeletePhotosRequest> __Marshaller_ixraren_am_DeletePhotosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeletePhotosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.DeletePhotoResponse> __Marshaller_ixraren_am_DeletePhotoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeletePhotoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.StreamPhotosRequest> __Marshaller_ixraren_am_StreamPhotosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamPhotosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.StreamPhotosResponse> __Marshaller_ixraren_am_StreamPhotosResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamPhotosResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.PersonAttachmentRequest> __Marshaller_ixraren_am_PersonAttachmentRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.PersonAttachmentRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.PhotoAttachmentResponse> __Marshaller_ixraren_am_PhotoAttachmentResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.PhotoAttachmentResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ThumbnailAttachmentResponse> __Marshaller_ixraren_am_ThumbnailAttachmentResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ThumbnailAttachmentResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPhotosRequest, global::Ixraren.Am.ListPhotosResponse> __Method_ListPhotos = new grpc::Method<global::Ixraren.Am.ListPhotosRequest, global::Ixraren.Am.ListPhotosResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPhotos",
        __Marshaller_ixraren_am_ListPhotosRequest,
        __Marshaller_ixraren_am_ListPhotosResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.GetPhotoRequest, global::Ixraren.Am.GetPhotoResponse> __Method_GetPhoto = new grpc::Method<global::Ixraren.Am.GetPhotoRequest, global::Ixraren.Am.GetPhotoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPhoto",
        __Marshaller_ixraren_am_GetPhotoRequest,
        __Marshaller_ixraren_am_GetPhotoResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.CreatePhotoRequest, global::Ixraren.Am.CreatePhotoResponse> __Method_CreatePhoto = new grpc::Method<global::Ixraren.Am.CreatePhotoRequest, global::Ixraren.Am.CreatePhotoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "CreatePhoto",
        __Marshaller_ixraren_am_CreatePhotoRequest,
        __Marshaller_ixraren_am_CreatePhotoResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePhotosRequest, global::Ixraren.Am.UpdatePhotosResponse> __Method_UpdatePhotos = new grpc::Method<global::Ixraren.Am.UpdatePhotosRequest, global::Ixraren.Am.UpdatePhotosResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdatePhotos",
        __Marshaller_ixraren_am_UpdatePhotosRequest,
        __Marshaller_ixraren_am_UpdatePhotosResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.DeletePhotosRequest, global::Ixraren.Am.DeletePhotoResponse> __Method_DeletePhotos = new grpc::Method<global::Ixraren.Am.DeletePhotosRequest, global::Ixraren.Am.DeletePhotoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "DeletePhotos",
        __Marshaller_ixraren_am_DeletePhotosRequest,
        __Marshaller_ixraren_am_DeletePhotoResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.StreamPhotosRequest, global::Ixraren.Am.StreamPhotosResponse> __Method_StreamPhotos = new grpc::Method<global::Ixraren.Am.StreamPhotosRequest, global::Ixraren.Am.StreamPhotosResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "StreamPhotos",
        __Marshaller_ixraren_am_StreamPhotosRequest,
        __Marshaller_ixraren_am_StreamPhotosResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.PhotoAttachmentResponse> __Method_GetPersonPhoto = new grpc::Method<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.PhotoAttachmentResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonPhoto",
        __Marshaller_ixraren_am_PersonAttachmentRequest,
        __Marshaller_ixraren_am_PhotoAttachmentResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.ThumbnailAttachmentResponse> __Method_GetPersonThumbnail = new grpc::Method<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.ThumbnailAttachmentResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonThumbnail",
        __Marshaller_ixraren_am_PersonAttachmentRequest,
        __Marshaller_ixraren_am_ThumbnailAttachmentResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Ixraren.Am.AmServicePhotosReflection.Descriptor.Services[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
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
    static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_FAST_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Base class for server-side implementations of the service.</summary>
    [grpc::BindServiceMethod(typeof(PhotosManagement), "BindService")]
    public abstract class PhotosManagementBase
    {
      /// <summary>
      /// Interface methods
      /// </summary>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPhotosResponse> ListPhotos(global::Ixraren.Am.ListPhotosRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.GetPhotoResponse> GetPhoto(global::Ixraren.Am.GetPhotoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.CreatePhotoResponse> CreatePhoto(global::Ixraren.Am.CreatePhotoRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePhotosResponse> UpdatePhotos(global::Ixraren.Am.UpdatePhotosRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.DeletePhotoResponse> DeletePhotos(global::Ixraren.Am.DeletePhotosRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task StreamPhotos(global::Ixraren.Am.StreamPhotosRequest request, grpc::IServerStreamWriter<global::Ixraren.Am.StreamPhotosResponse> responseStream, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.PhotoAttachmentResponse> GetPersonPhoto(global::Ixraren.Am.PersonAttachmentRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ThumbnailAttachmentResponse> GetPersonThumbnail(global::Ixraren.Am.PersonAttachmentRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PhotosManagementBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListPhotos, serviceImpl.ListPhotos)
          .AddMethod(__Method_GetPhoto, serviceImpl.GetPhoto)
          .AddMethod(__Method_CreatePhoto, serviceImpl.CreatePhoto)
          .AddMethod(__Method_UpdatePhotos, serviceImpl.UpdatePhotos)
          .AddMethod(__Method_DeletePhotos, serviceImpl.DeletePhotos)
          .AddMethod(__Method_StreamPhotos, serviceImpl.StreamPhotos)
          .AddMethod(__Method_GetPersonPhoto, serviceImpl.GetPersonPhoto)
          .AddMethod(__Method_GetPersonThumbnail, serviceImpl.GetPersonThumbnail).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PhotosManagementBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListPhotos, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPhotosRequest, global::Ixraren.Am.ListPhotosResponse>(serviceImpl.ListPhotos));
      serviceBinder.AddMethod(__Method_GetPhoto, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.GetPhotoRequest, global::Ixraren.Am.GetPhotoResponse>(serviceImpl.GetPhoto));
      serviceBinder.AddMethod(__Method_CreatePhoto, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.CreatePhotoRequest, global::Ixraren.Am.CreatePhotoResponse>(serviceImpl.CreatePhoto));
      serviceBinder.AddMethod(__Method_UpdatePhotos, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePhotosRequest, global::Ixraren.Am.UpdatePhotosResponse>(serviceImpl.UpdatePhotos));
      serviceBinder.AddMethod(__Method_DeletePhotos, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.DeletePhotosRequest, global::Ixraren.Am.DeletePhotoResponse>(serviceImpl.DeletePhotos));
      serviceBinder.AddMethod(__Method_StreamPhotos, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Ixraren.Am.StreamPhotosRequest, global::Ixraren.Am.StreamPhotosResponse>(serviceImpl.StreamPhotos));
      serviceBinder.AddMethod(__Method_GetPersonPhoto, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.PhotoAttachmentResponse>(serviceImpl.GetPersonPhoto));
      serviceBinder.AddMethod(__Method_GetPersonThumbnail, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.PersonAttachmentRequest, global::Ixraren.Am.ThumbnailAttachmentResponse>(serviceImpl.GetPersonThumbnail));
    }

  }
}
#endregion
