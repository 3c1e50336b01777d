/*
 * Log levels tied to protobuf names. The numbers are wire values, not a severity scale: debug is
 * 2, error is 3 and trace is 4.
 */
namespace Drivers.Ixraren.V2
{
    public enum ELogLevel {
        [global::Google.Protobuf.Reflection.OriginalName("LL_INFO")] LlInfo = 0,
        [global::Google.Protobuf.Reflection.OriginalName("LL_WARNNG")] LlWarnng = 1,
        [global::Google.Protobuf.Reflection.OriginalName("LL_DEBUG")] LlDebug = 2,
        [global::Google.Protobuf.Reflection.OriginalName("LL_ERROR")] LlError = 3,
        [global::Google.Protobuf.Reflection.OriginalName("LL_TRACE")] LlTrace = 4,
    }
}
