using Microsoft.Extensions.DependencyInjection;
using MediatR;
using dralaria.driver.adapter.abstractions;

namespace dralaria.driver.adapter.services
{
    /// <summary>
    /// Currently registers nothing.
    /// </summary>
    public static class Services
    {
        #region register method

        #endregion
    }
}
