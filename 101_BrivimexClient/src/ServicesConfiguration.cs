using Microsoft.Extensions.DependencyInjection;

namespace Brivimex.Client
{
    /// <summary>
    /// Упаковка конфигураций сервисов клиента из библиотеки.
    /// </summary>
    /// <remarks>
    /// Класс предназначен, когда в сервис подрузается клиент, который, в свою очередь, состоит
    /// из более одного клиента. Конфигурация сервисов всех клиентов имеет название <see cref="ServicesConfiguration"/>,
    /// и для уникализации, необходимо добавить namespace, для использования.
    /// </remarks>
    public class ServicesConfiguration : IServicesConfiguration
    {

    }
}
