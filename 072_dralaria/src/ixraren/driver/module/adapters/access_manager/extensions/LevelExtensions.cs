using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions
{
    /// <summary>
    /// Container for <see cref="AccessLevelDescriptor"/> extension methods
    /// </summary>
    internal static class LevelExtensions
    {
        /// <summary>
        /// Generates an instance of <see cref="AccessLevelDescriptor"/> using the given <see cref="Level"/> instance. 
        /// </summary>
        /// <param name="level">The instance of <see cref="Level"/> class</param>
        /// <param name="accessPoints">The access points</param>
        internal static AccessLevelDescriptor ToDescriptor(this Level level, IEnumerable<AccessPointDescriptor> accessPoints)
        {
            // The collection initializer adds the given points to the existing AccessPoints
            // collection instead of assigning a new one. The sequence is enumerated once, here.
            return new AccessLevelDescriptor
            {
                Id = level.Uid ?? string.Empty,
                Name = level.Name ?? string.Empty,
                AccessPoints = { accessPoints }
            };
        }
    }
}
