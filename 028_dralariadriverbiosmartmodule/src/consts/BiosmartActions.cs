/*
 * Five action identifiers whose string values equal their constant names; they are internal, so
 * only this assembly sees them.
 */
namespace dralaria.driver.biosmart.module.consts
{
    public static class BiosmartActions
    {
        internal const string SET_TIME = "SET_TIME";
        internal const string INITIALIZE = "INITIALIZE";
        internal const string RESET = "RESET";
        internal const string BEGIN_READ_CARD = "BEGIN_READ_CARD";
        internal const string END_READ_CARD = "END_READ_CARD";
    }
}
