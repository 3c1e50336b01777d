/*
 * Subscribe request holding one mode. The constructor stores a Modes member as its int value, so a
 * request built from a named member has a Mode from 0 to 7.
 */
namespace Transport.Parse
{
    [ProtoMessage(11)]
    internal sealed class ModuleSubscribe
    {
        [ProtoFieldInt(1, 7, false)]
        internal readonly int? Mode;

        internal enum Modes
        {
            FullResubsribe = 0,
            JustContinue = 1,
            RestartWithInfoAndStatus = 2,
            RestartWithStatuOnly = 3,
            Unsubscribe = 4,
            LoggerOnly = 5,
            FastConfigAndStop = 6,
            FastConfigAndContinue = 7
        }

        public ModuleSubscribe(Modes mode)
        {
            Mode = (int?)mode;
        }
    }
}
