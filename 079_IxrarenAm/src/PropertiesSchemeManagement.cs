#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace Ixraren.Am {
  /// <summary>
  /// Управление схемами свойств.
  /// </summary>
  public static class PropertiesSchemeManagement
  {
    static readonly string __ServiceName = "ixraren.am.PropertiesSchemeManagement";

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPropertySchemeRequest> __Marshaller_ixraren_am_ListPropertySchemeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPropertySchemeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ListPropertySchemeResponse> __Marshaller_ixraren_am_ListPropertySchemeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ListPropertySchemeResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdatePropertySchemeRequest> __Marshaller_ixraren_am_UpdatePropertySchemeRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdatePropertySchemeRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.UpdatePropertySchemeResponse> __Marshaller_ixraren_am_UpdatePropertySchemeResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.UpdatePropertySchemeResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ChangePropertySchemeCategoryRequest> __Marshaller_ixraren_am_ChangePropertySchemeCategoryRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ChangePropertySchemeCategoryRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::Ixraren.Am.ChangePropertySchemeCategoryResponse> __Marshaller_ixraren_am_ChangePropertySchemeCategoryResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::Ixraren.Am.ChangePropertySchemeCategoryResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListDepartmentPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListDepartmentPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListPersonPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListPersonPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListIdentifierPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListIdentifierPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListLevelPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListLevelPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListAccessPointPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListAccessPointPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListTimezonePropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListTimezonePropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListTimezoneIntervalPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListTimezoneIntervalPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse> __Method_ListTimezoneShiftworkIntervalPropertySchemes = new grpc::Method<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ListTimezoneShiftworkIntervalPropertySchemes",
        __Marshaller_ixraren_am_ListPropertySchemeRequest,
        __Marshaller_ixraren_am_ListPropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateDepartmentPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateDepartmentPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdatePersonPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdatePersonPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateIdentifierPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateIdentifierPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateLevelPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateLevelPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateAccessPointPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateAccessPointPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateTimezonePropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTimezonePropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateTimezoneIntervalPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTimezoneIntervalPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse> __Method_UpdateTimezoneShiftworkIntervalPropertySchemes = new grpc::Method<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "UpdateTimezoneShiftworkIntervalPropertySchemes",
        __Marshaller_ixraren_am_UpdatePropertySchemeRequest,
        __Marshaller_ixraren_am_UpdatePropertySchemeResponse);

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::Ixraren.Am.ChangePropertySchemeCategoryRequest, global::Ixraren.Am.ChangePropertySchemeCategoryResponse> __Method_ChangePropertySchemeCategory = new grpc::Method<global::Ixraren.Am.ChangePropertySchemeCategoryRequest, global::Ixraren.Am.ChangePropertySchemeCategoryResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "ChangePropertySchemeCategory",
        __Marshaller_ixraren_am_ChangePropertySchemeCategoryRequest,
        __Marshaller_ixraren_am_ChangePropertySchemeCategoryResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::Ixraren.Am.AmServicePropertiesSchemeReflection.Descriptor.Services[0]; }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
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
      #if !GRPC_DISABLE_PROTOBUF_BUFFER_SERIALIZATION
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    /// <summary>Base class for server-side implementations of PropertiesSchemeManagement</summary>
    [grpc::BindServiceMethod(typeof(PropertiesSchemeManagement), "BindService")]
    public abstract class PropertiesSchemeManagementBase
    {
      /// <summary>
      /// Получает список базовых схем свойств для подразделений.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListDepartmentPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для персон.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListPersonPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для идентификаторов.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListIdentifierPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для уровней доступа.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListLevelPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для точек доступа.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListAccessPointPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для временных зоны.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListTimezonePropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для правил временной зоны.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListTimezoneIntervalPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Получает список базовых схем свойств для правил временной зоны посменных работников.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ListPropertySchemeResponse> ListTimezoneShiftworkIntervalPropertySchemes(global::Ixraren.Am.ListPropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для подразделений.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateDepartmentPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для персон.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdatePersonPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для идентификаторов.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateIdentifierPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для уровней доступа.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateLevelPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для точек доступа.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateAccessPointPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для временных зоны.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateTimezonePropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для правил временной зоны.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateTimezoneIntervalPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Обновляет схему свойств для правил временной зоны посменных работников.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.UpdatePropertySchemeResponse> UpdateTimezoneShiftworkIntervalPropertySchemes(global::Ixraren.Am.UpdatePropertySchemeRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

      /// <summary>
      /// Изменяет категорию схемы свойств.
      /// </summary>
      /// <param name="request">The request received from the client.</param>
      /// <param name="context">The context of the server-side call handler being invoked.</param>
      /// <returns>The response to send back to the client (wrapped by a task).</returns>
      [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
      public virtual global::System.Threading.Tasks.Task<global::Ixraren.Am.ChangePropertySchemeCategoryResponse> ChangePropertySchemeCategory(global::Ixraren.Am.ChangePropertySchemeCategoryRequest request, grpc::ServerCallContext context)
      {
        throw new grpc::RpcException(new grpc::Status(grpc::StatusCode.Unimplemented, ""));
      }

    }

    /// <summary>Creates service definition that can be registered with a server</summary>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static grpc::ServerServiceDefinition BindService(PropertiesSchemeManagementBase serviceImpl)
    {
      return grpc::ServerServiceDefinition.CreateBuilder()
          .AddMethod(__Method_ListDepartmentPropertySchemes, serviceImpl.ListDepartmentPropertySchemes)
          .AddMethod(__Method_ListPersonPropertySchemes, serviceImpl.ListPersonPropertySchemes)
          .AddMethod(__Method_ListIdentifierPropertySchemes, serviceImpl.ListIdentifierPropertySchemes)
          .AddMethod(__Method_ListLevelPropertySchemes, serviceImpl.ListLevelPropertySchemes)
          .AddMethod(__Method_ListAccessPointPropertySchemes, serviceImpl.ListAccessPointPropertySchemes)
          .AddMethod(__Method_ListTimezonePropertySchemes, serviceImpl.ListTimezonePropertySchemes)
          .AddMethod(__Method_ListTimezoneIntervalPropertySchemes, serviceImpl.ListTimezoneIntervalPropertySchemes)
          .AddMethod(__Method_ListTimezoneShiftworkIntervalPropertySchemes, serviceImpl.ListTimezoneShiftworkIntervalPropertySchemes)
          .AddMethod(__Method_UpdateDepartmentPropertySchemes, serviceImpl.UpdateDepartmentPropertySchemes)
          .AddMethod(__Method_UpdatePersonPropertySchemes, serviceImpl.UpdatePersonPropertySchemes)
          .AddMethod(__Method_UpdateIdentifierPropertySchemes, serviceImpl.UpdateIdentifierPropertySchemes)
          .AddMethod(__Method_UpdateLevelPropertySchemes, serviceImpl.UpdateLevelPropertySchemes)
          .AddMethod(__Method_UpdateAccessPointPropertySchemes, serviceImpl.UpdateAccessPointPropertySchemes)
          .AddMethod(__Method_UpdateTimezonePropertySchemes, serviceImpl.UpdateTimezonePropertySchemes)
          .AddMethod(__Method_UpdateTimezoneIntervalPropertySchemes, serviceImpl.UpdateTimezoneIntervalPropertySchemes)
          .AddMethod(__Method_UpdateTimezoneShiftworkIntervalPropertySchemes, serviceImpl.UpdateTimezoneShiftworkIntervalPropertySchemes)
          .AddMethod(__Method_ChangePropertySchemeCategory, serviceImpl.ChangePropertySchemeCategory).Build();
    }

    /// <summary>Register service method with a service binder with or without implementation. Useful when customizing the service binding logic.
    /// Note: this method is part of an experimental API that can change or be removed without any prior notice.</summary>
    /// <param name="serviceBinder">Service methods will be bound by calling <c>AddMethod</c> on this object.</param>
    /// <param name="serviceImpl">An object implementing the server-side handling logic.</param>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("grpc_csharp_plugin", null)]
    public static void BindService(grpc::ServiceBinderBase serviceBinder, PropertiesSchemeManagementBase serviceImpl)
    {
      serviceBinder.AddMethod(__Method_ListDepartmentPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListDepartmentPropertySchemes));
      serviceBinder.AddMethod(__Method_ListPersonPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListPersonPropertySchemes));
      serviceBinder.AddMethod(__Method_ListIdentifierPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListIdentifierPropertySchemes));
      serviceBinder.AddMethod(__Method_ListLevelPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListLevelPropertySchemes));
      serviceBinder.AddMethod(__Method_ListAccessPointPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListAccessPointPropertySchemes));
      serviceBinder.AddMethod(__Method_ListTimezonePropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListTimezonePropertySchemes));
      serviceBinder.AddMethod(__Method_ListTimezoneIntervalPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListTimezoneIntervalPropertySchemes));
      serviceBinder.AddMethod(__Method_ListTimezoneShiftworkIntervalPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ListPropertySchemeRequest, global::Ixraren.Am.ListPropertySchemeResponse>(serviceImpl.ListTimezoneShiftworkIntervalPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateDepartmentPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateDepartmentPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdatePersonPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdatePersonPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateIdentifierPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateIdentifierPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateLevelPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateLevelPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateAccessPointPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateAccessPointPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateTimezonePropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateTimezonePropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateTimezoneIntervalPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateTimezoneIntervalPropertySchemes));
      serviceBinder.AddMethod(__Method_UpdateTimezoneShiftworkIntervalPropertySchemes, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.UpdatePropertySchemeRequest, global::Ixraren.Am.UpdatePropertySchemeResponse>(serviceImpl.UpdateTimezoneShiftworkIntervalPropertySchemes));
      serviceBinder.AddMethod(__Method_ChangePropertySchemeCategory, serviceImpl == null ? null : new grpc::UnaryServerMethod<global::Ixraren.Am.ChangePropertySchemeCategoryRequest, global::Ixraren.Am.ChangePropertySchemeCategoryResponse>(serviceImpl.ChangePropertySchemeCategory));
    }

  }
}
#endregion
