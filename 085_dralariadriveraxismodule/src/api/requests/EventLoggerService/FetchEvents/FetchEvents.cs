/*
 * Event fetch request: Limit and Descending are set at construction or through Create. Content
 * copies them into a FetchEventsRoot, built anew on each read and sent under the event logger
 * path.
 */
namespace dralaria.driver.axis.module.api.requests.EventLoggerService.FetchEvents
{
    public record FetchEvents : EventLoggerRequest
    {
        /// <summary>
        /// Without arguments, the request asks for one event in descending order.
        /// </summary>
        public int Limit { get; private set; } = 1;
        public bool Descending { get; private set; } = true;

        public FetchEvents(int limit = 1, bool descending = true) : base(){
            Limit = limit;
            Descending = descending;
        }

        public static FetchEvents Create(int limit, bool descending)
        {
            return new FetchEvents(limit: limit, descending: descending);
        }

        public override object Content => new FetchEventsRoot(Limit, Descending);
    }
}
