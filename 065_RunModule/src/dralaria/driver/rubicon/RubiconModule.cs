/*
 * Adapts Rubicon PPK panels to the DeviceAdapter framework. The constructor stores the logger and
 * the repository in static members, where they are reachable through RLogger and
 * GetRubiconRepository. Send answers "CHECK_INITS" itself and passes every other event to the base
 * class. LoadConfig reads the configuration from a connected RubiconPPK root and merges it into
 * the unit tree. PostInitialize notifies the TCO units and then resyncs panel clocks every five
 * minutes until its token is cancelled.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.driver.adapter.services;
using dralaria.driver.rubicon.module;
using RunModule;
using DRAREREX.Misc;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using SharpUtils;
using SharpUtils.Extensions;

namespace dralaria.driver.rubicon
{
	public class RubiconModule: DeviceAdapter
	{
		/// <summary>
		/// Static and overwritten by each constructor call; Dispose sets it back to null, so a
		/// reader can get null after any instance is disposed.
		/// </summary>
		internal static ILogger RLogger { get; private set; }

		public override string Brand => "Rubicon";
		public override string Model => "PPK (E-M-T)";
		public override string ServiceOwner => "AXRBC_PPK";
		public override string AsmName => "dralaria.driver.rubicon";

		/// <summary>
		/// Returns the repository captured by the most recently constructed module, or null if no
		/// module has been constructed yet.
		/// </summary>
		internal static IRubiconRepository GetRubiconRepository()
		{
			return _repository;
		}

		internal async Task<RubiconDevice?> GetRubiconDevice(string guid)
		{
			return await _repository.GetDeviceAsync(guid);
		}

		/// <summary>
		/// Shared by every instance; each new RubiconModule replaces it with its own injected
		/// repository.
		/// </summary>
		private static IRubiconRepository _repository;
		
		public RubiconModule(IAdapterServices<RubiconModule> services, IRubiconRepository repository) 
			: base(services)
		{
			RLogger = Logger;
			// Registers the code-page encodings for the whole process, which makes them available
			// through Encoding.GetEncoding on .NET Core.
			Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
			_repository = repository;
		}

		protected override async Task Send(Msg @event)
		{
			// The reply goes to the first element of the event's SourceObject tuple and carries
			// empty settings; nothing further is done with the event.
			if (@event.Id == "CHECK_INITS")
			{
				Logger.LogTrace("Event is catched: {@event}", @event);
				await PerformAction(new IxrarenAction(@event.SourceObject.Item1, "INITS_PASSED", new IxrarenSettings<object>()));
				return;
			}

			await base.Send(@event);
		}

		public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default)
		{
			// Depends on the container's Equals accepting the uid string. If no container matches,
			// or its root is not a RubiconPPK, the else branch throws.
			var container = Devices.Values.FirstOrDefault(x => x.Equals(uid));
			var device = container?.Root;
			
			if (device is RunModule.RubiconPPK root)
			{
				var config = await root.GetConfig(token);
				
				foreach (var msg in config)
				{
					// A nameless object gets a localized name. For example, objtype "AXRBC_AREA"
					// looks up the key "object_axrbc_area".
					if (string.IsNullOrEmpty(msg.GetParam("name")))
						msg.SetParam("name", Localizer[("object_" + msg.GetParam("objtype")).ToLower()]);

					// This is the panel's own record, so its parameters are copied onto the root
					// rather than applied through ChangeTree.
					if (msg.GetParam("objtype") == "AXRBC_PPK")
					{
						// root
						foreach (var name in msg.Names)
						{
							root.DrarerexParams.SetParam(name, msg.GetParam(name));									
						}
						
						continue;
					}
					
					//else
					await ChangeTree(msg, container, token);
				}
				
				// Runs after every message has been applied, so the children returned already
				// include the changes from ChangeTree.
				return (root.Settings, root.GetChildren());
				
			}
			else
			{
				throw new Exception();
			}
		}

		protected override async ValueTask PostInitialize(TreeBase treeBase, 
			CancellationToken token)
		{
			if (treeBase is RunModule.RubiconPPK rootUnit)
			{
				// Only units derived from RubiconTCOBase are notified; each one gets a fresh
				// object as the sender.
				var tcoUnits = rootUnit.FindAllChildren<RubiconTCOBase>(true);

				foreach (var tcoUnit in tcoUnits)
				{
					tcoUnit.OnInitsPassed(new object(), new EventArgs());
				}
			}
			// The loop syncs at once and then every five minutes, so this call does not return
			// until cancellation. A cancellation during Task.Delay ends it with a
			// TaskCanceledException rather than through the loop condition.
			Logger.LogInformation("Starting periodic time synchronization (every 5 minutes)");
			
			// Бесконечный цикл с проверкой отмены
			while (!token.IsCancellationRequested)
			{
				// Запускаем синхронизацию для всех устройств
				HandleSetTime();
				
				// Ждем 5 минут с возможностью прерывания
				await Task.Delay(TimeSpan.FromMinutes(5), token);
			}
		}
		
		/// <summary>
		/// Обрабатывает запрос на установку времени
		/// Отправляет SET TIME всем доступным устройствам
		/// </summary>
		private void HandleSetTime()
		{
			// An exception stops the rest of the current pass but is only logged, so the periodic
			// loop keeps running.
			try
			{
				// Обходим все устройства и вызываем HandleSetTime для каждого подходящего устройства
				foreach (var container in Devices.Values)
				{
					// Panels whose transport is not ready are skipped and are tried again on the
					// next pass.
					if (container.Root is RunModule.RubiconPPK device && device.TransportReady)
					{
						device.HandleSetTime();
						
						Logger.LogDebug("Time synchronization for device ID: {DeviceID}", device.Serial);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.LogError(ex, "Error during periodic time synchronization");
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Clears the static logger after the base class has disposed.
			RLogger = null;
		}
	}
}
