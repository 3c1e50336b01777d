/*
 * Declares the driver's name, a compile-time constant string.
 */
namespace Brivimex.Driver.NC8K;

public class ControllerAPI
{
    public const string Name = "nc8k";
}
