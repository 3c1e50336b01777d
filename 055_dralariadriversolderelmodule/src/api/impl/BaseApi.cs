using dralaria.driver.solderel.module.api.interfaces;

using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl
{
    /// <summary>
    /// Base class for API implementations, providing common functionalities.
    /// </summary>
    public class BaseApi
    {
        /// <summary>
        /// Gets the IWebServiceApi instance.
        /// </summary>
        protected IWebServiceApi Api { get; private set; }

        /// <summary>
        /// Gets the ILogger instance.
        /// </summary>
        protected ILogger Logger { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseApi"/> class.
        /// </summary>
        /// <param name="api">The IWebServiceApi instance.</param>
        /// <param name="logger">The ILogger instance.</param>
        public BaseApi(IWebServiceApi api, ILogger logger)
        {
            // Api and Logger are set only in this constructor. The private setters keep derived
            // classes from replacing them, and both values are stored as given, without checks.
            Api = api;
            Logger = logger;
        }
    }
}
