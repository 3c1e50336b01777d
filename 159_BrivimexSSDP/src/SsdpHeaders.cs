/*
 * Names of the SSDP headers. SsdpMessage uses them as keys into its case-insensitive header
 * dictionary, and writes them in this spelling when a property adds the entry.
 */
namespace Brivimex.SSDP
{
    public static class SsdpHeaders
    {
        public const string HOST = "HOST";
        public const string MAN = "MAN";
        public const string MX = "MX";
        public const string ST = "ST";
        public const string CACHE_CONTROL = "CACHE-CONTROL";
        public const string DATE = "DATE";
        public const string EXT = "EXT";
        public const string LOCATION = "LOCATION";
        public const string SERVER = "SERVER";
        public const string USN = "USN";
        public const string NT = "NT";
        public const string NTS = "NTS";
    }
}
