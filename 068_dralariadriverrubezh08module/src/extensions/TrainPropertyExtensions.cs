/*
 * Reads the train unit's number as an int from the "number" key, passing 0 as the second argument.
 */
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.primitives.extension;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class TrainPropertyExtensions
    {
        public static int GetNumber(this ITrainUnit unit) => unit.Settings.Get<int>("number", 0);
    }
}
