using JetBrains.Annotations;
using Brivimex.AccessPoint.Dto;

namespace Brivimex.AccessPoint.Commands
{
    /// <summary>
    /// Odpowiedź na zdarzenie żądania modyfikacji punktu przejścia.
    /// </summary>
    [PublicAPI]
    [Name("modify")]
    public class AccessPointModifyResponse: EntityModification<AccessPointDto>
    {
        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointModifyResponse`.
        /// </summary>
        public AccessPointModifyResponse()
        {
        }

        /// <summary>
        /// Inicjalizuje nową instancję `AccessPointModifyResponse`.
        /// </summary>
        /// <param name="current">Nowy punkt przejścia.</param>
        /// <param name="old">Poprzedni punkt przejścia.</param>
        public AccessPointModifyResponse(AccessPointDto current, AccessPointDto old)
        {
            // Current is the state after the change and Old the state before it; swapping the
            // arguments would swap them in the reply.
            Current = current;
            Old = old;
        }
    }
}
