namespace Brivimex.Service
{
    /// <summary>
    /// The operations a delivery handler serves, as the operation part of an endpoint address
    /// names them, and the word logged for a refused delivery.
    /// </summary>
    public static class DeliveryHandling
    {
        public const string HandlingOperationCommand = "command";
        public const string HandlingOperationEvent = "event";
        public const string HandlingOperationQuery = "query";
        public const string HandlingOperationForbidden = "forbidden";
    }
}
