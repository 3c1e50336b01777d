using System;
using System.Threading;
using System.Threading.Tasks;
using Brivimex.Service;

namespace Brivimex.Client
{
    /// <summary>
    /// Интерфейс клиента brivimex.
    /// </summary>
    public interface IBrivimexClient : IDisposable
    {
        /// <summary>
        /// Контекст соединения.
        /// </summary>
        IServiceContext Context { get; }

        /// <summary>
        /// Подключен ли клиент к серверу.
        /// </summary>
        bool IsConnected { get; }
        
        /// <summary>
        /// Подключиться к серверу.
        /// </summary>
        /// <param name="timeout">Таймаут соединения.</param>
        /// <param name="cancellationToken">Токен для отмены операции.</param>
        Task Connect(TimeSpan? timeout = null, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Поставщик служб.
        /// </summary>
        IServiceProvider Services { get; }

        /// <summary>
        /// Коллекция клиентов для сервисов на сервере brivimex.
        /// </summary>
        IBrivimexClients Clients { get; }
    }
}
