/*
 * Builds per-device processing objects for the BioSmart driver. Each call first resolves the
 * device's root node from the driver by uid. A consumer receives that root along with the injected
 * person and timezone providers. A control reader additionally needs the root's device logic and a
 * node that converts to a reader object.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.biosmart2.module.api;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.consts;
using dralaria.lib.driver.abstraction;
using dralaria.primitives;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.biosmart2.module.service;

internal class BioSmartDpFactory : IFactoryDataProcessor
{
	private readonly BioSmart2Driver _driver;

	private readonly ILogger<IBiosmartApi> _logger;

	private readonly IStringLocalizer _stringLocalizer;

	private readonly IDataProvider<Person> _personProvider;

	private readonly IDataProvider<Timezone> _timezoneProvider;

	public string AsmName => "dralaria.driver.biosmart2";

	public BioSmartDpFactory(BioSmart2Driver driver, ILogger<IBiosmartApi> logger, IStringLocalizer<BioSmart2Driver> stringLocalizer, IDataProvider<Person> personProvider, IDataProvider<Timezone> timezoneProvider)
	{
		_driver = driver;
		_logger = logger;
		_stringLocalizer = stringLocalizer;
		_personProvider = personProvider;
		_timezoneProvider = timezoneProvider;
	}

	public IDataConsumer CreateConsumer(string uid)
	{
		return new BioSmartDataConsumer(_driver.GetRoot(uid), _logger, _personProvider, _timezoneProvider);
	}

	public IControlReader CreateControlReader(string uid)
	{
		RootNode<IBiosmartApi> root = _driver.GetRoot(uid);
		// A root without device logic throws here, before the node lookup, so even an unknown uid
		// fails this way.
		IBiosmartApi deviceLogic = root.DeviceLogic ?? throw new CoreException("Service cannot be initialized", CoreError.Unspecified, null);
		IUnit unit = root.GetNode(uid);
		// An unknown uid returns null rather than throwing.
		if (unit == null)
		{
			return null;
		}
		// Only units that convert to a reader get a control reader from the device logic; any
		// other type is logged and yields null.
		if (BaseBioSmartObject.Create(unit) is BaseBioSmartReader baseBioSmartReader)
		{
			return deviceLogic.GetControlReader(baseBioSmartReader);
		}
		_logger.LogError(DriverConsts.LogId, "BioSmart object with uid = " + uid + " is not BaseBioSmartReader");
		return null;
	}

	public IDataProvider<TData> CreateDataProvider<TData>(string uid)
	{
		return null;
	}
}
