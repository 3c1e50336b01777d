/*
 * Kinds of change to the configuration, plus completion and disposal markers.
 */
namespace RunModule.DeviceProtocol
{
    enum ChangesType
    {
        DRA = 0,
        TZBindChanged = 1,
        APRemoved = 2,
        APAdded = 3,
        TZAdded = 4,
        TZRemoved = 5,
        Done = 6,
        Disposed = 7
    }
}
