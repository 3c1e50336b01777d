/*
 * Card formats whose values equal their bit widths, 24 or 32.
 */
namespace RunModule.DeviceProtocol
{
    enum CardType
    {
        w24 = 24,
        w32 = 32
    }
}
