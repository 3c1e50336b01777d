/*
 * Holds the fixed identity strings of the Beltano driver module, its logging event id and the
 * names of the events it raises; SERVICE_OWNER has the same value as BeltanoTypes.ROOT.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.consts
{
    class BeltanoConsts
    {
        internal const string BRAND = "Beltano";
        internal const string MODEL = "Beltano";
        internal const string VERSION = "1.0.0";
        internal const string ASM_NAME = "dralaria.driver.beltano";
        internal const string SERVICE_OWNER = "AX_BELTANO";

        internal static EventId LogId = new EventId(161, "Beltano");
    }
    class BeltanoEvents
    {
        internal const string ACCESS_IN = "ACCESS_IN";
        internal const string ACCESS_OUT = "ACCESS_OUT1";
        internal const string COMMAND_SENDED = "COMMAND_SENDED";

    }

}
