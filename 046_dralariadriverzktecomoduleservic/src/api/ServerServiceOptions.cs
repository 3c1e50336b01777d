/*
 * Reads the service's timeout, HTTP and HTTPS ports, HTTPS switch and CVS mode and destination
 * from the injected settings. Each getter calls Get on every access with a key and a fallback
 * value, so nothing is cached here.
 */
using dralaria.primitives.poco.interfaces;
using System;

namespace dralaria.driver.zkteco.module.services.api
{
    public record ServerServiceOptions
    {
        private readonly ISettings _settings;

        public int Timeout
        {
            get
            {
                // Negative values are clamped to zero: a stored -5 reads as 0, while 30 stays 30.
                var settingsValue = _settings.Get("timeout", 10);
                return Math.Max(0, settingsValue);
            }
        }

        public int HttpPort
        {
            get => _settings.Get("http_port", 8097);
        }

        public int HttpsPort
        {
            get => _settings.Get("https_port", 8089);
        }

        public bool EnbaleHttps
        {
            get => _settings.Get("enable_https", false);
        }

        public bool CVSMode
        {
            get => _settings.Get("enable_cvs_mode", false);
        }

        public string CVSDestination
        {
            get => _settings.Get("cvs_domain", "https://localhost:8088");
        }

        internal ServerServiceOptions(ISettings settings)
        {
            _settings = settings;
        }
    }
}
