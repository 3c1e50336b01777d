/*
 * String names for device states, kept as internal constants under a public static class.
 */
namespace Dorreza.run.Protocol
{
    public static class StateInfo
    {
        internal const string Error = "Erorr";
        internal const string Preperation = "Prep";
        internal const string Ready = "Ready";
        internal const string Alarm = "Alarm";
        internal const string AlarmFin = "AlarmFin";
    }
}
