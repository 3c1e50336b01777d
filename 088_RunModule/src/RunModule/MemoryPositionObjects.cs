/*
 * Gives a fixed starting position for each object kind; the constants are not declared in value
 * order, so sorted by value TIMEANDDATE at 16 falls between PANEL at 0 and CAN at 80.
 */
namespace RunModule
{
    static class MemoryPositionObjects 
    {
        internal const int PANEL = 0;
        internal const int CAN = 80;
        internal const int PRINTER = 128;
        internal const int PSU = 144;
        internal const int MODULES = 160;
        internal const int BUI_MODULES = 320;
        internal const int LEDBOARD = 576;       
        internal const int BIO_DEVICES = 1088;
        internal const int LOOP = 2368;
        internal const int DZONES = 2432;
        internal const int AZONES = 3456;
        internal const int PZONES = 4480;
        internal const int LOOP_DEVICES = 5504;
        internal const int TIMEANDDATE = 16;
    }         
}
