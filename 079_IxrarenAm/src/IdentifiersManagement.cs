#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using grpc = global::Grpc.Core;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Ixraren.Am
{

    public static class IdentifiersManagement
    {
        static readonly string __ServiceName = "ixraren.am.IdentifiersManagement";

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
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
        private static class __Helper_MessageCache<T>
        {
            public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
        {
#if !GRPC_DISABLE_FAST_SERIALIZATION
            if (__Helper_MessageCache<T>.IsBufferMessage)
            {
                return parser.ParseFrom(context.PayloadAsReadOnlySequence());
            }
#endif
            return parser.ParseFrom(context.PayloadAsNewBuffer());
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.ListIdentifiersRequest> __Marshaller_ixraren_am_ListIdentifiersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListIdentifiersRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.ListIdentifiersResponse> __Marshaller_ixraren_am_ListIdentifiersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListIdentifiersResponse.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.GetIdentifierRequest> __Marshaller_ixraren_am_GetIdentifierRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetIdentifierRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.GetIdentifierResponse> __Marshaller_ixraren_am_GetIdentifierResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.GetIdentifierResponse.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.CreateIdentifiersRequest> __Marshaller_ixraren_am_CreateIdentifiersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreateIdentifiersRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.CreateIdentifiersResponse> __Marshaller_ixraren_am_CreateIdentifiersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.CreateIdentifiersResponse.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.UpdateIdentifiersRequest> __Marshaller_ixraren_am_UpdateIdentifiersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdateIdentifiersRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.UpdateIdentifiersResponse> __Marshaller_ixraren_am_UpdateIdentifiersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdateIdentifiersResponse.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.DeleteIdentifiersRequest> __Marshaller_ixraren_am_DeleteIdentifiersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeleteIdentifiersRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.DeleteIdentifiersResponse> __Marshaller_ixraren_am_DeleteIdentifiersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.DeleteIdentifiersResponse.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.StreamIdentifiersRequest> __Marshaller_ixraren_am_StreamIdentifiersRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamIdentifiersRequest.Parser));
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Marshaller<global::Ixraren.Am.StreamIdentifiersResponse> __Marshaller_ixraren_am_StreamIdentifiersResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.StreamIdentifiersResponse.Parser));

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.ListIdentifiersRequest, global::Ixraren.Am.ListIdentifiersResponse> __Method_ListIdentifiers = new grpc::Method<global::Ixraren.Am.ListIdentifiersRequest, global::Ixraren.Am.ListIdentifiersResponse>(
            grpc::MethodType.Unary,
            __ServiceName,
            "ListIdentifiers",
            __Marshaller_ixraren_am_ListIdentifiersRequest,
            __Marshaller_ixraren_am_ListIdentifiersResponse);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.GetIdentifierRequest, global::Ixraren.Am.GetIdentifierResponse> __Method_GetIdentifier = new grpc::Method<global::Ixraren.Am.GetIdentifierRequest, global::Ixraren.Am.GetIdentifierResponse>(
            grpc::MethodType.Unary,
            __ServiceName,
            "GetIdentifier",
            __Marshaller_ixraren_am_GetIdentifierRequest,
            __Marshaller_ixraren_am_GetIdentifierResponse);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.CreateIdentifiersRequest, global::Ixraren.Am.CreateIdentifiersResponse> __Method_CreateIdentifiers = new grpc::Method<global::Ixraren.Am.CreateIdentifiersRequest, global::Ixraren.Am.CreateIdentifiersResponse>(
            grpc::MethodType.Unary,
            __ServiceName,
            "CreateIdentifiers",
            __Marshaller_ixraren_am_CreateIdentifiersRequest,
            __Marshaller_ixraren_am_CreateIdentifiersResponse);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.UpdateIdentifiersRequest, global::Ixraren.Am.UpdateIdentifiersResponse> __Method_UpdateIdentifiers = new grpc::Method<global::Ixraren.Am.UpdateIdentifiersRequest, global::Ixraren.Am.UpdateIdentifiersResponse>(
            grpc::MethodType.Unary,
            __ServiceName,
            "UpdateIdentifiers",
            __Marshaller_ixraren_am_UpdateIdentifiersRequest,
            __Marshaller_ixraren_am_UpdateIdentifiersResponse);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.DeleteIdentifiersRequest, global::Ixraren.Am.DeleteIdentifiersResponse> __Method_DeleteIdentifiers = new grpc::Method<global::Ixraren.Am.DeleteIdentifiersRequest, global::Ixraren.Am.DeleteIdentifiersResponse>(
            grpc::MethodType.Unary,
            __ServiceName,
            "DeleteIdentifiers",
            __Marshaller_ixraren_am_DeleteIdentifiersRequest,
            __Marshaller_ixraren_am_DeleteIdentifiersResponse);

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        static readonly grpc::Method<global::Ixraren.Am.StreamIdentifiersRequest, global::Ixraren.Am.StreamIdentifiersResponse> __Method_StreamIdentifiers = new grpc::Method<global::Ixraren.Am.StreamIdentifiersRequest, global::Ixraren.Am.StreamIdentifiersResponse>(
            grpc::MethodType.ServerStreaming,
            __ServiceName,
            "StreamIdentifiers",
            __Marshaller_ixraren_am_StreamIdentifiersRequest,
            __Marshaller_ixraren_am_StreamIdentifiersResponse);

        /// <summary>Service descriptor</summary>
        public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
        {
            get { return global::Ixraren.Am.AmServiceIdentifiersReflection.Descriptor.Services[0]; }
        }

        /// <summary>Base class for server-side implementations of IdentifiersManagement</summary>
        [grpc::BindServiceMethod(typeof(IdentifiersManagement), "BindService")]
        public abstract class IdentifiersManagementBase
        {
            /// <summary>
            ///Operations
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>The response to send back to the client (wrapped by a task).</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListIdentifiersResponse> ListIdentifiers(global::Ixraren.Am.ListIdentifiersRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            /// <summary>
            ///Server Calls
            ///     
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>The response to send back to the client (wrapped by a task).</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.GetIdentifierResponse> GetIdentifier(global::Ixraren.Am.GetIdentifierRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            /// <summary>
            ///  Create
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>The response to send back to the client (wrapped by a task).</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.CreateIdentifiersResponse> CreateIdentifiers(global::Ixraren.Am.CreateIdentifiersRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            /// <summary>
            /// Update
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>The response to send back to the client (wrapped by a task).</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdateIdentifiersResponse> UpdateIdentifiers(global::Ixraren.Am.UpdateIdentifiersRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            /// <summary>
            /// Delete
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>The response to send back to the client (wrapped by a task).</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.DeleteIdentifiersResponse> DeleteIdentifiers(global::Ixraren.Am.DeleteIdentifiersRequest request, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }

            /// <summary>
            /// Stream Identifiers - is restricted to 1,024 identifiers per request.
            ///     To retrieve more identifiers, call StreamIdentifiers until 'next_continuation_token'
            ///     is empty. (Unary request; Server streaming response)
            /// </summary>
            /// <param name="request">The request received from the client.</param>
            /// <param name="responseStream">Used for sending responses back to the client.</param>
            /// <param name="context">The context of the server-side call handler being invoked.</param>
            /// <returns>A task indicating completion of the handler.</returns>
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
            public virtual global::System.Threading.Tasks.Task StreamIdentifiers(global::Ixraren.Am.StreamIdentifiersRequest request, grpc::IServerStreamWriter<global::Ixraren.Am.StreamIdentifiersResponse> responseStream, grpc::ServerCallContext context)
            {
                throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
            }
        }

        /// <summary>Creates service definition that can be registered with a server</summary>
        /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        public static grpc::ServerServiceDefinition BindService(IdentifiersManagementBase serviceImpl)
        {
            return grpc::ServerServiceDefinition.CreateBuilder()
                .AddMethod(__Method_ListIdentifiers, serviceImpl.ListIdentifiers)
                .AddMethod(__Method_GetIdentifier, serviceImpl.GetIdentifier)
                .AddMethod(__Method_CreateIdentifiers, serviceImpl.CreateIdentifiers)
                .AddMethod(__Method_UpdateIdentifiers, serviceImpl.UpdateIdentifiers)
                .AddMethod(__Method_DeleteIdentifiers, serviceImpl.DeleteIdentifiers)
                .AddMethod(__Method_StreamIdentifiers, serviceImpl.StreamIdentifiers).Build();
        }

        /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
        /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
        /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
        /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
        public static void BindService(grpc::ServiceBinderBase serviceBinder, IdentifiersManagementBase serviceImpl)
        {
            serviceBinder.AddMethod(__Method_ListIdentifiers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListIdentifiersRequest, global::Ixraren.Am.ListIdentifiersResponse>(serviceImpl.ListIdentifiers));
            serviceBinder.AddMethod(__Method_GetIdentifier, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.GetIdentifierRequest, global::Ixraren.Am.GetIdentifierResponse>(serviceImpl.GetIdentifier));
            serviceBinder.AddMethod(__Method_CreateIdentifiers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.CreateIdentifiersRequest, global::Ixraren.Am.CreateIdentifiersResponse>(serviceImpl.CreateIdentifiers));
            serviceBinder.AddMethod(__Method_UpdateIdentifiers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdateIdentifiersRequest, global::Ixraren.Am.UpdateIdentifiersResponse>(serviceImpl.UpdateIdentifiers));
            serviceBinder.AddMethod(__Method_DeleteIdentifiers, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.DeleteIdentifiersRequest, global::Ixraren.Am.DeleteIdentifiersResponse>(serviceImpl.DeleteIdentifiers));
            serviceBinder.AddMethod(__Method_StreamIdentifiers, serviceImpl == null ? null : new grpc::ServerStreamingServerMethod<global::Ixraren.Am.StreamIdentifiersRequest, global::Ixraren.Am.StreamIdentifiersResponse>(serviceImpl.StreamIdentifiers));
        }

    }
}
#endregion
