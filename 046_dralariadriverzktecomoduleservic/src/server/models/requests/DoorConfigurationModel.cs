/*
 * Formats one door's settings as an indexed SET OPTIONS command, with the door number prefixed to
 * every key.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests
{
    internal record struct DoorConfigurationModel(int Id, int DoorId, int VerifyType, int InterTime,
        int Delay, int ActiveTz, int SensorType, int PassageModeTz) : IPushIndexedMessage
    {
        /// <summary>
        /// For example, Id 5 and DoorId 2 give "C:5:SET OPTIONS
        /// Door2VerifyType=…,Door2Intertime=…", with six comma-joined pairs.
        /// </summary>
        public string GetCommand()
            => $"C:{Id}:SET OPTIONS Door{DoorId}VerifyType={VerifyType},Door{DoorId}Intertime={InterTime},Door{DoorId}DelayOpenTime={Delay}," +
                $"Door{DoorId}ValidTZ={ActiveTz},Door{DoorId}SensorType={SensorType},Door{DoorId}KeepOpenTimeZone={PassageModeTz}";
    }
}
