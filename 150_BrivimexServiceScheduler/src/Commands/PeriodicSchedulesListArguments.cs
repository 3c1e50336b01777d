/*
 * Arguments of schedules_list, holding only pagination; unlike the other command arguments it
 * derives from no base class.
 */
namespace Brivimex.Service.Scheduler.Commands
{
    using Newtonsoft.Json;

    [Name("schedules_list")]
    public class PeriodicSchedulesListArguments
    {
        public PeriodicSchedulesListArguments()
        { }

        /// <summary>
        /// Stores the given pagination; the parameterless constructor leaves it at its default
        /// value.
        /// </summary>
        public PeriodicSchedulesListArguments(Pagination pagination) : base()
            => Pagination = pagination;

        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }
    }
}
