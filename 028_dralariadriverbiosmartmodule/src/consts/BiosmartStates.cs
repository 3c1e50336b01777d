/*
 * Connection state identifiers; each string value equals its constant's name.
 */
namespace dralaria.driver.biosmart.module.consts
{
    public static class BiosmartStates
    {
        internal const string DISCONNECTED = "DISCONNECTED";
        internal const string CONNECTED = "CONNECTED";
        internal const string NOT_ATTACHED = "NOT_ATTACHED";
    }
}
