/*
 * List request carrying only pagination, which Json.NET reads and writes under the "pagination"
 * key. The parameterless constructor leaves Pagination null.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.AccessSchedule.Commands
{
    [Name("access_schedules_list")]
    public class AccessSchedulesListArguments
    {
        public AccessSchedulesListArguments()
        {
        }

        public AccessSchedulesListArguments(Pagination pagination)
        {
            Pagination = pagination;
        }

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
