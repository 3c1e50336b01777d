namespace dralaria.driver.aurora.module.domain
{
    using System.Threading.Tasks;
    using System;
    using System.ServiceModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "dralaria.driver.aurora.module.domain.IAuroraWebService")]
    public interface IAuroraWebService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetRegistrationInformation", ReplyAction="http://tempuri.org/IAuroraWebService/GetRegistrationInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetRegistrationInformationServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraRegistration GetRegistrationInformation(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetRegistrationInformation", ReplyAction="http://tempuri.org/IAuroraWebService/GetRegistrationInformationResponse")]
        System.Threading.Tasks.Task<AuroraRegistration> GetRegistrationInformationAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RegisterSoftware", ReplyAction="http://tempuri.org/IAuroraWebService/RegisterSoftwareResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/RegisterSoftwareServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraRegistration RegisterSoftware(string UserName, string Password, AuroraRegistration registrationInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RegisterSoftware", ReplyAction="http://tempuri.org/IAuroraWebService/RegisterSoftwareResponse")]
        System.Threading.Tasks.Task<AuroraRegistration> RegisterSoftwareAsync(string UserName, string Password, AuroraRegistration registrationInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SaveRegistration", ReplyAction="http://tempuri.org/IAuroraWebService/SaveRegistrationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/SaveRegistrationServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraRegistration SaveRegistration(string UserName, string Password, AuroraRegistration registrationInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SaveRegistration", ReplyAction="http://tempuri.org/IAuroraWebService/SaveRegistrationResponse")]
        System.Threading.Tasks.Task<AuroraRegistration> SaveRegistrationAsync(string UserName, string Password, AuroraRegistration registrationInfo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreatePerson", ReplyAction="http://tempuri.org/IAuroraWebService/CreatePersonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/CreatePersonServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson CreatePerson(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreatePerson", ReplyAction="http://tempuri.org/IAuroraWebService/CreatePersonResponse")]
        System.Threading.Tasks.Task<AuroraPerson> CreatePersonAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonSiteOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonSiteOptionalFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdatePersonSiteOptionalFieldsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson UpdatePersonSiteOptionalFields(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonSiteOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonSiteOptionalFieldsResponse")]
        System.Threading.Tasks.Task<AuroraPerson> UpdatePersonSiteOptionalFieldsAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonCommonOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonCommonOptionalFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdatePersonCommonOptionalFieldsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson UpdatePersonCommonOptionalFields(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonCommonOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonCommonOptionalFieldsResponse")]
        System.Threading.Tasks.Task<AuroraPerson> UpdatePersonCommonOptionalFieldsAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/AddPersonToSites", ReplyAction="http://tempuri.org/IAuroraWebService/AddPersonToSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/AddPersonToSitesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson AddPersonToSites(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/AddPersonToSites", ReplyAction="http://tempuri.org/IAuroraWebService/AddPersonToSitesResponse")]
        System.Threading.Tasks.Task<AuroraPerson> AddPersonToSitesAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RemovePersonFromSites", ReplyAction="http://tempuri.org/IAuroraWebService/RemovePersonFromSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/RemovePersonFromSitesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson RemovePersonFromSites(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RemovePersonFromSites", ReplyAction="http://tempuri.org/IAuroraWebService/RemovePersonFromSitesResponse")]
        System.Threading.Tasks.Task<AuroraPerson> RemovePersonFromSitesAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FindPerson", ReplyAction="http://tempuri.org/IAuroraWebService/FindPersonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/FindPersonServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson FindPerson(string UserName, string Password, System.Guid PersonID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FindPerson", ReplyAction="http://tempuri.org/IAuroraWebService/FindPersonResponse")]
        System.Threading.Tasks.Task<AuroraPerson> FindPersonAsync(string UserName, string Password, System.Guid PersonID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SynchronizePerson", ReplyAction="http://tempuri.org/IAuroraWebService/SynchronizePersonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/SynchronizePersonServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson SynchronizePerson(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SynchronizePerson", ReplyAction="http://tempuri.org/IAuroraWebService/SynchronizePersonResponse")]
        System.Threading.Tasks.Task<AuroraPerson> SynchronizePersonAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePerson", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdatePersonServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson UpdatePerson(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePerson", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonResponse")]
        System.Threading.Tasks.Task<AuroraPerson> UpdatePersonAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeletePerson", ReplyAction="http://tempuri.org/IAuroraWebService/DeletePersonResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DeletePersonServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DeletePerson(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeletePerson", ReplyAction="http://tempuri.org/IAuroraWebService/DeletePersonResponse")]
        System.Threading.Tasks.Task<string> DeletePersonAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreateCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/CreateCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/CreateCredentialsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson CreateCredentials(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreateCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/CreateCredentialsResponse")]
        System.Threading.Tasks.Task<AuroraPerson> CreateCredentialsAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreateMobileCredential", ReplyAction="http://tempuri.org/IAuroraWebService/CreateMobileCredentialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/CreateMobileCredentialServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson CreateMobileCredential(string UserName, string Password, AuroraPerson Person, byte[] EncryptedMobileCredential);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CreateMobileCredential", ReplyAction="http://tempuri.org/IAuroraWebService/CreateMobileCredentialResponse")]
        System.Threading.Tasks.Task<AuroraPerson> CreateMobileCredentialAsync(string UserName, string Password, AuroraPerson Person, byte[] EncryptedMobileCredential);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SendMobileCredential", ReplyAction="http://tempuri.org/IAuroraWebService/SendMobileCredentialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/SendMobileCredentialServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        bool SendMobileCredential(string UserName, string Password, AuroraPerson Person, System.Guid CredentialID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SendMobileCredential", ReplyAction="http://tempuri.org/IAuroraWebService/SendMobileCredentialResponse")]
        System.Threading.Tasks.Task<bool> SendMobileCredentialAsync(string UserName, string Password, AuroraPerson Person, System.Guid CredentialID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdateCredentialsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson UpdateCredentials(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour groupUpdateBehaviour, UpdateCredentialSiteSettingsBehaviour temporarySettingsUpdateBehaviour, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateCredentialsResponse")]
        System.Threading.Tasks.Task<AuroraPerson> UpdateCredentialsAsync(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour groupUpdateBehaviour, UpdateCredentialSiteSettingsBehaviour temporarySettingsUpdateBehaviour, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/AddCredentialsToSites", ReplyAction="http://tempuri.org/IAuroraWebService/AddCredentialsToSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/AddCredentialsToSitesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson AddCredentialsToSites(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour GroupMergeBehaviour, UpdateCredentialSiteSettingsBehaviour TemporaryMergeUpdateBehaviour, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/AddCredentialsToSites", ReplyAction="http://tempuri.org/IAuroraWebService/AddCredentialsToSitesResponse")]
        System.Threading.Tasks.Task<AuroraPerson> AddCredentialsToSitesAsync(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour GroupMergeBehaviour, UpdateCredentialSiteSettingsBehaviour TemporaryMergeUpdateBehaviour, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RemoveCredentialsFromSites", ReplyAction="http://tempuri.org/IAuroraWebService/RemoveCredentialsFromSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/RemoveCredentialsFromSitesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson RemoveCredentialsFromSites(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RemoveCredentialsFromSites", ReplyAction="http://tempuri.org/IAuroraWebService/RemoveCredentialsFromSitesResponse")]
        System.Threading.Tasks.Task<AuroraPerson> RemoveCredentialsFromSitesAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetMaxGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetMaxGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetMaxGroupsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        int GetMaxGroups(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetMaxGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetMaxGroupsResponse")]
        System.Threading.Tasks.Task<int> GetMaxGroupsAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeleteCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/DeleteCredentialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DeleteCredentialsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DeleteCredentials(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeleteCredentials", ReplyAction="http://tempuri.org/IAuroraWebService/DeleteCredentialsResponse")]
        System.Threading.Tasks.Task<string> DeleteCredentialsAsync(string UserName, string Password, AuroraPerson Person);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FindPeople", ReplyAction="http://tempuri.org/IAuroraWebService/FindPeopleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/FindPeopleServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPerson[] FindPeople(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FindPeople", ReplyAction="http://tempuri.org/IAuroraWebService/FindPeopleResponse")]
        System.Threading.Tasks.Task<AuroraPerson[]> FindPeopleAsync(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonPhotos", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonPhotosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetPersonPhotosServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPersonImages GetPersonPhotos(string UserName, string Password, System.Guid PersonID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonPhotos", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonPhotosResponse")]
        System.Threading.Tasks.Task<AuroraPersonImages> GetPersonPhotosAsync(string UserName, string Password, System.Guid PersonID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeletePersonPhotos", ReplyAction="http://tempuri.org/IAuroraWebService/DeletePersonPhotosResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DeletePersonPhotosServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        bool DeletePersonPhotos(string UserName, string Password, System.Guid PersonID, System.Guid[] PhotoIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeletePersonPhotos", ReplyAction="http://tempuri.org/IAuroraWebService/DeletePersonPhotosResponse")]
        System.Threading.Tasks.Task<bool> DeletePersonPhotosAsync(string UserName, string Password, System.Guid PersonID, System.Guid[] PhotoIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonPhoto", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonPhotoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdatePersonPhotoServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraImage UpdatePersonPhoto(string UserName, string Password, System.Guid PersonID, AuroraImage Photo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePersonPhoto", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePersonPhotoResponse")]
        System.Threading.Tasks.Task<AuroraImage> UpdatePersonPhotoAsync(string UserName, string Password, System.Guid PersonID, AuroraImage Photo);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonImageData", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonImageDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetPersonImageDataServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraImage GetPersonImageData(string UserName, string Password, System.Guid OwnerID, System.Guid PhotoID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonImageData", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonImageDataResponse")]
        System.Threading.Tasks.Task<AuroraImage> GetPersonImageDataAsync(string UserName, string Password, System.Guid OwnerID, System.Guid PhotoID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFindPeopleMetadata", ReplyAction="http://tempuri.org/IAuroraWebService/GetFindPeopleMetadataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetFindPeopleMetadataServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraFindPeopleMetadata GetFindPeopleMetadata(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFindPeopleMetadata", ReplyAction="http://tempuri.org/IAuroraWebService/GetFindPeopleMetadataResponse")]
        System.Threading.Tasks.Task<AuroraFindPeopleMetadata> GetFindPeopleMetadataAsync(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFormattedCredentialNumber", ReplyAction="http://tempuri.org/IAuroraWebService/GetFormattedCredentialNumberResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetFormattedCredentialNumberServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string GetFormattedCredentialNumber(string UserName, string Password, string hex, CredentialType type);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFormattedCredentialNumber", ReplyAction="http://tempuri.org/IAuroraWebService/GetFormattedCredentialNumberResponse")]
        System.Threading.Tasks.Task<string> GetFormattedCredentialNumberAsync(string UserName, string Password, string hex, CredentialType type);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DoorControl", ReplyAction="http://tempuri.org/IAuroraWebService/DoorControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DoorControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DoorControl(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, DoorActions Action, int TimedUnlock);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DoorControl", ReplyAction="http://tempuri.org/IAuroraWebService/DoorControlResponse")]
        System.Threading.Tasks.Task<string> DoorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, DoorActions Action, int TimedUnlock);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RevertDoorToScheduleAssigned", ReplyAction="http://tempuri.org/IAuroraWebService/RevertDoorToScheduleAssignedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/RevertDoorToScheduleAssignedServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string RevertDoorToScheduleAssigned(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, bool SetToAssignedScheduleStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RevertDoorToScheduleAssigned", ReplyAction="http://tempuri.org/IAuroraWebService/RevertDoorToScheduleAssignedResponse")]
        System.Threading.Tasks.Task<string> RevertDoorToScheduleAssignedAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, bool SetToAssignedScheduleStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DoorControlUnitControl", ReplyAction="http://tempuri.org/IAuroraWebService/DoorControlUnitControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DoorControlUnitControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DoorControlUnitControl(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, ControlUnitActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DoorControlUnitControl", ReplyAction="http://tempuri.org/IAuroraWebService/DoorControlUnitControlResponse")]
        System.Threading.Tasks.Task<string> DoorControlUnitControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, ControlUnitActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoors", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraDoor[] GetDoors(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Nullable<bool> IncludeHardwareRefreshStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoors", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorsResponse")]
        System.Threading.Tasks.Task<AuroraDoor[]> GetDoorsAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Nullable<bool> IncludeHardwareRefreshStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownControlUnit", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownControlUnitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EnableLockdownControlUnitServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EnableLockdownControlUnit(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownControlUnit", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownControlUnitResponse")]
        System.Threading.Tasks.Task<string> EnableLockdownControlUnitAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownSiteControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EnableLockdownSiteControlUnits(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownSiteControlUnitsResponse")]
        System.Threading.Tasks.Task<string> EnableLockdownSiteControlUnitsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownControlUnit", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownControlUnitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DisableLockdownControlUnitServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DisableLockdownControlUnit(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownControlUnit", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownControlUnitResponse")]
        System.Threading.Tasks.Task<string> DisableLockdownControlUnitAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownSiteControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DisableLockdownSiteControlUnits(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownSiteControlUnitsResponse")]
        System.Threading.Tasks.Task<string> DisableLockdownSiteControlUnitsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFloors", ReplyAction="http://tempuri.org/IAuroraWebService/GetFloorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetFloorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraFloor[] GetFloors(string UserName, string Password, System.Guid SiteID, System.Guid BankID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetFloors", ReplyAction="http://tempuri.org/IAuroraWebService/GetFloorsResponse")]
        System.Threading.Tasks.Task<AuroraFloor[]> GetFloorsAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/BankControl", ReplyAction="http://tempuri.org/IAuroraWebService/BankControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/BankControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string BankControl(string UserName, string Password, System.Guid SiteID, System.Guid BankID, ElevatorBankActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/BankControl", ReplyAction="http://tempuri.org/IAuroraWebService/BankControlResponse")]
        System.Threading.Tasks.Task<string> BankControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, ElevatorBankActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FloorControl", ReplyAction="http://tempuri.org/IAuroraWebService/FloorControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/FloorControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string FloorControl(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, FloorActions Action, int TimedUnlock);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/FloorControl", ReplyAction="http://tempuri.org/IAuroraWebService/FloorControlResponse")]
        System.Threading.Tasks.Task<string> FloorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, FloorActions Action, int TimedUnlock);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoorGroup[] GetEPlexDoorGroups(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoorGroup[]> GetEPlexDoorGroupsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] GetEPlexDoors(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup, bool IncludeRefreshedStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> GetEPlexDoorsAsync(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup, bool IncludeRefreshedStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAssignedSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAssignedSchedulesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAssignedSchedulesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoorGroupScheduleSettings[] GetEPlexDoorGroupAssignedSchedules(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAssignedSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAssignedSchedulesResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoorGroupScheduleSettings[]> GetEPlexDoorGroupAssignedSchedulesAsync(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexDoorControl", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexDoorControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EPlexDoorControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EPlexDoorControl(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, DoorActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexDoorControl", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexDoorControlResponse")]
        System.Threading.Tasks.Task<string> EPlexDoorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, DoorActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexDoorGroupControl", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexDoorGroupControlResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EPlexDoorGroupControlServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EPlexDoorGroupControl(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, ControlUnitActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexDoorGroupControl", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexDoorGroupControlResponse")]
        System.Threading.Tasks.Task<string> EPlexDoorGroupControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, ControlUnitActions Action);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RevertEPlexDoorToScheduleAssigned", ReplyAction="http://tempuri.org/IAuroraWebService/RevertEPlexDoorToScheduleAssignedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/RevertEPlexDoorToScheduleAssignedServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string RevertEPlexDoorToScheduleAssigned(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, bool SetToAssignedScheduleStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/RevertEPlexDoorToScheduleAssigned", ReplyAction="http://tempuri.org/IAuroraWebService/RevertEPlexDoorToScheduleAssignedResponse")]
        System.Threading.Tasks.Task<string> RevertEPlexDoorToScheduleAssignedAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, bool SetToAssignedScheduleStatus);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexSyncLock", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexSyncLockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EPlexSyncLockServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EPlexSyncLock(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexSyncLock", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexSyncLockResponse")]
        System.Threading.Tasks.Task<string> EPlexSyncLockAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexSyncLockClock", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexSyncLockClockResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EPlexSyncLockClockServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string EPlexSyncLockClock(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EPlexSyncLockClock", ReplyAction="http://tempuri.org/IAuroraWebService/EPlexSyncLockClockResponse")]
        System.Threading.Tasks.Task<string> EPlexSyncLockClockAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexGateways", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexGatewaysResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexGatewaysServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraGateway[] GetEPlexGateways(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexGateways", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexGatewaysResponse")]
        System.Threading.Tasks.Task<AuroraGateway[]> GetEPlexGatewaysAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorsAssignedToGateway", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorsAssignedToGatewayResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorsAssignedToGatewayServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] GetEPlexDoorsAssignedToGateway(string UserName, string Password, System.Guid GatewayID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorsAssignedToGateway", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorsAssignedToGatewayResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> GetEPlexDoorsAssignedToGatewayAsync(string UserName, string Password, System.Guid GatewayID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownEPlexDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EnableLockdownEPlexDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] EnableLockdownEPlexDoors(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownEPlexDoorsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> EnableLockdownEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownEPlexDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DisableLockdownEPlexDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] DisableLockdownEPlexDoors(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownEPlexDoorsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> DisableLockdownEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownSiteEPlexDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteEPlexDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] EnableLockdownSiteEPlexDoors(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EnableLockdownSiteEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/EnableLockdownSiteEPlexDoorsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> EnableLockdownSiteEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownSiteEPlexDoorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteEPlexDoorsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexDoor[] DisableLockdownSiteEPlexDoors(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DisableLockdownSiteEPlexDoors", ReplyAction="http://tempuri.org/IAuroraWebService/DisableLockdownSiteEPlexDoorsResponse")]
        System.Threading.Tasks.Task<AuroraEPlexDoor[]> DisableLockdownSiteEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraControlUnit[] GetControlUnits(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetControlUnitsResponse")]
        System.Threading.Tasks.Task<AuroraControlUnit[]> GetControlUnitsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoorControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetDoorControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraControlUnit[] GetDoorControlUnits(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoorControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorControlUnitsResponse")]
        System.Threading.Tasks.Task<AuroraControlUnit[]> GetDoorControlUnitsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetElevatorControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraControlUnit[] GetElevatorControlUnits(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorControlUnitsResponse")]
        System.Threading.Tasks.Task<AuroraControlUnit[]> GetElevatorControlUnitsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetBankControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetBankControlUnitsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetBankControlUnitsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraControlUnit[] GetBankControlUnits(string UserName, string Password, System.Guid SiteID, System.Guid BankID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetBankControlUnits", ReplyAction="http://tempuri.org/IAuroraWebService/GetBankControlUnitsResponse")]
        System.Threading.Tasks.Task<AuroraControlUnit[]> GetBankControlUnitsAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorBanks", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorBanksResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetElevatorBanksServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraElevatorBank[] GetElevatorBanks(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorBanks", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorBanksResponse")]
        System.Threading.Tasks.Task<AuroraElevatorBank[]> GetElevatorBanksAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetGroupsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetGroupsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraGroup[] GetGroups(string UserName, string Password, System.Guid SiteID, bool IncludeInactive);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetGroups", ReplyAction="http://tempuri.org/IAuroraWebService/GetGroupsResponse")]
        System.Threading.Tasks.Task<AuroraGroup[]> GetGroupsAsync(string UserName, string Password, System.Guid SiteID, bool IncludeInactive);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetCommonOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/GetCommonOptionalFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetCommonOptionalFieldsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraOptionalField[] GetCommonOptionalFields(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetCommonOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/GetCommonOptionalFieldsResponse")]
        System.Threading.Tasks.Task<AuroraOptionalField[]> GetCommonOptionalFieldsAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSiteOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/GetSiteOptionalFieldsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetSiteOptionalFieldsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraOptionalField[] GetSiteOptionalFields(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSiteOptionalFields", ReplyAction="http://tempuri.org/IAuroraWebService/GetSiteOptionalFieldsResponse")]
        System.Threading.Tasks.Task<AuroraOptionalField[]> GetSiteOptionalFieldsAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSites", ReplyAction="http://tempuri.org/IAuroraWebService/GetSitesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetSitesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraSite[] GetSites(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSites", ReplyAction="http://tempuri.org/IAuroraWebService/GetSitesResponse")]
        System.Threading.Tasks.Task<AuroraSite[]> GetSitesAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSpecificSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetSpecificSchedulesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetSpecificSchedulesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraSchedule[] GetSpecificSchedules(string UserName, string Password, System.Guid SiteID, ScheduleTypes scheduleType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSpecificSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetSpecificSchedulesResponse")]
        System.Threading.Tasks.Task<AuroraSchedule[]> GetSpecificSchedulesAsync(string UserName, string Password, System.Guid SiteID, ScheduleTypes scheduleType);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetSchedulesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetSchedulesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraSchedule[] GetSchedules(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetSchedules", ReplyAction="http://tempuri.org/IAuroraWebService/GetSchedulesResponse")]
        System.Threading.Tasks.Task<AuroraSchedule[]> GetSchedulesAsync(string UserName, string Password, System.Guid SiteID);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SynchronizeSchedule", ReplyAction="http://tempuri.org/IAuroraWebService/SynchronizeScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/SynchronizeScheduleServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraSchedule SynchronizeSchedule(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/SynchronizeSchedule", ReplyAction="http://tempuri.org/IAuroraWebService/SynchronizeScheduleResponse")]
        System.Threading.Tasks.Task<AuroraSchedule> SynchronizeScheduleAsync(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeleteSchedule", ReplyAction="http://tempuri.org/IAuroraWebService/DeleteScheduleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/DeleteScheduleServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        string DeleteSchedule(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/DeleteSchedule", ReplyAction="http://tempuri.org/IAuroraWebService/DeleteScheduleResponse")]
        System.Threading.Tasks.Task<string> DeleteScheduleAsync(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetDoorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraDoorGroupAccessLevel[] GetDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetDoorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraDoorGroupAccessLevel[]> GetDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetElevatorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraElevatorGroupAccessLevel[] GetElevatorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetElevatorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetElevatorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraElevatorGroupAccessLevel[]> GetElevatorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexGroupAccessLevel[] GetEPlexDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/GetEPlexDoorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraEPlexGroupAccessLevel[]> GetEPlexDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateDoorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdateDoorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraDoorGroupAccessLevel[] UpdateDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraDoorGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateDoorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraDoorGroupAccessLevel[]> UpdateDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraDoorGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateElevatorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateElevatorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdateElevatorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraElevatorGroupAccessLevel[] UpdateElevatorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraElevatorGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateElevatorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateElevatorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraElevatorGroupAccessLevel[]> UpdateElevatorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraElevatorGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateEPlexDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateEPlexDoorGroupAccessLevelResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdateEPlexDoorGroupAccessLevelServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraEPlexGroupAccessLevel[] UpdateEPlexDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraEPlexGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateEPlexDoorGroupAccessLevel", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateEPlexDoorGroupAccessLevelResponse")]
        System.Threading.Tasks.Task<AuroraEPlexGroupAccessLevel[]> UpdateEPlexDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexGroupAccessLevel[] GroupAccessLevels);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonTypes", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonTypesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetPersonTypesServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraPersonType[] GetPersonTypes(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetPersonTypes", ReplyAction="http://tempuri.org/IAuroraWebService/GetPersonTypesResponse")]
        System.Threading.Tasks.Task<AuroraPersonType[]> GetPersonTypesAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetTransactions", ReplyAction="http://tempuri.org/IAuroraWebService/GetTransactionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetTransactionsServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraTransactionReport GetTransactions(string UserName, string Password, AuroraTransactionReport ReportOptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetTransactions", ReplyAction="http://tempuri.org/IAuroraWebService/GetTransactionsResponse")]
        System.Threading.Tasks.Task<AuroraTransactionReport> GetTransactionsAsync(string UserName, string Password, AuroraTransactionReport ReportOptions);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EndSession", ReplyAction="http://tempuri.org/IAuroraWebService/EndSessionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/EndSessionServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        void EndSession(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/EndSession", ReplyAction="http://tempuri.org/IAuroraWebService/EndSessionResponse")]
        System.Threading.Tasks.Task EndSessionAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePassword", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdatePasswordServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        void UpdatePassword(string UserName, string CurrentPassword, string NewPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdatePassword", ReplyAction="http://tempuri.org/IAuroraWebService/UpdatePasswordResponse")]
        System.Threading.Tasks.Task UpdatePasswordAsync(string UserName, string CurrentPassword, string NewPassword);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CheckRequirePasswordChange", ReplyAction="http://tempuri.org/IAuroraWebService/CheckRequirePasswordChangeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/CheckRequirePasswordChangeServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        bool CheckRequirePasswordChange(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/CheckRequirePasswordChange", ReplyAction="http://tempuri.org/IAuroraWebService/CheckRequirePasswordChangeResponse")]
        System.Threading.Tasks.Task<bool> CheckRequirePasswordChangeAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDatabaseInformation", ReplyAction="http://tempuri.org/IAuroraWebService/GetDatabaseInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/GetDatabaseInformationServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraDatabaseInformation GetDatabaseInformation(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/GetDatabaseInformation", ReplyAction="http://tempuri.org/IAuroraWebService/GetDatabaseInformationResponse")]
        System.Threading.Tasks.Task<AuroraDatabaseInformation> GetDatabaseInformationAsync(string UserName, string Password);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateDatabaseBackupLocation", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateDatabaseBackupLocationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceError), Action="http://tempuri.org/IAuroraWebService/UpdateDatabaseBackupLocationServiceErrorFault", Name="ServiceError", Namespace="http://schemas.datacontract.org/2004/07/Aurora_Web_Service")]
        AuroraDatabaseInformation UpdateDatabaseBackupLocation(string UserName, string Password, AuroraDatabaseInformation DatabaseBackupLocation);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuroraWebService/UpdateDatabaseBackupLocation", ReplyAction="http://tempuri.org/IAuroraWebService/UpdateDatabaseBackupLocationResponse")]
        System.Threading.Tasks.Task<AuroraDatabaseInformation> UpdateDatabaseBackupLocationAsync(string UserName, string Password, AuroraDatabaseInformation DatabaseBackupLocation);
    }
}
