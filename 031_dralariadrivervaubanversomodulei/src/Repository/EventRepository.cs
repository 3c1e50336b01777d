/*
 * Keeps, per device index, the time of the last handled event in the LastEvents table of a
 * VaubanContext. GetLastEventTime reads it, and UpdateLastEventTime inserts or updates it and
 * saves at once. Both methods catch every exception and log it, so a failing store never reaches
 * the caller. When there is no stored time or the read fails, the current local time is returned
 * instead.
 */
using System;
using System.Linq;
using System.Text.Json;
using dralaria.driver.vauban_verso.module.impl.Communication.Responses;
using dralaria.driver.vauban_verso.module.impl.Repository.Models;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.vauban_verso.module.impl.Repository
{
    internal class EventRepository : IEventRepository
    {
        private readonly ILogger _logger;
        private readonly VaubanContext _dbContext;

        public EventRepository(ILogger logger , VaubanContext dbContext)
        {
            _logger = logger;
            _dbContext = dbContext;
        }

        /// <summary>
        /// A missing row and a failed query both give DateTime.Now. A caller therefore cannot tell
        /// "never stored" from "stored just now".
        /// </summary>
        public DateTime GetLastEventTime(string deviceIndex)
        {
            try
            {
                // FirstOrDefault takes the first matching row. If the same device index was stored
                // twice, any later rows are ignored.
                var lastEvent = _dbContext.LastEvents.FirstOrDefault(x => x.DeviceIndex == deviceIndex);

                if (lastEvent == null)
                {
                    return DateTime.Now;
                }

                return lastEvent.LastEventDateTime;
            }
            catch (Exception e)
            {
                _logger.LogError($"GetLastEvent error - {e.Message} ||| {e.InnerException}");
                // Same fallback as the missing-row case, so a database error makes the caller
                // start from the present moment.
                return DateTime.Now;
            }
        }

        public void UpdateLastEventTime(DateTime lastEventDate, string deviceIndex)
        {
            try
            {
                // The entity comes from the same context that is saved below. Assigning its
                // property is therefore enough for SaveChanges to write the update.
                var lastEvent = _dbContext.LastEvents.FirstOrDefault(x => x.DeviceIndex == deviceIndex);

                if (lastEvent == null)
                {
                    _dbContext.Add(new LastEvent{DeviceIndex = deviceIndex , LastEventDateTime = DateTime.Now});
                }
                else
                {
                    lastEvent.LastEventDateTime = lastEventDate;
                }

                // Commits the insert or the update right away. Nothing is buffered between calls.
                _dbContext.SaveChanges();
            }
            catch (Exception e)
            {
                _logger.LogError($"GetLastEvent error - {e.Message} ||| {e.InnerException}");
            }
        }
    }
}
