/*
 * Parameter names: a Wiegand type key, a common section name, and four Wiegand format values.
 */
namespace RunModule
{
    static class ExtParams
    {      
        internal const string NORRINIX_WIEGAND = "norrinix_wtype";
        internal const string COMMON = "Common";

        internal const string W26 = "w26";
        internal const string W26_FIX = "w26fix";
        internal const string W34 = "w34";
        internal const string W34_FIX = "w34fix";
    }
}
