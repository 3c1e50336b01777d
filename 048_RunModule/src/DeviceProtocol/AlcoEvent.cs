/*
 * Reports a breathalyzer event under the single action ALCO_DONE, with a text chosen by the high
 * nibble of ExtCmnd.
 */
using System.Collections.Generic;
using RunModule.norrinix_run.Properties;

namespace RunModule.DeviceProtocol
{
    class AlcoEvent : DevEventBase
    {
        internal override IEnumerable<string> GetEventAction()
        {
            yield return "ALCO_DONE";
        }

        internal override string GetEventInfo()
        {
            // Reads the low nibble of byte 25 and both nibbles of byte 26 as decimal digits: 0x00,
            // 0x42 gives 0.42.
            var alcoVal = ((100 * (Packet.UserData[25] & 15)) + (10 * (Packet.UserData[26] >> 4)) + (Packet.UserData[26] & 15)) / 100f;
            // The high nibble selects the text; ExtCmnd 0x72 gives 7, so the reading is appended.
            // Values outside 1 to 9 give an empty string.
            switch (ExtCmnd >> 4)
            {
                case 1:
                    return Resources.DingoInclusion;
                case 2:
                    return Resources.DingoShutDown;
                case 3:
                    return Resources.DingoAutoPowerOff;
                case 4:
                    return Resources.DingoReady;
                case 5:
                    return Resources.DingoLowExhalation;
                case 6:
                    return Resources.DingoAnalysisStarted;
                case 7:
                case 8:
                    return Resources.DingoAnalysisComplete + alcoVal.ToString();
                case 9:
                    return Resources.DingoStandbyMode;
                default:
                    return "";
            }
        }
    }
}
