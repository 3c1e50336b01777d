/*
 * Builds HoneywellApi and HoneywellClient objects for a given URL, and gives each one its own
 * typed logger from the shared logger factory. CreateApi also passes this factory into each API it
 * creates.
 */
using System;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.honeywell.module.api
{
	public class HoneywellApiFactory : IHoneywellApiFactory
	{
		private readonly ILoggerFactory _loggerFactory;
		private readonly IServiceProvider _serviceProvider;

		public HoneywellApiFactory(ILoggerFactory loggerFactory, IServiceProvider serviceProvider)
		{
			_loggerFactory = loggerFactory;
			_serviceProvider = serviceProvider;
		}

		public IHoneywellApi CreateApi(string url)
		{
			return new HoneywellApi(_loggerFactory.CreateLogger<HoneywellApi>(), this, url);
		}

		public IHoneywellClient CreateHttpClient(string url)
		{
			return new HoneywellClient(_loggerFactory.CreateLogger<HoneywellClient>(), url);
		}
	}
}
