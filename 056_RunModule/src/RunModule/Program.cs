/*
 * Holds one global debug flag, set to false.
 */
using dralaria.driver.adapter.abstractions;
using dralaria.primitives.poco.interfaces.messages;

namespace RunModule
{
    internal static class Program
    {
        internal static readonly bool DEBUG = false;
    }
}
