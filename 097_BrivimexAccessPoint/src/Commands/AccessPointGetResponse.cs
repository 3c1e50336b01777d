using JetBrains.Annotations;
using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.Commands
{
    /// <summary>
    /// Odpowiedź na żądanie pobrania punktu przejścia.
    /// </summary>
    [PublicAPI]
    [Name("get")]
    public class AccessPointGetResponse: EntityItem<AccessPointDto>
    {
        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointGetResponse`.
        /// </summary>
        public AccessPointGetResponse()
        {
        }

        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointGetResponse`.
        /// </summary>
        /// <param name="item">Punkt przejścia.</param>
        public AccessPointGetResponse(AccessPointDto item): base(item)
        {
        }
    }
}
