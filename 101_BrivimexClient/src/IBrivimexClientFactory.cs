using System.Net;

namespace Brivimex.Client
{
    /// <summary>
    /// Фабрика создания клиента <see cref="IBrivimexClient"/>.
    /// </summary>
    public interface IBrivimexClientFactory
    {
        /// <summary>
        /// Создать клиент.
        /// </summary>
        /// <param name="endpoint">Конечная точка служб.</param>
        /// <param name="login">Логин.</param>
        /// <param name="password">Пароль.</param>
        /// <returns>Клиент для работы с сервером.</returns>
        IBrivimexClient Create(IPEndPoint endpoint, string login, string password);
    }
}
