using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.selnora.module.interfaces;

/// <summary>
/// Обработчик роутуемых очередью фид-сообщений
/// </summary>
public interface IMessageConsumer
{
    /// <summary>
    /// Обработать сообщение
    /// </summary>
    /// <typeparam name="T">Тип содержимого сообщения</typeparam>
    /// <param name="data">Содержимое сообщения</param>
    /// <param name="rootUid">Root uid</param>
    /// <param name="token">Токен отмены выполнения</param>
    Task ProcessMessage<T>(T data, string rootUid, CancellationToken token);
}//IMessageConsumer
