/*
 * Builds a Device tree object from a message whose source type is the device object name, and
 * throws for any other source type.
 */
namespace Dorreza.run
{
    static class Program
    {
        static SharpUtils.TreeBase createDelegate(DRAREREX.Misc.Msg msg)
        {
            if (msg.SourceType == Consts.OBJ_DEVICE)
                return new Dorreza.run.TreeObjects.Device(msg);

            throw new InvalidOperationException("Bad tree structure");
        }
    }
}
