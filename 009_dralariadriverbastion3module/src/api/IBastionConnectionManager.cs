using Grpc.Net.Client;

namespace dralaria.driver.bastion3.module.api
{
    /// <summary>
    /// Менеджер подключения к Bastion-3 gRPC сервису
    /// </summary>
    public interface IBastionConnectionManager : IDisposable
    {
        /// <summary>
        /// Gets gRPC канал
        /// </summary>
        GrpcChannel Channel { get; }
        
        /// <summary>
        /// Gets состояние подключения
        /// </summary>
        bool IsConnected { get; }
        
        /// <summary>
        /// Configures the connection settings
        /// </summary>
        void Configure(string ip, int port, string user, string password, bool useSsl, bool checkCertificate);
        
        /// <summary>
        /// Гарантирует наличие авторизации
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        ValueTask EnsureAuthorizedAsync(CancellationToken token);
        
        /// <summary>
        /// Выполняет выход из системы
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        ValueTask LogoutAsync(CancellationToken token);
        
        /// <summary>
        /// Сбрасывает токен авторизации, чтобы принудительно выполнить повторную авторизацию
        /// </summary>
        /// <param name="token">Токен отмены операции</param>
        ValueTask InvalidateTokenAsync(CancellationToken token = default);
    }
}
