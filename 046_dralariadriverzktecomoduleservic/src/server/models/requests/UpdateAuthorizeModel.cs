/*
 * Produces a `DATA UPDATE userauthorize` command that links a user Pin to a timezone and a level,
 * optionally scoped to a device.
 */
namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct UpdateAuthorizeModel(int Id, int UserId, string TimezoneId, int Level, int? DeviceId = null) : IPushIndexedMessage
    {
        public int Id { get; set; } = Id;
        public int UserId { get; set; } = UserId;
        public string TimezoneId { get; set; } = TimezoneId;
        public int Level { get; set; } = Level;
        public int? DeviceId { get; set; } = DeviceId;
        public string GetCommand()
        {
            // `Level` is written under `AuthorizeDoorId`, and `DevID` is appended, with its
            // leading tab, only when `DeviceId` has a value.
            return $"C:{Id}:DATA UPDATE userauthorize Pin={UserId}\tAuthorizeTimezoneId={TimezoneId}\t" +
                   $"AuthorizeDoorId={Level}" + (!DeviceId.HasValue ? "" : $"\tDevID={DeviceId}");
        }
    }
}
