namespace dralaria.driver.solderel.module.api.models.data_contracts.security
{
    /// <summary>
    /// Represents the status information of a door.
    /// </summary>
    /// <remarks>
    /// This structure contains information such as the branch name, door type, door forced alarm status, 
    /// door held alarm status, door name, door status, ID, IP address, interface hardware ID, lock status, MAC address, 
    /// make, modified date, position, reader type, and tamper failure condition.
    /// </remarks>
    public record struct DoorStatusInfo(string BranchName, int Branchid, string Door1Type, string Door2Type, int DoorForcedAlarm, bool DoorForcedCondition, int DoorHeldAlarm, bool DoorHeldCondition, string DoorName, bool DoorStatus, int ID, int IfAddress, long InterfaceHardwareId, int LockStatus, string MAC, string Make, DateTime ModifiedDate, string Position, string ReaderType, bool TamperFailureCondition)
    {
    }
}
