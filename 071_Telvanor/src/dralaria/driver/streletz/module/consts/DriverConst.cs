/*
 * Holds fixed driver identity strings, millisecond delays and timeouts, a retry count and a
 * logging event id. The consts are compiled into the code that uses them, whereas LogId returns a
 * new EventId on each read.
 */
using Microsoft.Extensions.Logging;

namespace dralaria.driver.streletz.module.consts;

public static class DriverConst
   {
   public const string ASM = "dralaria.driver.streletz";
   internal const string BRAND = "TELVANOR-SPECTR";
   internal const string MODEL = "ISB Streletz-Integral API";
   public const string VERSION = "1.0.0";

   internal const int POST_INITIALIZE_RECONNECT_DELAY_MS = 5000;

   internal const int HUB_INVOKE_RETRY_COUNT = 5;
   internal const int HUB_INVOKE_RETRY_DELAY_MS = 1000;

   internal const int RECONNECT_AUTH_TIMEOUT_MS = 60000;

   internal const int RECONNECT_STABLE_POLL_MS = 200;

   internal static EventId LogId => new EventId( 150, "streletz" );
   }
