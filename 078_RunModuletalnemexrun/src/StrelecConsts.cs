/*
 * Holds one ushort port constant, 2257.
 */
namespace RunModule.talnemex_run
{
    internal static class StrelecConsts
    {
        internal const ushort PORT = 2257;
    }
}
