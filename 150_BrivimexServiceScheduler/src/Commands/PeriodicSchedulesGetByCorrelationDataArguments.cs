/*
 * Arguments of schedules_get_by_correlation_data, holding the correlation data to match against.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using Newtonsoft.Json;
    using System.Json.Serialization;

    [Name("schedules_get_by_correlation_data")]
    public class PeriodicSchedulesGetByCorrelationDataArguments : EntityCorrelationData
    {
        /// <summary>
        /// Serializes any value with ToJson and stores the result as CorrelationData, so callers
        /// can pass a typed object instead of JSON.
        /// </summary>
        public static PeriodicSchedulesGetByCorrelationDataArguments Create<TData>(TData data)
            => new PeriodicSchedulesGetByCorrelationDataArguments
            {
                CorrelationData = data.ToJson()
            };

        public PeriodicSchedulesGetByCorrelationDataArguments() : base()
        { }
    }
}
