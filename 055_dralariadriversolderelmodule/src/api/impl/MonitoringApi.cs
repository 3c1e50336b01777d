/*
 * Reads events from the SoldeRel web service for monitoring, both alarm log entries and attendance
 * records for one branch and company, each requested from a given ID. Each raw record becomes a
 * SoldeRelEvent with its ID, element type, location, description and time. GetLastAlarmId returns
 * the maximum alarm log ID as the service reports it. When a web call fails, the methods return an
 * empty event list together with that call's error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl
{
    public sealed class MonitoringApi : BaseApi, IMonitoringApi
    {
        public MonitoringApi(IWebServiceApi api, ILogger logger)
            : base(api, logger)
        {
        }

        /// <summary>
        /// Passes the service's result straight through, without logging or mapping.
        /// </summary>
        public Task<IApiResult<long>> GetLastAlarmId(CancellationToken token)
        {
            return Api.GetMaxAlarmLogIdAsync(token);
        }

        public async Task<IApiResult<IEnumerable<SoldeRelEvent>>> GetAlarms(long lastID, CancellationToken token)
        {
            var alarmsApiResult = await Api.GetNextAlarmAsync(lastID, token);

            if (!alarmsApiResult.Success)
            {
                return new ApiResult<IEnumerable<SoldeRelEvent>>(Array.Empty<SoldeRelEvent>(), alarmsApiResult);
            }

            return new ApiResult<IEnumerable<SoldeRelEvent>>
            (
                alarmsApiResult.Result.AlarmLogMax
                               .Select
                               (
                                   x => new SoldeRelEvent()
                                   {
                                       EventId      = x.AlarmLogId,
                                       InternalType = getInternalType(x.DoorName, x.InputName, x.OutputName, x.ControllerName),
                                       Where        = x.DoorName ?? x.InputName ?? x.OutputName ?? x.ControllerName,
                                       What         = x.AlarmName,
                                       When         = x.AlarmTime
                                   }
                               )
            );
        }

        public async Task<IApiResult<IEnumerable<SoldeRelEvent>>> GetAttendanceData(long lastId, int branchId, int companyId, CancellationToken token)
        {
            // lastId is passed to the service unchanged, together with two empty strings.
            var attendanceApiResult = await Api.GetAttendanceDataAsync(companyId, branchId, "", "", lastId, token);

            if (!attendanceApiResult.Success)
            {
                return new ApiResult<IEnumerable<SoldeRelEvent>>(Array.Empty<SoldeRelEvent>(), attendanceApiResult);
            }

            // One employee search is made for each attendance record, so a batch of N records
            // costs N+1 web calls.
            var events = new List<SoldeRelEvent>(attendanceApiResult.Result.Length);

            foreach (var attendance in attendanceApiResult.Result)
            {
                var searchModel = new EmployeeToSearch()
                {
                    BranchId = branchId,
                    CompanyId = companyId,
                    EmployeeId = attendance.EmployeeId
                };
                var employeeApiResult = await Api.GetEmployeeSearchAsync(searchModel, token);

                // A failed lookup throws away every event already built in this batch, not just
                // the current one.
                if (!employeeApiResult.Success)
                {
                    return new ApiResult<IEnumerable<SoldeRelEvent>>(Array.Empty<SoldeRelEvent>(), employeeApiResult);
                }

                // Only the first search match supplies the employee name used as Who.
                var employee = employeeApiResult.Result.FirstOrDefault();

                events.Add
                (
                    new SoldeRelEvent()
                    {
                        EventId      = attendance.ID,
                        InternalType = "DRALARIA_SOLDEREL_READER",
                        What         = attendance.EventType,
                        Who          = employee.EmpName,
                        Where        = attendance.ReaderName,
                        When         = attendance.EventTime
                    }
                );
            }

            return new ApiResult<IEnumerable<SoldeRelEvent>>(events);
        }

        /// <summary>
        /// Maps the first non-null name to its element type, falling back to the bare
        /// "DRALARIA_SOLDEREL" type when all four are null.
        /// </summary>
        private string getInternalType(string door, string input, string output, string controller) =>
            door is not null
                ? "DRALARIA_SOLDEREL_DOOR"
                : input is not null
                    ? "DRALARIA_SOLDEREL_INPUT"
                    : output is not null
                        ? "DRALARIA_SOLDEREL_OUTPUT"
                        : controller is not null
                            ? "DRALARIA_SOLDEREL_CONTROLLER"
                            : "DRALARIA_SOLDEREL";

        /// <summary>
        /// Holds nothing of its own to release; the shared web service client is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
