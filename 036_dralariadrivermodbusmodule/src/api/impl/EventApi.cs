/*
 * Turns the device and register tree into a stream of models. Handle first marks each device
 * connected and registers its registers for polling, then yields whatever the queued read handlers
 * produce. Registers are grouped two ways: by register range in _rangeRegisters, and by polling
 * interval in _polling, where each PeriodicHandlers writes handlers into the shared channel.
 * Handle drains that channel one handler at a time, holding control of the Modbus API while each
 * handler runs. Once Handle has subscribed this object, the NodeIsAdded, NodeIsRemoved and
 * NodeIsChanged callbacks keep both groupings in step through add and delete.
 */
using dralaria.boilerplate.common.@extension;
using dralaria.driver.modbus.module.api.interfaces;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.consts;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Channels;

namespace dralaria.driver.modbus.module.api.impl;

sealed internal class EventApi(IUnit root, IModbusApi modbusApi, IOptions<ModbusOptions> options, IConfigurationChangesObservable configurationChanges, IStringLocalizer localizer, ILogger logger, CancellationToken token) : IEventApi
{
	private readonly IUnit _root = root;
	private readonly IModbusApi _modbusApi = modbusApi;
	private readonly IOptions<ModbusOptions> _options = options;
	private readonly IConfigurationChangesObservable _configurationChanges = configurationChanges;
	private readonly IStringLocalizer _localizer = localizer;
	private readonly ILogger _logger = logger;
	private readonly CancellationToken _token = token;
	/// <summary>
	/// A full channel takes no more handlers until Handle reads one.
	/// </summary>
	private readonly Channel<IStreamHandler<IIxrarenModel>> _channel = Channel.CreateBounded<IStreamHandler<IIxrarenModel>>(100);
	/// <summary>
	/// Holds one PeriodicHandlers per polling interval, with each handler stored under its
	/// register's uid.
	/// </summary>
	private readonly IDictionary<uint, PeriodicHandlers> _polling = new Dictionary<uint, PeriodicHandlers> ();
	/// <summary>
	/// Maps each range key to the registers sharing it, by uid. Bit handlers are given the inner
	/// dictionary of their range.
	/// </summary>
	private readonly ConcurrentDictionary<RegisterRange, ConcurrentDictionary<string, IRegisterUnit>> _rangeRegisters = new ();

	public async IAsyncEnumerable<IIxrarenModel> Handle([EnumeratorCancellation] CancellationToken token)
	{
		// Subscribing lets configuration changes reach this object, and the subscription is
		// disposed when the enumeration ends.
		using var disposable = _configurationChanges.Subscribe(this);
		foreach (var device in _root.GetNodes().OfType<IDeviceUnit>())
		{
			// States and the event are yielded only when SetState reports Changed.
			var model = device.SetState("CONNECTED", _localizer);
			if (model.Changed)
			{
				yield return model.States;

				yield return model.Event;
			}

			foreach (var register in device.GetNodes().OfType<IRegisterUnit>())
			{
				add(device, register);
			}
		}
		await foreach (var handler in _channel.Reader.ReadAllAsync(token))
		{
			if (token.IsCancellationRequested)
			{
				break;
			}

			// Control is released only after all of this handler's results have been yielded.
			using var cancel = await _modbusApi.GetControl(false, token);

			await foreach (var result in handler.Handle(token))
			{
				yield return result;
			}
		}
	}
	public void NodeIsAdded(IUnit root, IUnit parent, IUnit unit)
	{
		// In all three callbacks, Flush on the channel reader runs before any register sets or
		// polling handlers are touched.
		_channel.Reader.Flush();
		foreach (var node in unit.GetNodes())
		{
			// Registers among the added unit's nodes are added only when that unit's parent is a
			// device.
			if (parent is IDeviceUnit device && node is IRegisterUnit register)
			{
				add(device, register);
			}
		}
	}
	public void NodeIsRemoved(IUnit root, IUnit unit)
	{
		_channel.Reader.Flush();
		foreach (var node in unit.GetNodes())
		{
			if (node is IRegisterUnit register)
			{
				delete(register.PollingInterval, register.Uid);
			}
		}
	}
	public void NodeIsChanged(IUnit root, IUnit unit, IDictionary<string, (object old, object curr)> changes)
	{
		if (unit is not IRegisterUnit register)
		{
			return;
		}

		// Only a polling_interval change moves the register. Other changes leave its handlers as
		// they are.
		if (changes.TryGetValue("polling_interval", out var change) is false)
		{
			return;
		}

		// The owning device is the node that has this uid as a child. A register with no device
		// parent is ignored.
		if (root.GetNode(x => x.GetChild(unit.Uid) is not null) is not IDeviceUnit device)
		{
			return;
		}

		_channel.Reader.Flush();

		// The old interval locates the existing entries. For example, going from 1000 to 250
		// deletes the uid under 1000, and add then files it under the current interval, 250.
		var interval = Convert.ToUInt32(change.old);
		delete(interval, register.Uid);
		add(device, register);
	}

