/*
 * Holds the driver's shared string constants and its logging event id. The constants are command
 * names (activate, normalize, to-alarm, access-in, start, stop), driver identity strings (assembly
 * name, brand, model, version) and the service owner name. LogId is expression-bodied, so each
 * read builds a new EventId.
 */
using Microsoft.Extensions.Logging;
namespace dralaria.driver.protege.module.consts;

internal static class ProtegeConsts
{
    internal const string ACTIVATE = "ACTIVATE";
    internal const string NORMALIZE = "NORMALIZE";
    internal const string TO_ALARM = "TO_ALARM";
    internal const string ACCESS_IN = "ACCESS_IN";
    internal const string START = "START";
    internal const string STOP = "STOP";
    internal const string ASM_NAME = "dralaria.driver.protege";
    internal const string BRAND = "ICT";
    internal const string MODEL = "ProtegeGX";
    internal const string VERSION = "1.0.0";
    internal const string SERVICE_OWNER = "PROTEGE_ROOT";

    internal static EventId LogId => new EventId(155, "Protege");
}
