#pragma warning disable 0414, 1591, 8981
#region Designer generated code

using grpc = global::Grpc.Core;

namespace TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services {
  /// <summary>
  ///  Сервис получения данных по субъекту
  /// </summary>
  public static class PersonService
  {
    static readonly string __ServiceName = "telnolio.taurus.grpc.v1.persons.PersonService";

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static void __Helper_SerializeMessage(global::Google.Protobuf.IMessage message, grpc::SerializationContext context)
    {
      #if !GRPC_DISABLE_MESSAGE_PARSING_AND_SERIALIZING_OPTIMIZATIONS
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

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static class __Helper_MessageCache<T>
    {
      public static readonly bool IsBufferMessage = global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(global::Google.Protobuf.IBufferMessage)).IsAssignableFrom(typeof(T));
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    private static T __Helper_DeserializeMessage<T>(grpc::DeserializationContext context, global::Google.Protobuf.MessageParser<T> parser) where T : global::Google.Protobuf.IMessage<T>
    {
      #if !GRPC_DISABLE_MESSAGE_PARSING_AND_SERIALIZING_OPTIMIZATIONS
      if (__Helper_MessageCache<T>.IsBufferMessage)
      {
        return parser.ParseFrom(context.PayloadAsReadOnlySequence());
      }
      #endif
      return parser.ParseFrom(context.PayloadAsNewBuffer());
    }

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfosResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotosRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotosResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoHashRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoHashResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoThumbnailRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoThumbnailResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonAdditionalFieldsRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonAdditionalFieldsResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonPhotoChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonPhotoChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonalInfoChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonalInfoChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonAdditionalFieldsChangedRequest = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest.Parser));
    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Marshaller<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse> __Marshaller_telnolio_taurus_grpc_v1_persons_PersonAdditionalFieldsChangedResponse = grpc::Marshallers.Create(__Helper_SerializeMessage, context => __Helper_DeserializeMessage(context, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse.Parser));

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse> __Method_GetPerson = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPerson",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse> __Method_GetPersons = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersons",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonsResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse> __Method_GetPersonalInfo = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonalInfo",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfoResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse> __Method_GetPersonalInfos = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonalInfos",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfosRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonalInfosResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse> __Method_GetPersonPhoto = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonPhoto",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse> __Method_GetPersonPhotos = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "GetPersonPhotos",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotosRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotosResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse> __Method_GetPersonPhotoHash = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonPhotoHash",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoHashRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoHashResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse> __Method_GetPersonPhotoThumbnail = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonPhotoThumbnail",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoThumbnailRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonPhotoThumbnailResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse> __Method_GetPersonAdditionalFields = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse>(
        grpc::MethodType.Unary,
        __ServiceName,
        "GetPersonAdditionalFields",
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonAdditionalFieldsRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_GetPersonAdditionalFieldsResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse> __Method_PersonChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PersonChanged",
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonChangedResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse> __Method_PersonPhotoChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PersonPhotoChanged",
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonPhotoChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonPhotoChangedResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse> __Method_PersonalInfoChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PersonalInfoChanged",
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonalInfoChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonalInfoChangedResponse);

    [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
    static readonly grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse> __Method_PersonAdditionalFieldsChanged = new grpc::Method<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest, global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse>(
        grpc::MethodType.ServerStreaming,
        __ServiceName,
        "PersonAdditionalFieldsChanged",
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonAdditionalFieldsChangedRequest,
        __Marshaller_telnolio_taurus_grpc_v1_persons_PersonAdditionalFieldsChangedResponse);

    /// <summary>Service descriptor</summary>
    public static global::Google.Protobuf.Reflection.ServiceDescriptor Descriptor
    {
      get { return global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonReflection.Descriptor.Services[0]; }
    }

    /// <summary>Client for PersonService</summary>
    public class PersonServiceClient : grpc::ClientBase<PersonServiceClient>
    {
      /// <summary>Creates a new client for PersonService</summary>
      /// <param name="channel">The channel to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PersonServiceClient(grpc::ChannelBase channel) : base(channel)
      {
      }
      /// <summary>Creates a new client for PersonService that uses a custom <c>CallInvoker</c>.</summary>
      /// <param name="callInvoker">The callInvoker to use to make remote calls.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public PersonServiceClient(grpc::CallInvoker callInvoker) : base(callInvoker)
      {
      }
      /// <summary>Protected parameterless constructor to allow creation of test doubles.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PersonServiceClient() : base()
      {
      }
      /// <summary>Protected constructor to allow creation of configured clients.</summary>
      /// <param name="configuration">The client configuration.</param>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected PersonServiceClient(ClientBaseConfiguration configuration) : base(configuration)
      {
      }

      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse GetPerson(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPerson(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse GetPerson(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPerson, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse> GetPersonAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonResponse> GetPersonAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPerson, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse GetPersons(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersons(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse GetPersons(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersons, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse> GetPersonsAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonsAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsResponse> GetPersonsAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersons, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse GetPersonalInfo(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonalInfo(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse GetPersonalInfo(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonalInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse> GetPersonalInfoAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonalInfoAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoResponse> GetPersonalInfoAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonalInfo, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse GetPersonalInfos(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonalInfos(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse GetPersonalInfos(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonalInfos, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse> GetPersonalInfosAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonalInfosAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosResponse> GetPersonalInfosAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonalInfosRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonalInfos, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse GetPersonPhoto(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhoto(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse GetPersonPhoto(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonPhoto, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse> GetPersonPhotoAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotoAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoResponse> GetPersonPhotoAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonPhoto, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse> GetPersonPhotos(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotos(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosResponse> GetPersonPhotos(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotosRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_GetPersonPhotos, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse GetPersonPhotoHash(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotoHash(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse GetPersonPhotoHash(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonPhotoHash, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse> GetPersonPhotoHashAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotoHashAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashResponse> GetPersonPhotoHashAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoHashRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonPhotoHash, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse GetPersonPhotoThumbnail(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotoThumbnail(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse GetPersonPhotoThumbnail(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonPhotoThumbnail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse> GetPersonPhotoThumbnailAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonPhotoThumbnailAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailResponse> GetPersonPhotoThumbnailAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonPhotoThumbnailRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonPhotoThumbnail, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse GetPersonAdditionalFields(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonAdditionalFields(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse GetPersonAdditionalFields(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.BlockingUnaryCall(__Method_GetPersonAdditionalFields, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse> GetPersonAdditionalFieldsAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return GetPersonAdditionalFieldsAsync(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncUnaryCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsResponse> GetPersonAdditionalFieldsAsync(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.GetPersonAdditionalFieldsRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncUnaryCall(__Method_GetPersonAdditionalFields, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse> PersonChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PersonChanged(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedResponse> PersonChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonChangedRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_PersonChanged, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse> PersonPhotoChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PersonPhotoChanged(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedResponse> PersonPhotoChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonPhotoChangedRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_PersonPhotoChanged, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse> PersonalInfoChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PersonalInfoChanged(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedResponse> PersonalInfoChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonalInfoChangedRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_PersonalInfoChanged, null, options, request);
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse> PersonAdditionalFieldsChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest request, grpc::Metadata headers = null, global::System.DateTime? deadline = default(global::System.DateTime?), global::System.Threading.CancellationToken cancellationToken = default(global::System.Threading.CancellationToken))
      {
        return PersonAdditionalFieldsChanged(request, new grpc::CallOptions(headers: headers, deadline: deadline, cancellationToken: cancellationToken));
      }
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      public virtual grpc::AsyncServerStreamingCall<global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedResponse> PersonAdditionalFieldsChanged(global::TelnoLio.Taurus.Roles.BWebApi.Grpc.Persons.Services.PersonAdditionalFieldsChangedRequest request, grpc::CallOptions options)
      {
        return CallInvoker.AsyncServerStreamingCall(__Method_PersonAdditionalFieldsChanged, null, options, request);
      }
      /// <summary>Creates a new instance of client from given <c>ClientBaseConfiguration</c>.</summary>
      [global::System.CodeDom.Compiler.GeneratedCode("grpc_csharp_plugin", null)]
      protected override PersonServiceClient NewInstance(ClientBaseConfiguration configuration)
      {
        return new PersonServiceClient(configuration);
      }
    }

  }
}
#endregion
