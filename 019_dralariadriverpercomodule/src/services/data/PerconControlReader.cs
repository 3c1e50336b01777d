namespace dralaria.driver.perco.module.services.data
{
    using dralaria.boilerplate.data.enumeration;
    using dralaria.boilerplate.data.model;
    using dralaria.boilerplate.data.service;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Управлятор объектов доступа.
    /// </summary>
    internal partial class PerconControlReader : IControlReader
    {
        /// <summary>
        /// Конструктор - по умолчанию.
        /// </summary>
        /// <param name="logger">Стандартный интерфейс журнала событий <see cref="ILogger"/>.</param>
        internal PerconControlReader(ILogger logger)
        {
        }
    }
}
