/*
 * Pass directions; Out is 1 and In is 2, the reverse of AutoPass.
 */
namespace RunModule.DeviceProtocol
{
    enum Direction
    {
        Undefined = 0,
        Out = 1,
        In = 2,
        Unknown = 3
    }
}
