using Ixraren.Am;
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions
{
    /// <summary>
    /// Contains extension methods for <see cref="AccessPoint"/> object
    /// </summary>
    internal static class AccessPointExtensions
    {
        /// <summary>
        /// Yields an <see cref="AccessPointDescriptor"/> from the given <see cref="AccessPoint"/>
        /// </summary>
        internal static AccessPointDescriptor ToDescriptor(this AccessPoint accessPoint)
        {
            // A null name or uid becomes an empty string, so the descriptor never holds null.
            return new AccessPointDescriptor
            {
                Name = accessPoint.Name ?? string.Empty,
                UnitUid = accessPoint.Uid ?? string.Empty
            };
        }
    }
}
