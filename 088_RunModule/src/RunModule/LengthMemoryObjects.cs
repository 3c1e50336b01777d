/*
 * Holds one length constant per object kind, each written as a product of two factors; every value
 * equals the matching count in CountMemoryObjects, so TIMEANDDATE is 4, CAN is 3 and all others
 * are 1.
 */
namespace RunModule
{
    static class LengthMemoryObjects 
    {
        internal const int PANEL = 1 * 1;

        internal const int PRINTER = 1 * 1;

        internal const int PSU = 1 * 1;

        internal const int MODULES = 1 * 1;

        internal const int BUI_MODULES = 1 * 1;

        internal const int BIO_DEVICES = 1 * 1;

        internal const int LOOP = 1 * 1;

        internal const int DZONES = 1 * 1;

        internal const int AZONES = 1 * 1;

        internal const int PZONES = 1 * 1;

        internal const int LOOP_DEVICES = 1 * 1;

        /// <summary>
        /// 1 * 4 evaluates to 4, the only value here above 3.
        /// </summary>
        internal const int TIMEANDDATE = 1 * 4;

        internal const int CAN = 1 * 3;

        internal const int LEDBOARD = 1 * 1;
        
    }
}
