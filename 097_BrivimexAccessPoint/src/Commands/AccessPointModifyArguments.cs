using JetBrains.Annotations;
using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.Commands
{
    /// <summary>
    /// Argumenty modyfikacji konfiguracji punktu przejścia.
    /// </summary>
    [PublicAPI]
    [Name("modify")]
    public class AccessPointModifyArguments: EntityItem<AccessPointMutationDto>
    {
        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointModifyArguments`.
        /// </summary>
        public AccessPointModifyArguments()
        {
        }

        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointModifyArguments`.
        /// </summary>
        /// <param name="item">Opis zmian.</param>
        public AccessPointModifyArguments(AccessPointMutationDto item): base(item)
        {
        }
    }
}
