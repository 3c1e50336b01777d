/*
 * Base for event logger requests, sharing the /vapix/eventlogger service path; derived records
 * override Content to provide the body.
 */
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.EventLoggerService
{
    public record EventLoggerRequest : IAxisBaseRequest
    {
        public string Service => "/vapix/eventlogger";
        private readonly object content;

        public virtual object Content => content;
    }
}
