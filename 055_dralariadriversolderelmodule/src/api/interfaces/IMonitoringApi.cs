/*
 * Reads alarms and attendance records by id. GetLastAlarmId returns a single id. The other two
 * calls take the last id seen, and attendance is also narrowed by branch and company ids.
 */
namespace dralaria.driver.solderel.module.api.interfaces;

using dralaria.driver.solderel.module.api.models;

public interface IMonitoringApi : IDisposable
{
    Task<IApiResult<long>> GetLastAlarmId(CancellationToken token);
    Task<IApiResult<IEnumerable<SoldeRelEvent>>> GetAlarms(long lastID, CancellationToken token);
    Task<IApiResult<IEnumerable<SoldeRelEvent>>> GetAttendanceData(long lastId, int branchId, int companyId, CancellationToken token);
}