	//	Internals.

	private void add(IDeviceUnit device, IRegisterUnit register)
	{
		var (start, length) = register.GetRegisterRange(_options.Value);
		var space = (ushort)register.GetRegisterSpace();
		// The range key includes the polling interval, so registers at the same addresses polled
		// at different intervals get separate register sets; spaces lie 100,000 apart, so no
		// address of one space meets another's.
		var range = new RegisterRange(space * 10 + start, length, register.PollingInterval);
		// The first register with a key creates the set, and later ones join that same dictionary.
		if (_rangeRegisters.TryGetValue(range, out var registers) is false)
		{
			registers = new ConcurrentDictionary<string, IRegisterUnit>()
			{
				[register.Uid] = register,
			};
			_rangeRegisters[range] = registers;
		}
		else
		{
			registers[register.Uid] = register;
		}
		
		// Coils and discrete inputs get a bit handler over the whole range set, reading from the
		// range start. Input and holding registers get a word handler for that one register.
		IStreamHandler<IIxrarenModel> handler = register switch
		{
			ICoilUnit coil => new BitRegistersHandler (new ReadCoilHandler (_modbusApi, device, start), registers, _localizer, _logger),
			IDiscreteInputUnit discrete => new BitRegistersHandler (new ReadDiscreteHandler (_modbusApi, device, start), registers, _localizer, _logger),
			IInputUnit input => new WordRegisterHandler(new ReadInputHandler (_modbusApi, device, input), input, _localizer, _logger),
			IHoldingUnit holding => new WordRegisterHandler (new ReadHoldingHandler (_modbusApi, device, holding), holding, _localizer, _logger),
			_ => null
		};
		if (handler is null)
		{
			_logger.LogWarning(Driver.LogId, "Failed to add polling handler. Unknown register type. Type: {0}", register.InternalType);
			return;
		}
		var interval = register.PollingInterval;
		// An existing interval entry just gains the handler. Only a newly created entry is
		// started.
		if (_polling.TryGetValue(interval, out var periodic))
		{
			periodic.AddHandler(register.Uid, handler);
		}
		else
		{
			periodic = new PeriodicHandlers (_channel.Writer, interval, _logger);
			periodic.AddHandler(register.Uid, handler);
			_polling[interval] = periodic;
			_logger.LogDebug(Driver.LogId, "Polling handlers was added. Interval: {0}", interval);
			
			// The loop runs on the constructor's token, not the token passed to Handle.
			periodic.Handle(_token);
		}
	}
	private void delete(uint interval, string uid)
	{
		var register = _root.GetNode(uid) as IRegisterUnit;											//	Сама удалённая регистр уже нет в пространстве.
		// When the register is no longer in the tree, its range cannot be computed, so the range
		// holding its uid is looked up among the known ranges instead.
		if (register is not null)
		{
			var (start, length) = register.GetRegisterRange(_options.Value);
			var space = (ushort)register.GetRegisterSpace();
			// This is the same key as in add, but built with the interval passed in, so after an
			// interval change the register is found under its old key.
			var range = new RegisterRange(space * 10 + start, length, interval);
			if (_rangeRegisters.TryGetValue(range, out var registers) is true)
			{
				registers.Remove(uid, out _);
				if (registers.IsEmpty is true && _rangeRegisters.Remove(range, out _))
				{
					_logger.LogDebug(Driver.LogId, "Register range was removed. Range: {0}", range);
				}
			}
			else
			{
				_logger.LogWarning(Driver.LogId, "Failed to remove register from the range. Uid: {0}. Range: {1}", uid, range);
			}
		}
		else
		{
			// Every range set is searched for the uid, and each set left empty is dropped.
			foreach (var pair in _rangeRegisters)
			{
				if (pair.Value.TryRemove(uid, out _) && pair.Value.IsEmpty && _rangeRegisters.TryRemove(pair.Key, out _))
				{
					_logger.LogDebug(Driver.LogId, "Register range was removed. Range: {0}", pair.Key);
				}
			}
		}	

		// An interval with no handlers left is dropped, so a later add with that interval creates
		// and starts a new PeriodicHandlers.
		if (_polling.TryGetValue(interval, out var periodic) is true)
		{
			periodic.RemoveHandler(uid);
			if (periodic.Handlers.Any() is false && _polling.Remove(interval) is true)
			{
				_logger.LogDebug(Driver.LogId, "Polling handlers was removed. Interval: {0}", interval);
			}
		}
		else
		{
			_logger.LogWarning(Driver.LogId, "Failed to remove polling handler. Handlers with the interval is not found. Interval: {0}. Uid: {1}", interval, uid);
		}
	}
	/// <summary>
	/// Dispose releases nothing. The subscription made in Handle ends with its enumeration.
	/// </summary>
	public void Dispose()
	{
	}
}
