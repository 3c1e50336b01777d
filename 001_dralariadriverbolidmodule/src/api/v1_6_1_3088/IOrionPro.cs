using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;

namespace dralaria.driver.bolid.module.api.v1_6_1_3088
{
    [MessageContract(WrapperName = "UpdateThingResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class UpdateThingResponse
    {

        [MessageBodyMember(Namespace = "", Order = 0)]
        public TOperationResultThing @return;

        public UpdateThingResponse()
        {
        }

        public UpdateThingResponse(TOperationResultThing @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "AddPersonThing", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class AddPersonThingRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TThingData Thing;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public TPersonData Person;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public string Token;

        public AddPersonThingRequest()
        {
        }

        public AddPersonThingRequest(TThingData Thing, TPersonData Person, string Token)
        {
            this.Thing = Thing;
            this.Person = Person;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "AddPersonThingResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class AddPersonThingResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultThing @return;

        public AddPersonThingResponse()
        {
        }

        public AddPersonThingResponse(TOperationResultThing @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "DeletePersonThing", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class DeletePersonThingRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TThingData Thing;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public TPersonData Person;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public string Token;

        public DeletePersonThingRequest()
        {
        }

        public DeletePersonThingRequest(TThingData Thing, TPersonData Person, string Token)
        {
            this.Thing = Thing;
            this.Person = Person;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "DeletePersonThingResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class DeletePersonThingResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultThing @return;

        public DeletePersonThingResponse()
        {
        }

        public DeletePersonThingResponse(TOperationResultThing @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetPersonThings", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetPersonThingsRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TPersonData Person;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Token;

        public GetPersonThingsRequest()
        {
        }

        public GetPersonThingsRequest(TPersonData Person, string Token)
        {
            this.Person = Person;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetPersonThingsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetPersonThingsResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultThings @return;

        public GetPersonThingsResponse()
        {
        }

        public GetPersonThingsResponse(TOperationResultThings @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetLoginToken", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetLoginTokenRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Login;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Md5Passw;

        public GetLoginTokenRequest()
        {
        }

        public GetLoginTokenRequest(string Login, string Md5Passw)
        {
            this.Login = Login;
            this.Md5Passw = Md5Passw;
        }
    }

    [MessageContract(WrapperName = "GetLoginTokenResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetLoginTokenResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultString @return;

        public GetLoginTokenResponse()
        {
        }

        public GetLoginTokenResponse(TOperationResultString @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "ExtendTokenExpiration", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class ExtendTokenExpirationRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        public ExtendTokenExpirationRequest()
        {
        }

        public ExtendTokenExpirationRequest(string Token)
        {
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "ExtendTokenExpirationResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class ExtendTokenExpirationResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultString @return;

        public ExtendTokenExpirationResponse()
        {
        }

        public ExtendTokenExpirationResponse(TOperationResultString @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetItemsForLogin", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetItemsForLoginRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Login;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public TItem[] Items;

        public GetItemsForLoginRequest()
        {
        }

        public GetItemsForLoginRequest(string Token, string Login, TItem[] Items)
        {
            this.Token = Token;
            this.Login = Login;
            this.Items = Items;
        }
    }

    [MessageContract(WrapperName = "GetItemsForLoginResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetItemsForLoginResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultItems @return;

        public GetItemsForLoginResponse()
        {
        }

        public GetItemsForLoginResponse(TOperationResultItems @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetItemsStates", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetItemsStatesRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public TItem[] Items;

        public GetItemsStatesRequest()
        {
        }

        public GetItemsStatesRequest(string Token, TItem[] Items)
        {
            this.Token = Token;
            this.Items = Items;
        }
    }

    [MessageContract(WrapperName = "GetItemsStatesResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetItemsStatesResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultItems @return;

        public GetItemsStatesResponse()
        {
        }

        public GetItemsStatesResponse(TOperationResultItems @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "ControlItems", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class ControlItemsRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public TItem[] Items;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public int Command;

        [MessageBodyMemberAttribute(Namespace = "", Order = 3)]
        public int Action;

        [MessageBodyMemberAttribute(Namespace = "", Order = 4)]
        public int PersonId;

        [MessageBodyMemberAttribute(Namespace = "", Order = 5)]
        public int PasswordId;

        public ControlItemsRequest()
        {
        }

        public ControlItemsRequest(string Token, TItem[] Items, int Command, int Action, int PersonId, int PasswordId)
        {
            this.Token = Token;
            this.Items = Items;
            this.Command = Command;
            this.Action = Action;
            this.PersonId = PersonId;
            this.PasswordId = PasswordId;
        }
    }

    [MessageContract(WrapperName = "ControlItemsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class ControlItemsResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultItems @return;

        public ControlItemsResponse()
        {
        }

        public ControlItemsResponse(TOperationResultItems @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetADCValues", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetADCValuesRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public System.DateTime BeginTime;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public System.DateTime EndTime;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public TItem[] Items;

        [MessageBodyMemberAttribute(Namespace = "", Order = 3)]
        public string Token;

        public GetADCValuesRequest()
        {
        }

        public GetADCValuesRequest(System.DateTime BeginTime, System.DateTime EndTime, TItem[] Items, string Token)
        {
            this.BeginTime = BeginTime;
            this.EndTime = EndTime;
            this.Items = Items;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetADCValuesResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetADCValuesResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultItemADCValues @return;

        public GetADCValuesResponse()
        {
        }

        public GetADCValuesResponse(TOperationResultItemADCValues @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetScripts", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetScriptsRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        public GetScriptsRequest()
        {
        }

        public GetScriptsRequest(string Token)
        {
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetScriptsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetScriptsResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultScripts @return;

        public GetScriptsResponse()
        {
        }

        public GetScriptsResponse(TOperationResultScripts @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetReaderItems", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetReaderItemsRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public int ReaderId;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public int Offset;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public int Count;

        [MessageBodyMemberAttribute(Namespace = "", Order = 3)]
        public string Token;

        public GetReaderItemsRequest()
        {
        }

        public GetReaderItemsRequest(int ReaderId, int Offset, int Count, string Token)
        {
            this.ReaderId = ReaderId;
            this.Offset = Offset;
            this.Count = Count;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetReaderItemsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetReaderItemsResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultReaderItems @return;

        public GetReaderItemsResponse()
        {
        }

        public GetReaderItemsResponse(TOperationResultReaderItems @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetReaderItemsCount", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetReaderItemsCountRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public int ReaderId;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Token;

        public GetReaderItemsCountRequest()
        {
        }

        public GetReaderItemsCountRequest(int ReaderId, string Token)
        {
            this.ReaderId = ReaderId;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetReaderItemsCountResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetReaderItemsCountResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultInt @return;

        public GetReaderItemsCountResponse()
        {
        }

        public GetReaderItemsCountResponse(TOperationResultInt @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "AddReaderItem", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class AddReaderItemRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TReaderItem ReaderItem;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Token;

        public AddReaderItemRequest()
        {
        }

        public AddReaderItemRequest(TReaderItem ReaderItem, string Token)
        {
            this.ReaderItem = ReaderItem;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "AddReaderItemResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class AddReaderItemResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultReaderItem @return;

        public AddReaderItemResponse()
        {
        }

        public AddReaderItemResponse(TOperationResultReaderItem @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "DeleteReaderItem", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class DeleteReaderItemRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TReaderItem ReaderItem;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public string Token;

        public DeleteReaderItemRequest()
        {
        }

        public DeleteReaderItemRequest(TReaderItem ReaderItem, string Token)
        {
            this.ReaderItem = ReaderItem;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "DeleteReaderItemResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class DeleteReaderItemResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResult @return;

        public DeleteReaderItemResponse()
        {
        }

        public DeleteReaderItemResponse(TOperationResult @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetRecognitionChannels", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetRecognitionChannelsRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public int Offset;

        [MessageBodyMemberAttribute(Namespace = "", Order = 1)]
        public int Count;

        [MessageBodyMemberAttribute(Namespace = "", Order = 2)]
        public string Token;

        public GetRecognitionChannelsRequest()
        {
        }

        public GetRecognitionChannelsRequest(int Offset, int Count, string Token)
        {
            this.Offset = Offset;
            this.Count = Count;
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetRecognitionChannelsResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetRecognitionChannelsResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultRecognitionChannels @return;

        public GetRecognitionChannelsResponse()
        {
        }

        public GetRecognitionChannelsResponse(TOperationResultRecognitionChannels @return)
        {
            this.@return = @return;
        }
    }

    [MessageContract(WrapperName = "GetRecognitionChannelsCount", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetRecognitionChannelsCountRequest
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public string Token;

        public GetRecognitionChannelsCountRequest()
        {
        }

        public GetRecognitionChannelsCountRequest(string Token)
        {
            this.Token = Token;
        }
    }

    [MessageContract(WrapperName = "GetRecognitionChannelsCountResponse", WrapperNamespace = "urn:OrionProIntf-IOrionPro", IsWrapped = true)]
    [DebuggerStepThrough]
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal class GetRecognitionChannelsCountResponse
    {

        [MessageBodyMemberAttribute(Namespace = "", Order = 0)]
        public TOperationResultInt @return;

        public GetRecognitionChannelsCountResponse()
        {
        }

        public GetRecognitionChannelsCountResponse(TOperationResultInt @return)
        {
            this.@return = @return;
        }
    }
}
