/*
 * The tree's root: a "_System" unit over the subsystem's boxes, with no parent or address.
 */
using Transport;

namespace RunModule
{
    internal class RootElement : Element
    {
        internal RootElement(JSonObjects.SubSystem system)
            : base(new JSonObjects.SubUnit("_System", -1, 0, system.Boxes), 0, "AX_RBCR_CHANNEL", _systemTypePath, null)
        {
        }
    }
}
