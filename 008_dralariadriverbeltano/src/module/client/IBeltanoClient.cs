/*
 * Declares the gRPC client the driver uses against a Beltano server. InitializeGrpc takes the
 * address, port, certificate-validation flag and a timeout, and ConnectToServer takes a login and
 * a password. The other methods query and change nets, servers, drivers, employee groups,
 * employees, keys, photos, schedules, access levels and access points. They also pass device
 * commands and read the event log by message id, and every entity is addressed by Uuid.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;
using dralaria.driver.beltano.grpc.networkservicecore;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.beltano.module.client
{
    public interface IBeltanoClient : IDisposable
    {
        /// <summary>
        /// port is a ushort, so only 0 to 65535 can be passed; timeoutMs is an int count of
        /// milliseconds.
        /// </summary>
        Task InitializeGrpc(string address, ushort port, bool validateCertificate, int timeoutMs, CancellationToken token);
        Task ConnectToServer(string login, string password, CancellationToken token);

        Task<string> GetVersionOfServer(CancellationToken token);
        Task<LogData> GetLastEvent(LogSubjectType logSubjectType, CancellationToken token);
        /// <summary>
        /// GetEvents starts from a message id given as a long, while GetLastEvent selects by
        /// LogSubjectType.
        /// </summary>
        Task<LogData> GetEvents(long fromMessageId, CancellationToken token);

        /// <summary>
        /// Servers are listed per net Uuid, and drivers per server Uuid.
        /// </summary>
        Task<LServerInfo[]> GetServers(Uuid netUuid, CancellationToken token);
        Task<LNetInfo[]> GetNets(CancellationToken token);
        Task<LDriverFullInfo[]> GetServerDrivers(Uuid serverUuid, CancellationToken token);
        Task<LDriverFullInfo> GetDriver(Uuid driverUuid, CancellationToken token);
        Task<AcsEmployeeGroup[]> GetAcsEmployeeGroups(CancellationToken token);
        Task<AcsEmployeeSlim[]> GetAcsEmployeesByGroup(Uuid groupUuid, CancellationToken token);
        Task<AcsKeyInfo[]> GetAcsKeysForEmployee(Uuid employeeUuid, CancellationToken token);
        /// <summary>
        /// The photo comes back as raw bytes and is picked by index; SetAcsEmployeePhoto takes a
        /// matching number and the bytes.
        /// </summary>
        Task<byte[]> GetAcsEmployeePhoto(Uuid employeeUuid, int photoIndex, CancellationToken token);

        Task<AcsEmployeeGroup> AddAcsEmployeeGroup(string groupName, CancellationToken token);
        Task<Uuid> AddAcsEmployee(Uuid groupUuid, AcsEmployeeSaveData employeeData, CancellationToken token);
        Task RemoveAcsEmployee(Uuid employeeUuid, CancellationToken token);
        Task RemoveAcsEmployeeGroup(Uuid groupUuid, CancellationToken token);
        Task<Uuid> AssignAcsKeyForEmployee(Uuid employeeUuid, AcsKeySaveData data, CancellationToken token);

        Task<Uuid> AddAcsWeekSchedule(string name, AcsWeekSlim[] weeks, CancellationToken token);
        Task<Uuid> AddAcsDaySchedule(string name, RGDayIntervals intervals, CancellationToken token);
        Task<AcsDaySchedule[]> GetAcsDaySchedules(CancellationToken token);
        Task<Uuid> AddAcsAccessLevel(string name, CancellationToken token);
        /// <summary>
        /// An access point ties an access level to a driver, both given by Uuid, and the call
        /// returns the new point's Uuid.
        /// </summary>
        Task<Uuid> AddAcsAccessPoint(Uuid accessLevelUuid, Uuid driverUuid, AcsAccessPointSaveData data, CancellationToken token);

        Task<AcsAccessLevelSlimInfo[]> GetAllAccessLevels(CancellationToken token);
        Task<EmployeeShortInfo[]> GetEmployeesByAccessLevelId(Uuid accessLevelUuid, CancellationToken token);
        Task RemoveAccessLevelsFromEmployee(Uuid employeeUuid, Uuid[] accessLevelsUuids, CancellationToken token);
        /// <summary>
        /// Removing an access level also takes an array of access point Uuids.
        /// </summary>
        Task RemoveAcsAccessLevel(Uuid accessLevelUuid, Uuid[] accessPointsUuids, CancellationToken token);
        Task<AcsAccessPointSlimInfo[]> GetAcsAccessPoints(Uuid accessLevelUuid, CancellationToken token);
        Task RemoveAcsAccessPoint(Uuid accessPointUuid, CancellationToken token);
        Task<AcsAccessPointDriverInfo[]> GetAcsAccessPointDrivers(CancellationToken token);
        Task<AcsWeekScheduleFull[]> GetAcsWeekFullSchedules(CancellationToken token);

        /// <summary>
        /// The command is named by a plain string with string arguments, not by the BeltanoCommands
        /// enums, and the answer comes back as a ProcessResponse.
        /// </summary>
        Task<ProcessResponse> CallCommand(Uuid deviceUuid, string methodName, string[] methodArgs, CancellationToken token);


        Task RemoveAcsSchedule(Uuid scheduleUuid, CancellationToken token);
        Task<AcsMultiDaySchedule[]> GetAcsMultiDaySchedules(CancellationToken token);
        Task SaveAcsAccessLevel(Uuid levelUuid, AcsAccessLevelSaveData data, CancellationToken token);
        Task SaveAcsEmployee(Uuid employeeUuid, AcsEmployeeSaveData data, CancellationToken token);
        Task SetAcsEmployeePhoto(Uuid employeeUuid, int photoNumber, byte[] photo, CancellationToken token);
    }
}
