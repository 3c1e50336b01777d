using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;

namespace dralaria.driver.bolid.module.api.v1_6_1_3088;

#region Типы сообщений (requests/responses)

/// <summary>
/// Ответ на запрос GetExitGroups
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetExitGroupsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetExitGroupsResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultExitGroups @return;
    
    public GetExitGroupsResponse()
    {
    }
    
    public GetExitGroupsResponse(TOperationResultExitGroups @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// запрос для метода GetExitGroupById
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetExitGroupById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetExitGroupByIdRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public int Id;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public GetExitGroupByIdRequest()
    {
    }
    
    public GetExitGroupByIdRequest(int Id, string Token)
    {
        this.Id = Id;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос GetExitGroupById
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetExitGroupByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetExitGroupByIdResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultExitGroup @return;
    
    public GetExitGroupByIdResponse()
    {
    }
    
    public GetExitGroupByIdResponse(TOperationResultExitGroup @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода DeletePersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeletePersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeletePersonByPassRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public string CardNo;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public int CodeType;
    
    [MessageBodyMemberAttribute(Namespace="", Order=2)]
    public string Token;
    
    public DeletePersonByPassRequest()
    {
    }
    
    public DeletePersonByPassRequest(string CardNo, int CodeType, string Token)
    {
        this.CardNo = CardNo;
        this.CodeType = CodeType;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос DeletePersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeletePersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeletePersonByPassResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultStrings @return;
    
    public DeletePersonByPassResponse()
    {
    }
    
    public DeletePersonByPassResponse(TOperationResultStrings @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода StopPersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="StopPersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class StopPersonByPassRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public string CardNo;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public bool Stop;
    
    [MessageBodyMemberAttribute(Namespace="", Order=2)]
    public int CodeType;
    
    [MessageBodyMemberAttribute(Namespace="", Order=3)]
    public string Token;
    
    public StopPersonByPassRequest()
    {
    }
    
    public StopPersonByPassRequest(string CardNo, bool Stop, int CodeType, string Token)
    {
        this.CardNo = CardNo;
        this.Stop = Stop;
        this.CodeType = CodeType;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос StopPersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="StopPersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class StopPersonByPassResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultStrings @return;
    
    public StopPersonByPassResponse()
    {
    }
    
    public StopPersonByPassResponse(TOperationResultStrings @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода BlockPersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="BlockPersonByPass", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class BlockPersonByPassRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public string CardNo;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public bool Blocked;
    
    [MessageBodyMemberAttribute(Namespace="", Order=2)]
    public int CodeType;
    
    [MessageBodyMemberAttribute(Namespace="", Order=3)]
    public string Token;
    
    public BlockPersonByPassRequest()
    {
    }
    
    public BlockPersonByPassRequest(string CardNo, bool Blocked, int CodeType, string Token)
    {
        this.CardNo = CardNo;
        this.Blocked = Blocked;
        this.CodeType = CodeType;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос BlockPersonByPass
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="BlockPersonByPassResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class BlockPersonByPassResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultStrings @return;
    
    public BlockPersonByPassResponse()
    {
    }
    
    public BlockPersonByPassResponse(TOperationResultStrings @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода CreateTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="CreateTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class CreateTimeWindowRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeWindow TimeWindow;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public CreateTimeWindowRequest()
    {
    }
    
    public CreateTimeWindowRequest(TTimeWindow TimeWindow, string Token)
    {
        this.TimeWindow = TimeWindow;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос CreateTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="CreateTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class CreateTimeWindowResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeWindow @return;
    
    public CreateTimeWindowResponse()
    {
    }
    
    public CreateTimeWindowResponse(TOperationResultTimeWindow @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода DeleteTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteTimeWindowRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeWindow TimeWindow;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public DeleteTimeWindowRequest()
    {
    }
    
    public DeleteTimeWindowRequest(TTimeWindow TimeWindow, string Token)
    {
        this.TimeWindow = TimeWindow;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос DeleteTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteTimeWindowResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeWindow @return;
    
    public DeleteTimeWindowResponse()
    {
    }
    
    public DeleteTimeWindowResponse(TOperationResultTimeWindow @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода GetTimeWindows
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetTimeWindows", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetTimeWindowsRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public string Token;
    
    public GetTimeWindowsRequest()
    {
    }
    
    public GetTimeWindowsRequest(string Token)
    {
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос GetTimeWindows
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetTimeWindowsResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetTimeWindowsResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeWindows @return;
    
    public GetTimeWindowsResponse()
    {
    }
    
    public GetTimeWindowsResponse(TOperationResultTimeWindows @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода GetTimeWindowById
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetTimeWindowById", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetTimeWindowByIdRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public int Id;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public GetTimeWindowByIdRequest()
    {
    }
    
    public GetTimeWindowByIdRequest(int Id, string Token)
    {
        this.Id = Id;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос GetTimeWindowById
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="GetTimeWindowByIdResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class GetTimeWindowByIdResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeWindow @return;
    
    public GetTimeWindowByIdResponse()
    {
    }
    
    public GetTimeWindowByIdResponse(TOperationResultTimeWindow @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода EditTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditTimeWindow", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditTimeWindowRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeWindow TimeWindow;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public EditTimeWindowRequest()
    {
    }
    
    public EditTimeWindowRequest(TTimeWindow TimeWindow, string Token)
    {
        this.TimeWindow = TimeWindow;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос EditTimeWindow
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditTimeWindowResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditTimeWindowResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeWindow @return;
    
    public EditTimeWindowResponse()
    {
    }
    
    public EditTimeWindowResponse(TOperationResultTimeWindow @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода AddTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="AddTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class AddTimeIntervalRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeWindow TimeWindow;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public TTimeInterval TimeInterval;
    
    [MessageBodyMemberAttribute(Namespace="", Order=2)]
    public string Token;
    
    public AddTimeIntervalRequest()
    {
    }
    
    public AddTimeIntervalRequest(TTimeWindow TimeWindow, TTimeInterval TimeInterval, string Token)
    {
        this.TimeWindow = TimeWindow;
        this.TimeInterval = TimeInterval;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос AddTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="AddTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class AddTimeIntervalResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeInterval @return;
    
    public AddTimeIntervalResponse()
    {
    }
    
    public AddTimeIntervalResponse(TOperationResultTimeInterval @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода EditTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditTimeIntervalRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeInterval TimeInterval;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public EditTimeIntervalRequest()
    {
    }
    
    public EditTimeIntervalRequest(TTimeInterval TimeInterval, string Token)
    {
        this.TimeInterval = TimeInterval;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос EditTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditTimeIntervalResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultTimeInterval @return;
    
    public EditTimeIntervalResponse()
    {
    }
    
    public EditTimeIntervalResponse(TOperationResultTimeInterval @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода DeleteTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteTimeInterval", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteTimeIntervalRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TTimeInterval TimeInterval;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public DeleteTimeIntervalRequest()
    {
    }
    
    public DeleteTimeIntervalRequest(TTimeInterval TimeInterval, string Token)
    {
        this.TimeInterval = TimeInterval;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос DeleteTimeInterval
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteTimeIntervalResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteTimeIntervalResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResult @return;
    
    public DeleteTimeIntervalResponse()
    {
    }
    
    public DeleteTimeIntervalResponse(TOperationResult @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода CreateAccessLevel
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="CreateAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class CreateAccessLevelRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TAccessLevel AccessLevel;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public CreateAccessLevelRequest()
    {
    }
    
    public CreateAccessLevelRequest(TAccessLevel AccessLevel, string Token)
    {
        this.AccessLevel = AccessLevel;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос CreateAccessLevel
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="CreateAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class CreateAccessLevelResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultAccessLevel @return;
    
    public CreateAccessLevelResponse()
    {
    }
    
    public CreateAccessLevelResponse(TOperationResultAccessLevel @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода DeleteAccessLevel
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteAccessLevel", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteAccessLevelRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TAccessLevel AccessLevel;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public DeleteAccessLevelRequest()
    {
    }
    
    public DeleteAccessLevelRequest(TAccessLevel AccessLevel, string Token)
    {
        this.AccessLevel = AccessLevel;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос DeleteAccessLevel
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="DeleteAccessLevelResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class DeleteAccessLevelResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultAccessLevel @return;
    
    public DeleteAccessLevelResponse()
    {
    }
    
    public DeleteAccessLevelResponse(TOperationResultAccessLevel @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода AddAccessLevelItem
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="AddAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class AddAccessLevelItemRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TAccessLevel AccessLevel;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public TAccessLevelItem Item;
    
    [MessageBodyMemberAttribute(Namespace="", Order=2)]
    public string Token;
    
    public AddAccessLevelItemRequest()
    {
    }
    
    public AddAccessLevelItemRequest(TAccessLevel AccessLevel, TAccessLevelItem Item, string Token)
    {
        this.AccessLevel = AccessLevel;
        this.Item = Item;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос AddAccessLevelItem
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="AddAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class AddAccessLevelItemResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultAccessLevelItem @return;
    
    public AddAccessLevelItemResponse()
    {
    }
    
    public AddAccessLevelItemResponse(TOperationResultAccessLevelItem @return)
    {
        this.@return = @return;
    }
}

/// <summary>
/// Запрос для метода EditAccessLevelItem
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditAccessLevelItem", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditAccessLevelItemRequest
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TAccessLevelItem Item;
    
    [MessageBodyMemberAttribute(Namespace="", Order=1)]
    public string Token;
    
    public EditAccessLevelItemRequest()
    {
    }
    
    public EditAccessLevelItemRequest(TAccessLevelItem Item, string Token)
    {
        this.Item = Item;
        this.Token = Token;
    }
}

/// <summary>
/// Ответ на запрос EditAccessLevelItem
/// </summary>
[DebuggerStepThrough]
[GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.2.0-preview1.23462.5")]
[EditorBrowsable(EditorBrowsableState.Advanced)]
[MessageContractAttribute(WrapperName="EditAccessLevelItemResponse", WrapperNamespace="urn:OrionProIntf-IOrionPro", IsWrapped=true)]
internal class EditAccessLevelItemResponse
{
    
    [MessageBodyMemberAttribute(Namespace="", Order=0)]
    public TOperationResultAccessLevelItem @return;
    
    public EditAccessLevelItemResponse()
    {
    }
    
    public EditAccessLevelItemResponse(TOperationResultAccessLevelItem @return)
    {
        this.@return = @return;
    }
}
#endregion
