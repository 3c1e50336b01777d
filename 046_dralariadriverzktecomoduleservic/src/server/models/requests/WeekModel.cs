/*
 * Holds interval strings keyed by slot index 0 to 9, which `ScheduleModel` reads.
 */
using System.Collections.Generic;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record WeekModel(Dictionary<int, string[]> WeekSchedule);
}
