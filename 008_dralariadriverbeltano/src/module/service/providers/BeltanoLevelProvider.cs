using dralaria.boilerplate.data.service;
using dralaria.driver.beltano.module.api;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.data.model;

namespace dralaria.driver.beltano.module.service.providers
{

    public partial class BeltanoLevelProvider : IDataProvider<Level>
    {
        /// <summary>
        /// Both arguments are accepted but not stored, so the provider keeps no reference to the
        /// API or logger.
        /// </summary>
        public BeltanoLevelProvider(
          IBeltanoApi api,
          ILogger logger
          )
        {
        }
    }
}
