using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace dralaria.driver.aurora.module.domain
{
    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class AuroraWebServiceClient : ClientBase<IAuroraWebService>, IAuroraWebService
    {
        public AuroraWebServiceClient()
        {
        }

#if NETFRAMEWORK // endpoint configuration names need the .NET Framework client's app.config
        public AuroraWebServiceClient(string endpointConfigurationName)
            : base(endpointConfigurationName)
        {
        }

        public AuroraWebServiceClient(string endpointConfigurationName, string remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

        public AuroraWebServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
            : base(endpointConfigurationName, remoteAddress)
        {
        }

#endif

        public AuroraWebServiceClient(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public AuroraRegistration GetRegistrationInformation(string UserName, string Password)
        {
            return Channel.GetRegistrationInformation(UserName, Password);
        }

        public Task<AuroraRegistration> GetRegistrationInformationAsync(string UserName, string Password)
        {
            return Channel.GetRegistrationInformationAsync(UserName, Password);
        }

        public AuroraRegistration RegisterSoftware(string UserName, string Password, AuroraRegistration registrationInfo)
        {
            return Channel.RegisterSoftware(UserName, Password, registrationInfo);
        }

        public Task<AuroraRegistration> RegisterSoftwareAsync(string UserName, string Password, AuroraRegistration registrationInfo)
        {
            return Channel.RegisterSoftwareAsync(UserName, Password, registrationInfo);
        }

        public AuroraRegistration SaveRegistration(string UserName, string Password, AuroraRegistration registrationInfo)
        {
            return Channel.SaveRegistration(UserName, Password, registrationInfo);
        }

        public Task<AuroraRegistration> SaveRegistrationAsync(string UserName, string Password, AuroraRegistration registrationInfo)
        {
            return Channel.SaveRegistrationAsync(UserName, Password, registrationInfo);
        }

        public AuroraPerson CreatePerson(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.CreatePerson(UserName, Password, Person);
        }

        public Task<AuroraPerson> CreatePersonAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.CreatePersonAsync(UserName, Password, Person);
        }

        public AuroraPerson UpdatePersonSiteOptionalFields(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePersonSiteOptionalFields(UserName, Password, Person);
        }

        public Task<AuroraPerson> UpdatePersonSiteOptionalFieldsAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePersonSiteOptionalFieldsAsync(UserName, Password, Person);
        }

        public AuroraPerson UpdatePersonCommonOptionalFields(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePersonCommonOptionalFields(UserName, Password, Person);
        }

        public Task<AuroraPerson> UpdatePersonCommonOptionalFieldsAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePersonCommonOptionalFieldsAsync(UserName, Password, Person);
        }

        public AuroraPerson AddPersonToSites(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.AddPersonToSites(UserName, Password, Person);
        }

        public Task<AuroraPerson> AddPersonToSitesAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.AddPersonToSitesAsync(UserName, Password, Person);
        }

        public AuroraPerson RemovePersonFromSites(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.RemovePersonFromSites(UserName, Password, Person);
        }

        public Task<AuroraPerson> RemovePersonFromSitesAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.RemovePersonFromSitesAsync(UserName, Password, Person);
        }

        public AuroraPerson FindPerson(string UserName, string Password, System.Guid PersonID)
        {
            return Channel.FindPerson(UserName, Password, PersonID);
        }

        public Task<AuroraPerson> FindPersonAsync(string UserName, string Password, System.Guid PersonID)
        {
            return Channel.FindPersonAsync(UserName, Password, PersonID);
        }

        public AuroraPerson SynchronizePerson(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.SynchronizePerson(UserName, Password, Person);
        }

        public Task<AuroraPerson> SynchronizePersonAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.SynchronizePersonAsync(UserName, Password, Person);
        }

        public AuroraPerson UpdatePerson(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePerson(UserName, Password, Person);
        }

        public Task<AuroraPerson> UpdatePersonAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.UpdatePersonAsync(UserName, Password, Person);
        }

        public string DeletePerson(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.DeletePerson(UserName, Password, Person);
        }

        public Task<string> DeletePersonAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.DeletePersonAsync(UserName, Password, Person);
        }

        public AuroraPerson CreateCredentials(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.CreateCredentials(UserName, Password, Person);
        }

        public Task<AuroraPerson> CreateCredentialsAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.CreateCredentialsAsync(UserName, Password, Person);
        }

        public AuroraPerson CreateMobileCredential(string UserName, string Password, AuroraPerson Person, byte[] EncryptedMobileCredential)
        {
            return Channel.CreateMobileCredential(UserName, Password, Person, EncryptedMobileCredential);
        }

        public Task<AuroraPerson> CreateMobileCredentialAsync(string UserName, string Password, AuroraPerson Person, byte[] EncryptedMobileCredential)
        {
            return Channel.CreateMobileCredentialAsync(UserName, Password, Person, EncryptedMobileCredential);
        }

        public bool SendMobileCredential(string UserName, string Password, AuroraPerson Person, System.Guid CredentialID)
        {
            return Channel.SendMobileCredential(UserName, Password, Person, CredentialID);
        }

        public Task<bool> SendMobileCredentialAsync(string UserName, string Password, AuroraPerson Person, System.Guid CredentialID)
        {
            return Channel.SendMobileCredentialAsync(UserName, Password, Person, CredentialID);
        }

        public AuroraPerson UpdateCredentials(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour groupUpdateBehaviour, UpdateCredentialSiteSettingsBehaviour temporarySettingsUpdateBehaviour, AuroraPerson Person)
        {
            return Channel.UpdateCredentials(UserName, Password, groupUpdateBehaviour, temporarySettingsUpdateBehaviour, Person);
        }

        public Task<AuroraPerson> UpdateCredentialsAsync(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour groupUpdateBehaviour, UpdateCredentialSiteSettingsBehaviour temporarySettingsUpdateBehaviour, AuroraPerson Person)
        {
            return Channel.UpdateCredentialsAsync(UserName, Password, groupUpdateBehaviour, temporarySettingsUpdateBehaviour, Person);
        }

        public AuroraPerson AddCredentialsToSites(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour GroupMergeBehaviour, UpdateCredentialSiteSettingsBehaviour TemporaryMergeUpdateBehaviour, AuroraPerson Person)
        {
            return Channel.AddCredentialsToSites(UserName, Password, GroupMergeBehaviour, TemporaryMergeUpdateBehaviour, Person);
        }

        public Task<AuroraPerson> AddCredentialsToSitesAsync(string UserName, string Password, UpdateCredentialSiteSettingsBehaviour GroupMergeBehaviour, UpdateCredentialSiteSettingsBehaviour TemporaryMergeUpdateBehaviour, AuroraPerson Person)
        {
            return Channel.AddCredentialsToSitesAsync(UserName, Password, GroupMergeBehaviour, TemporaryMergeUpdateBehaviour, Person);
        }

        public AuroraPerson RemoveCredentialsFromSites(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.RemoveCredentialsFromSites(UserName, Password, Person);
        }

        public Task<AuroraPerson> RemoveCredentialsFromSitesAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.RemoveCredentialsFromSitesAsync(UserName, Password, Person);
        }

        public int GetMaxGroups(string UserName, string Password)
        {
            return Channel.GetMaxGroups(UserName, Password);
        }

        public Task<int> GetMaxGroupsAsync(string UserName, string Password)
        {
            return Channel.GetMaxGroupsAsync(UserName, Password);
        }

        public string DeleteCredentials(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.DeleteCredentials(UserName, Password, Person);
        }

        public Task<string> DeleteCredentialsAsync(string UserName, string Password, AuroraPerson Person)
        {
            return Channel.DeleteCredentialsAsync(UserName, Password, Person);
        }

        public AuroraPerson[] FindPeople(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria)
        {
            return Channel.FindPeople(UserName, Password, SearchCriteria);
        }

        public Task<AuroraPerson[]> FindPeopleAsync(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria)
        {
            return Channel.FindPeopleAsync(UserName, Password, SearchCriteria);
        }

        public AuroraPersonImages GetPersonPhotos(string UserName, string Password, System.Guid PersonID)
        {
            return Channel.GetPersonPhotos(UserName, Password, PersonID);
        }

        public Task<AuroraPersonImages> GetPersonPhotosAsync(string UserName, string Password, System.Guid PersonID)
        {
            return Channel.GetPersonPhotosAsync(UserName, Password, PersonID);
        }

        public bool DeletePersonPhotos(string UserName, string Password, System.Guid PersonID, System.Guid[] PhotoIDs)
        {
            return Channel.DeletePersonPhotos(UserName, Password, PersonID, PhotoIDs);
        }

        public Task<bool> DeletePersonPhotosAsync(string UserName, string Password, System.Guid PersonID, System.Guid[] PhotoIDs)
        {
            return Channel.DeletePersonPhotosAsync(UserName, Password, PersonID, PhotoIDs);
        }

        public AuroraImage UpdatePersonPhoto(string UserName, string Password, System.Guid PersonID, AuroraImage Photo)
        {
            return Channel.UpdatePersonPhoto(UserName, Password, PersonID, Photo);
        }

        public Task<AuroraImage> UpdatePersonPhotoAsync(string UserName, string Password, System.Guid PersonID, AuroraImage Photo)
        {
            return Channel.UpdatePersonPhotoAsync(UserName, Password, PersonID, Photo);
        }

        public AuroraImage GetPersonImageData(string UserName, string Password, System.Guid OwnerID, System.Guid PhotoID)
        {
            return Channel.GetPersonImageData(UserName, Password, OwnerID, PhotoID);
        }

        public Task<AuroraImage> GetPersonImageDataAsync(string UserName, string Password, System.Guid OwnerID, System.Guid PhotoID)
        {
            return Channel.GetPersonImageDataAsync(UserName, Password, OwnerID, PhotoID);
        }

        public AuroraFindPeopleMetadata GetFindPeopleMetadata(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria)
        {
            return Channel.GetFindPeopleMetadata(UserName, Password, SearchCriteria);
        }

        public Task<AuroraFindPeopleMetadata> GetFindPeopleMetadataAsync(string UserName, string Password, AuroraPersonSearchCriteria SearchCriteria)
        {
            return Channel.GetFindPeopleMetadataAsync(UserName, Password, SearchCriteria);
        }

        public string GetFormattedCredentialNumber(string UserName, string Password, string hex, CredentialType type)
        {
            return Channel.GetFormattedCredentialNumber(UserName, Password, hex, type);
        }

        public Task<string> GetFormattedCredentialNumberAsync(string UserName, string Password, string hex, CredentialType type)
        {
            return Channel.GetFormattedCredentialNumberAsync(UserName, Password, hex, type);
        }

        public string DoorControl(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, DoorActions Action, int TimedUnlock)
        {
            return Channel.DoorControl(UserName, Password, SiteID, ControlUnitID, DoorID, Action, TimedUnlock);
        }

        public Task<string> DoorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, DoorActions Action, int TimedUnlock)
        {
            return Channel.DoorControlAsync(UserName, Password, SiteID, ControlUnitID, DoorID, Action, TimedUnlock);
        }

        public string RevertDoorToScheduleAssigned(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, bool SetToAssignedScheduleStatus)
        {
            return Channel.RevertDoorToScheduleAssigned(UserName, Password, SiteID, ControlUnitID, DoorID, SetToAssignedScheduleStatus);
        }

        public Task<string> RevertDoorToScheduleAssignedAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, bool SetToAssignedScheduleStatus)
        {
            return Channel.RevertDoorToScheduleAssignedAsync(UserName, Password, SiteID, ControlUnitID, DoorID, SetToAssignedScheduleStatus);
        }

        public string DoorControlUnitControl(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, ControlUnitActions Action)
        {
            return Channel.DoorControlUnitControl(UserName, Password, SiteID, ControlUnitID, Action);
        }

        public Task<string> DoorControlUnitControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, ControlUnitActions Action)
        {
            return Channel.DoorControlUnitControlAsync(UserName, Password, SiteID, ControlUnitID, Action);
        }

        public AuroraDoor[] GetDoors(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Nullable<bool> IncludeHardwareRefreshStatus)
        {
            return Channel.GetDoors(UserName, Password, SiteID, ControlUnitID, IncludeHardwareRefreshStatus);
        }

        public Task<AuroraDoor[]> GetDoorsAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Nullable<bool> IncludeHardwareRefreshStatus)
        {
            return Channel.GetDoorsAsync(UserName, Password, SiteID, ControlUnitID, IncludeHardwareRefreshStatus);
        }

        public string EnableLockdownControlUnit(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID)
        {
            return Channel.EnableLockdownControlUnit(UserName, Password, SiteID, ControlUnitID);
        }

        public Task<string> EnableLockdownControlUnitAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID)
        {
            return Channel.EnableLockdownControlUnitAsync(UserName, Password, SiteID, ControlUnitID);
        }

        public string EnableLockdownSiteControlUnits(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.EnableLockdownSiteControlUnits(UserName, Password, SiteID);
        }

        public Task<string> EnableLockdownSiteControlUnitsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.EnableLockdownSiteControlUnitsAsync(UserName, Password, SiteID);
        }

        public string DisableLockdownControlUnit(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID)
        {
            return Channel.DisableLockdownControlUnit(UserName, Password, SiteID, ControlUnitID);
        }

        public Task<string> DisableLockdownControlUnitAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID)
        {
            return Channel.DisableLockdownControlUnitAsync(UserName, Password, SiteID, ControlUnitID);
        }

        public string DisableLockdownSiteControlUnits(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.DisableLockdownSiteControlUnits(UserName, Password, SiteID);
        }

        public Task<string> DisableLockdownSiteControlUnitsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.DisableLockdownSiteControlUnitsAsync(UserName, Password, SiteID);
        }

        public AuroraFloor[] GetFloors(string UserName, string Password, System.Guid SiteID, System.Guid BankID)
        {
            return Channel.GetFloors(UserName, Password, SiteID, BankID);
        }

        public Task<AuroraFloor[]> GetFloorsAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID)
        {
            return Channel.GetFloorsAsync(UserName, Password, SiteID, BankID);
        }

        public string BankControl(string UserName, string Password, System.Guid SiteID, System.Guid BankID, ElevatorBankActions Action)
        {
            return Channel.BankControl(UserName, Password, SiteID, BankID, Action);
        }

        public Task<string> BankControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, ElevatorBankActions Action)
        {
            return Channel.BankControlAsync(UserName, Password, SiteID, BankID, Action);
        }

        public string FloorControl(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, FloorActions Action, int TimedUnlock)
        {
            return Channel.FloorControl(UserName, Password, SiteID, BankID, FloorID, Action, TimedUnlock);
        }

        public Task<string> FloorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, FloorActions Action, int TimedUnlock)
        {
            return Channel.FloorControlAsync(UserName, Password, SiteID, BankID, FloorID, Action, TimedUnlock);
        }

        public AuroraEPlexDoorGroup[] GetEPlexDoorGroups(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetEPlexDoorGroups(UserName, Password, SiteID);
        }

        public Task<AuroraEPlexDoorGroup[]> GetEPlexDoorGroupsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetEPlexDoorGroupsAsync(UserName, Password, SiteID);
        }

        public AuroraEPlexDoor[] GetEPlexDoors(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup, bool IncludeRefreshedStatus)
        {
            return Channel.GetEPlexDoors(UserName, Password, DoorGroup, IncludeRefreshedStatus);
        }

        public Task<AuroraEPlexDoor[]> GetEPlexDoorsAsync(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup, bool IncludeRefreshedStatus)
        {
            return Channel.GetEPlexDoorsAsync(UserName, Password, DoorGroup, IncludeRefreshedStatus);
        }

        public AuroraEPlexDoorGroupScheduleSettings[] GetEPlexDoorGroupAssignedSchedules(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup)
        {
            return Channel.GetEPlexDoorGroupAssignedSchedules(UserName, Password, DoorGroup);
        }

        public Task<AuroraEPlexDoorGroupScheduleSettings[]> GetEPlexDoorGroupAssignedSchedulesAsync(string UserName, string Password, AuroraEPlexDoorGroup DoorGroup)
        {
            return Channel.GetEPlexDoorGroupAssignedSchedulesAsync(UserName, Password, DoorGroup);
        }

        public string EPlexDoorControl(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, DoorActions Action)
        {
            return Channel.EPlexDoorControl(UserName, Password, SiteID, DoorGroupID, DoorID, Action);
        }

        public Task<string> EPlexDoorControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, DoorActions Action)
        {
            return Channel.EPlexDoorControlAsync(UserName, Password, SiteID, DoorGroupID, DoorID, Action);
        }

        public string EPlexDoorGroupControl(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, ControlUnitActions Action)
        {
            return Channel.EPlexDoorGroupControl(UserName, Password, SiteID, DoorGroupID, Action);
        }

        public Task<string> EPlexDoorGroupControlAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, ControlUnitActions Action)
        {
            return Channel.EPlexDoorGroupControlAsync(UserName, Password, SiteID, DoorGroupID, Action);
        }

        public string RevertEPlexDoorToScheduleAssigned(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, bool SetToAssignedScheduleStatus)
        {
            return Channel.RevertEPlexDoorToScheduleAssigned(UserName, Password, SiteID, DoorGroupID, DoorID, SetToAssignedScheduleStatus);
        }

        public Task<string> RevertEPlexDoorToScheduleAssignedAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, bool SetToAssignedScheduleStatus)
        {
            return Channel.RevertEPlexDoorToScheduleAssignedAsync(UserName, Password, SiteID, DoorGroupID, DoorID, SetToAssignedScheduleStatus);
        }

        public string EPlexSyncLock(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID)
        {
            return Channel.EPlexSyncLock(UserName, Password, SiteID, DoorGroupID, DoorID);
        }

        public Task<string> EPlexSyncLockAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID)
        {
            return Channel.EPlexSyncLockAsync(UserName, Password, SiteID, DoorGroupID, DoorID);
        }

        public string EPlexSyncLockClock(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID)
        {
            return Channel.EPlexSyncLockClock(UserName, Password, SiteID, DoorGroupID, DoorID);
        }

        public Task<string> EPlexSyncLockClockAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID)
        {
            return Channel.EPlexSyncLockClockAsync(UserName, Password, SiteID, DoorGroupID, DoorID);
        }

        public AuroraGateway[] GetEPlexGateways(string UserName, string Password)
        {
            return Channel.GetEPlexGateways(UserName, Password);
        }

        public Task<AuroraGateway[]> GetEPlexGatewaysAsync(string UserName, string Password)
        {
            return Channel.GetEPlexGatewaysAsync(UserName, Password);
        }

        public AuroraEPlexDoor[] GetEPlexDoorsAssignedToGateway(string UserName, string Password, System.Guid GatewayID)
        {
            return Channel.GetEPlexDoorsAssignedToGateway(UserName, Password, GatewayID);
        }

        public Task<AuroraEPlexDoor[]> GetEPlexDoorsAssignedToGatewayAsync(string UserName, string Password, System.Guid GatewayID)
        {
            return Channel.GetEPlexDoorsAssignedToGatewayAsync(UserName, Password, GatewayID);
        }

        public AuroraEPlexDoor[] EnableLockdownEPlexDoors(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors)
        {
            return Channel.EnableLockdownEPlexDoors(UserName, Password, SiteID, EPlexDoors);
        }

        public Task<AuroraEPlexDoor[]> EnableLockdownEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors)
        {
            return Channel.EnableLockdownEPlexDoorsAsync(UserName, Password, SiteID, EPlexDoors);
        }

        public AuroraEPlexDoor[] DisableLockdownEPlexDoors(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors)
        {
            return Channel.DisableLockdownEPlexDoors(UserName, Password, SiteID, EPlexDoors);
        }

        public Task<AuroraEPlexDoor[]> DisableLockdownEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexDoor[] EPlexDoors)
        {
            return Channel.DisableLockdownEPlexDoorsAsync(UserName, Password, SiteID, EPlexDoors);
        }

        public AuroraEPlexDoor[] EnableLockdownSiteEPlexDoors(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.EnableLockdownSiteEPlexDoors(UserName, Password, SiteID);
        }

        public Task<AuroraEPlexDoor[]> EnableLockdownSiteEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.EnableLockdownSiteEPlexDoorsAsync(UserName, Password, SiteID);
        }

        public AuroraEPlexDoor[] DisableLockdownSiteEPlexDoors(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.DisableLockdownSiteEPlexDoors(UserName, Password, SiteID);
        }

        public Task<AuroraEPlexDoor[]> DisableLockdownSiteEPlexDoorsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.DisableLockdownSiteEPlexDoorsAsync(UserName, Password, SiteID);
        }

        public AuroraControlUnit[] GetControlUnits(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetControlUnits(UserName, Password, SiteID);
        }

        public Task<AuroraControlUnit[]> GetControlUnitsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetControlUnitsAsync(UserName, Password, SiteID);
        }

        public AuroraControlUnit[] GetDoorControlUnits(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetDoorControlUnits(UserName, Password, SiteID);
        }

        public Task<AuroraControlUnit[]> GetDoorControlUnitsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetDoorControlUnitsAsync(UserName, Password, SiteID);
        }

        public AuroraControlUnit[] GetElevatorControlUnits(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetElevatorControlUnits(UserName, Password, SiteID);
        }

        public Task<AuroraControlUnit[]> GetElevatorControlUnitsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetElevatorControlUnitsAsync(UserName, Password, SiteID);
        }

        public AuroraControlUnit[] GetBankControlUnits(string UserName, string Password, System.Guid SiteID, System.Guid BankID)
        {
            return Channel.GetBankControlUnits(UserName, Password, SiteID, BankID);
        }

        public Task<AuroraControlUnit[]> GetBankControlUnitsAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID)
        {
            return Channel.GetBankControlUnitsAsync(UserName, Password, SiteID, BankID);
        }

        public AuroraElevatorBank[] GetElevatorBanks(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetElevatorBanks(UserName, Password, SiteID);
        }

        public Task<AuroraElevatorBank[]> GetElevatorBanksAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetElevatorBanksAsync(UserName, Password, SiteID);
        }

        public AuroraGroup[] GetGroups(string UserName, string Password, System.Guid SiteID, bool IncludeInactive)
        {
            return Channel.GetGroups(UserName, Password, SiteID, IncludeInactive);
        }

        public Task<AuroraGroup[]> GetGroupsAsync(string UserName, string Password, System.Guid SiteID, bool IncludeInactive)
        {
            return Channel.GetGroupsAsync(UserName, Password, SiteID, IncludeInactive);
        }

        public AuroraOptionalField[] GetCommonOptionalFields(string UserName, string Password)
        {
            return Channel.GetCommonOptionalFields(UserName, Password);
        }

        public Task<AuroraOptionalField[]> GetCommonOptionalFieldsAsync(string UserName, string Password)
        {
            return Channel.GetCommonOptionalFieldsAsync(UserName, Password);
        }

        public AuroraOptionalField[] GetSiteOptionalFields(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetSiteOptionalFields(UserName, Password, SiteID);
        }

        public Task<AuroraOptionalField[]> GetSiteOptionalFieldsAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetSiteOptionalFieldsAsync(UserName, Password, SiteID);
        }

        public AuroraSite[] GetSites(string UserName, string Password)
        {
            return Channel.GetSites(UserName, Password);
        }

        public Task<AuroraSite[]> GetSitesAsync(string UserName, string Password)
        {
            return Channel.GetSitesAsync(UserName, Password);
        }

        public AuroraSchedule[] GetSpecificSchedules(string UserName, string Password, System.Guid SiteID, ScheduleTypes scheduleType)
        {
            return Channel.GetSpecificSchedules(UserName, Password, SiteID, scheduleType);
        }

        public Task<AuroraSchedule[]> GetSpecificSchedulesAsync(string UserName, string Password, System.Guid SiteID, ScheduleTypes scheduleType)
        {
            return Channel.GetSpecificSchedulesAsync(UserName, Password, SiteID, scheduleType);
        }

        public AuroraSchedule[] GetSchedules(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetSchedules(UserName, Password, SiteID);
        }

        public Task<AuroraSchedule[]> GetSchedulesAsync(string UserName, string Password, System.Guid SiteID)
        {
            return Channel.GetSchedulesAsync(UserName, Password, SiteID);
        }

        public AuroraSchedule SynchronizeSchedule(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule)
        {
            return Channel.SynchronizeSchedule(UserName, Password, SiteID, Schedule);
        }

        public Task<AuroraSchedule> SynchronizeScheduleAsync(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule)
        {
            return Channel.SynchronizeScheduleAsync(UserName, Password, SiteID, Schedule);
        }

        public string DeleteSchedule(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule)
        {
            return Channel.DeleteSchedule(UserName, Password, SiteID, Schedule);
        }

        public Task<string> DeleteScheduleAsync(string UserName, string Password, System.Guid SiteID, AuroraSchedule Schedule)
        {
            return Channel.DeleteScheduleAsync(UserName, Password, SiteID, Schedule);
        }

        public AuroraDoorGroupAccessLevel[] GetDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetDoorGroupAccessLevel(UserName, Password, SiteID, ControlUnitID, DoorID, GroupID, ActiveGroupsOnly);
        }

        public Task<AuroraDoorGroupAccessLevel[]> GetDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid ControlUnitID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetDoorGroupAccessLevelAsync(UserName, Password, SiteID, ControlUnitID, DoorID, GroupID, ActiveGroupsOnly);
        }

        public AuroraElevatorGroupAccessLevel[] GetElevatorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetElevatorGroupAccessLevel(UserName, Password, SiteID, BankID, FloorID, GroupID, ActiveGroupsOnly);
        }

        public Task<AuroraElevatorGroupAccessLevel[]> GetElevatorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid BankID, System.Guid FloorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetElevatorGroupAccessLevelAsync(UserName, Password, SiteID, BankID, FloorID, GroupID, ActiveGroupsOnly);
        }

        public AuroraEPlexGroupAccessLevel[] GetEPlexDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetEPlexDoorGroupAccessLevel(UserName, Password, SiteID, DoorGroupID, DoorID, GroupID, ActiveGroupsOnly);
        }

        public Task<AuroraEPlexGroupAccessLevel[]> GetEPlexDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, System.Guid DoorGroupID, System.Guid DoorID, System.Guid GroupID, bool ActiveGroupsOnly)
        {
            return Channel.GetEPlexDoorGroupAccessLevelAsync(UserName, Password, SiteID, DoorGroupID, DoorID, GroupID, ActiveGroupsOnly);
        }

        public AuroraDoorGroupAccessLevel[] UpdateDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraDoorGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateDoorGroupAccessLevel(UserName, Password, SiteID, GroupAccessLevels);
        }

        public Task<AuroraDoorGroupAccessLevel[]> UpdateDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraDoorGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateDoorGroupAccessLevelAsync(UserName, Password, SiteID, GroupAccessLevels);
        }

        public AuroraElevatorGroupAccessLevel[] UpdateElevatorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraElevatorGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateElevatorGroupAccessLevel(UserName, Password, SiteID, GroupAccessLevels);
        }

        public Task<AuroraElevatorGroupAccessLevel[]> UpdateElevatorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraElevatorGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateElevatorGroupAccessLevelAsync(UserName, Password, SiteID, GroupAccessLevels);
        }

        public AuroraEPlexGroupAccessLevel[] UpdateEPlexDoorGroupAccessLevel(string UserName, string Password, System.Guid SiteID, AuroraEPlexGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateEPlexDoorGroupAccessLevel(UserName, Password, SiteID, GroupAccessLevels);
        }

        public Task<AuroraEPlexGroupAccessLevel[]> UpdateEPlexDoorGroupAccessLevelAsync(string UserName, string Password, System.Guid SiteID, AuroraEPlexGroupAccessLevel[] GroupAccessLevels)
        {
            return Channel.UpdateEPlexDoorGroupAccessLevelAsync(UserName, Password, SiteID, GroupAccessLevels);
        }

        public AuroraPersonType[] GetPersonTypes(string UserName, string Password)
        {
            return Channel.GetPersonTypes(UserName, Password);
        }

        public Task<AuroraPersonType[]> GetPersonTypesAsync(string UserName, string Password)
        {
            return Channel.GetPersonTypesAsync(UserName, Password);
        }

        public AuroraTransactionReport GetTransactions(string UserName, string Password, AuroraTransactionReport ReportOptions)
        {
            return Channel.GetTransactions(UserName, Password, ReportOptions);
        }

        public Task<AuroraTransactionReport> GetTransactionsAsync(string UserName, string Password, AuroraTransactionReport ReportOptions)
        {
            return Channel.GetTransactionsAsync(UserName, Password, ReportOptions);
        }

        public void EndSession(string UserName, string Password)
        {
            Channel.EndSession(UserName, Password);
        }

        public Task EndSessionAsync(string UserName, string Password)
        {
            return Channel.EndSessionAsync(UserName, Password);
        }

        public void UpdatePassword(string UserName, string CurrentPassword, string NewPassword)
        {
            Channel.UpdatePassword(UserName, CurrentPassword, NewPassword);
        }

        public Task UpdatePasswordAsync(string UserName, string CurrentPassword, string NewPassword)
        {
            return Channel.UpdatePasswordAsync(UserName, CurrentPassword, NewPassword);
        }

        public bool CheckRequirePasswordChange(string UserName, string Password)
        {
            return Channel.CheckRequirePasswordChange(UserName, Password);
        }

        public Task<bool> CheckRequirePasswordChangeAsync(string UserName, string Password)
        {
            return Channel.CheckRequirePasswordChangeAsync(UserName, Password);
        }

        public AuroraDatabaseInformation GetDatabaseInformation(string UserName, string Password)
        {
            return Channel.GetDatabaseInformation(UserName, Password);
        }

        public Task<AuroraDatabaseInformation> GetDatabaseInformationAsync(string UserName, string Password)
        {
            return Channel.GetDatabaseInformationAsync(UserName, Password);
        }

        public AuroraDatabaseInformation UpdateDatabaseBackupLocation(string UserName, string Password, AuroraDatabaseInformation DatabaseBackupLocation)
        {
            return Channel.UpdateDatabaseBackupLocation(UserName, Password, DatabaseBackupLocation);
        }

        public Task<AuroraDatabaseInformation> UpdateDatabaseBackupLocationAsync(string UserName, string Password, AuroraDatabaseInformation DatabaseBackupLocation)
        {
            return Channel.UpdateDatabaseBackupLocationAsync(UserName, Password, DatabaseBackupLocation);
        }
    }
}
