/*
 * Holds the numeric result codes used in replies and turns a code into readable text through a
 * localizer, with the plain number as fallback.
 */
using Microsoft.Extensions.Localization;

namespace dralaria.driver.vanderbilt.module.impl
{
    internal static class ErrorCode
    {
        internal const uint OK = 0;
        internal const uint BAD_DATA_IN_REQUEST_HEADER = 0xA0;
        internal const uint RCT_NO_RESOURCES = 0xA1;
        internal const uint MESSAGE_NOT_SUPPORTED = 0xA2;
        internal const uint INVALID_SPT_ACCOUNT_CODE = 0xA3;
        internal const uint INVALID_SESSION_ID = 0xA4;
        internal const uint INVALID_SPT_SEQ_NO = 0xA5;
        internal const uint INVALID_RCT_SEQ_NO = 0xA6;

        internal static bool Parse(IStringLocalizer localizer, int err, out string result)
        {
            // The key is built from the decimal value and lowercased, so 0xA0 becomes
            // "errorcode_160". The decimal text of the number is used when the localizer is null
            // or gives no entry. It always returns true.
            result = localizer?[$"ERRORCODE_{err}".ToLower()]?.Value ?? err.ToString();
            return true;
        }
    }
}
