/*
 * Creates the OPC DA API objects for a root unit. The services injected at construction are
 * passed, together with the caller's settings, into each new object. GetOpcDaApi builds the base
 * API. GetEventApi and GetGrubberApi build objects on top of an IOpcDaApi, so the caller must
 * obtain that one first. Every call returns a new instance, and the factory keeps no per-call
 * state.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using AutoMapper;
using AxxOpcRcw;

using dralaria.driver.opc.da.module.api.impl;
using dralaria.driver.opc.da.module.api.interfaces;
using dralaria.driver.opc.da.module.api.models;
using dralaria.driver.opc.da.module.interfaces;

namespace dralaria.driver.opc.da.module.services
{
	/// <summary>
	/// Класс для создания экземпляров OPC DA API
	/// </summary>
	internal sealed class OpcDaApiFactory: IOpcDaApiFactory
	{
		/// <summary>
		/// The localizer is typed on OpcDaDriver, so its strings come from that class's resources.
		/// </summary>
		public OpcDaApiFactory(	ILogger<OpcDaApiFactory> logger, 
								IMapper mapper,
								AxxOpcRcw.ILogger opcCoreLogger,
								IStringLocalizer<OpcDaDriver> localizer,
								IConfigurationChangesObservable configurationChanges)
		{
			_logger = logger;
			_mapper = mapper;
			_opcCoreLogger = opcCoreLogger;
			_localizer = localizer;
			_configurationChanges = configurationChanges;
		}

		#region public methods
		public IOpcDaApi GetOpcDaApi(RootSettings settings) 
			=> new OpcDaApi(settings, _logger, _opcCoreLogger);
		public IEventApi GetEventApi(RootSettings settings, 
									 IOpcDaApi opcDaApi)
			=> new EventApi(opcDaApi, _logger, _mapper, settings, _localizer, _configurationChanges);
		public IGrubberApi GetGrubberApi(	RootSettings rootSettings,
											DownloadSettings downloadSettings,
											IOpcDaApi opcDaApi)
			=> new GrubberApi(opcDaApi, rootSettings, downloadSettings, _localizer, _logger);
		/// <summary>
		/// Disposing the factory leaves the created APIs and the injected services untouched.
		/// </summary>
		public void Dispose() {}
		#endregion

		#region private property
		private ILogger<OpcDaApiFactory> _logger;
		private IMapper _mapper;
		private AxxOpcRcw.ILogger _opcCoreLogger;
		private IStringLocalizer<OpcDaDriver> _localizer;
		private IConfigurationChangesObservable _configurationChanges;
		#endregion
	}
}
