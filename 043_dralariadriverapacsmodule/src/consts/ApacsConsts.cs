/*
 * Holds fixed identity strings, URL parts and the logging event id for the APACS driver.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.apacs.module.consts
{
    internal static class ApacsConsts
    {
        internal const string BRAND = "AAM SYSTEMS";
        internal const string MODEL = "APACS";
        internal const string VERSION = "1.0.0";
        internal const string ASM_NAME = "dralaria.driver.apacs";
        /// <summary>
        /// Needs five format arguments; {0} and {1} sit in the host and port positions.
        /// </summary>
        internal const string BASE_URL_TEMPLATE = "http://{0}:{1}/{2}/{3}/{4}/";
        internal const string WDM_VER = "v1";
        internal const string SUBSYSTEM = "webapi";
        internal const string WEBAPI_VER = "v3";
        internal const string FEATURE_PROFILE = "TApcCustomFeature_DRAREREX_Test";
        /// <summary>
        /// Builds a new EventId 148, named by MODEL, on every read.
        /// </summary>
        internal static EventId LogId => new EventId(148, MODEL);
    }
}
