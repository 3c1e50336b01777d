/*
 * Formats an indexed GET OPTIONS command that reads four settings of the door at LockAddress.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct DoorOptionsModel(int Id, int LockAddress) : IPushMessage
    {
        /// <summary>
        /// LockAddress fills the "Door{n}" prefix of every key.
        /// </summary>
        public string GetCommand()
            => $"C:{Id}:GET OPTIONS Door{LockAddress}ValidTZ,Door{LockAddress}CloseAndLock,Door{LockAddress}InTimeAPB,Door{LockAddress}VerifyType";
    }
}
