/*
 * Downloads a controller configuration through IContextOrionApi and streams it as ConfigNode
 * entries, each pairing a parent Uid with a newly created unit. DownloadConfiguration fetches
 * access zones and entry points and yields them under root. It then loads computers, sections,
 * section groups, COM ports and devices in full, and walks them as a tree: computer, then ports,
 * then PKUs, then devices, then items, followed by section groups and sections. Each level is an
 * async iterator nested inside the one above, and every unit is yielded before its children, so a
 * consumer can attach nodes as they arrive. A failed API result at any level comes out as one node
 * with a default Result carrying that failure, and the stream then ends.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.bolid.module.api.interfaces;
using dralaria.driver.bolid.module.api.models;
using dralaria.driver.bolid.module.consts;
using dralaria.driver.bolid.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.driver.bolid.module.api.impl
{
	/// <summary>
	/// Keeps no state between calls apart from the injected services, so each download fetches
	/// every list again.
	/// </summary>
	internal sealed class GrubberApi : IGrubberApi
	{
		private IContextOrionApi _orionApi;
		/// <summary>
		/// Only UnitsPerDownload is read from these options; it is the page size passed to
		/// ListRequest for the paged fetches.
		/// </summary>
		private IOptions<BolidOptions> _options;
		/// <summary>
		/// createUnit uses this to derive each unit's id from its parent.
		/// </summary>
		private IUidGenerator<IUnit> _uidGenerator;
		/// <summary>
		/// Builds every unit and its settings object in createUnit.
		/// </summary>
		private IFactory _factory;
		private IStringLocalizer _localizer;
		private ILogger _logger;

		public GrubberApi(
			IContextOrionApi orionApi,
			IOptions<BolidOptions> options,
			IUidGenerator<IUnit> uidGenerator,
			IFactory factory,
			IStringLocalizer localizer,
			ILogger logger)
		{
			_orionApi = orionApi;
			_options = options;
			_uidGenerator = uidGenerator;
			_factory = factory;
			_localizer = localizer;
			_logger = logger;
		}

		/// <summary>
		/// Nodes already yielded stay with the consumer if a later fetch fails, because access
		/// zones and entry points are streamed before the other lists are requested. The entry
		/// point array is also kept for later, because item configs receive it.
		/// </summary>
		public async IAsyncEnumerable<IApiResult<ConfigNode>> DownloadConfiguration(
			IUnit root, [EnumeratorCancellation] CancellationToken token)
		{
			var accessZonesResult = await GetAccessZones(token);
			if (!accessZonesResult.Success)
			{
				// The failed result is wrapped with a default ConfigNode, which passes its error
				// on, and the yield break makes sure nothing follows a failure.
				yield return new ApiResult<ConfigNode>(default, accessZonesResult);
				yield break;
			}
			
			foreach (var accessZone in accessZonesResult.Result)
			{
				// Cancellation throws OperationCanceledException between items instead of
				// producing a failure node.
				token.ThrowIfCancellationRequested();
				var config = accessZone.CreateConfig(accessZone.Name);
				var accessZoneUnit = createUnit(root, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(root.Uid, accessZoneUnit));
			}

			var entryPointsResult = await GetEntryPoints(token);
			if (!entryPointsResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, entryPointsResult);
				yield break;
			}
			
			foreach (var entryPoint in entryPointsResult.Result)
			{
				token.ThrowIfCancellationRequested();
				var config = entryPoint.CreateConfig(entryPoint.Name);
				var entryPointUnit = createUnit(root, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(root.Uid, entryPointUnit));
			}

			// These five lists are loaded completely before any computer node is built, because
			// the tree walk filters each one by ComputerId, ComPortId or PKUId across the whole
			// set.
			var computersResult = await GetComputers(token);
			if (!computersResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, computersResult);
				yield break;
			}
			
			var sectionsResult = await GetSections(token);
			if (!sectionsResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, sectionsResult);
				yield break;
			}
			
			var sectionsGroupsResult = await GetSectionsGroups(token);
			if (!sectionsGroupsResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, sectionsGroupsResult);
				yield break;
			}
			
			var comPortsResult = await GetComPorts(token);
			if (!comPortsResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, comPortsResult);
				yield break;
			}
			
			var devicesResult = await GetDevices(token);
			if (!devicesResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, devicesResult);
				yield break;
			}

			// getComputerConfigs is lazy: no node is built and no item request is sent until the
			// await foreach below pulls from it.
			var computerConfigsResult = getComputerConfigs(root,
				computersResult.Result,
				sectionsResult.Result,
				sectionsGroupsResult.Result,
				comPortsResult.Result,
				devicesResult.Result,
				entryPointsResult.Result, token);
			await foreach (var computerConfig in computerConfigsResult)
			{
				token.ThrowIfCancellationRequested();
				if (!computerConfig.Success)
				{
					_logger.LogError(Driver.LogId, "Failed to construct computer configs: {0}", computerConfigsResult);
					yield return new ApiResult<ConfigNode>(default, computerConfig);
					yield break;
				}
				
				// Successful inner results are rewrapped one by one, so nodes keep the order in
				// which the nested iterators produce them.
				yield return new ApiResult<ConfigNode>(computerConfig.Result);
			}
		}

		/// <summary>
		/// A single unpaged request. On failure an empty array is returned together with the
		/// failure, so callers must check Success before they use Result.
		/// </summary>
		public async Task<IApiResult<TAccessZone[]>> GetAccessZones(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting access zones");
			var request = new GetAccessZonesRequest();
			var responseResult = await _orionApi.GetAccessZonesAsync(request, token);
			if (!responseResult.Success)
			{
				return new ApiResult<TAccessZone[]>([], responseResult);
			}

			_logger.LogDebug(Driver.LogId, "Access zones count: {0}", responseResult.Result.Length);
			return responseResult;
		}

		/// <summary>
		/// Works in two steps: the count comes first and sets the list capacity, and ListRequest
		/// then hands out offset and count pairs until NextOffset returns false. If any page fails,
		/// the pages already fetched are dropped and an empty array is returned with that failure.
		/// </summary>
		public async Task<IApiResult<TEntryPoint[]>> GetEntryPoints(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting entry points");
			var offsetRequest = new GetEntryPointsCountRequest();
			var countResult = await _orionApi.GetEntryPointsCountAsync(offsetRequest, token);
			if (!countResult.Success)
			{
				return new ApiResult<TEntryPoint[]>([], countResult);
			}

			_logger.LogDebug(Driver.LogId, "Entry points count: {0}", countResult.Result);

			var entryPoints = new List<TEntryPoint>(countResult.Result);
			var offsetIterator = new ListRequest(_options.Value.UnitsPerDownload, countResult.Result);
			while (offsetIterator.NextOffset(out var offset, out var count))
			{
				var entryPointRequest = new GetEntryPointsRequest { Offset = offset, Count = count };
				var entryPointResult = await _orionApi.GetEntryPointsAsync(entryPointRequest, token);
				if (!entryPointResult.Success)
				{
					return new ApiResult<TEntryPoint[]>([], entryPointResult);
				}
				
				// Pages are appended in the order they were requested, so the final array follows
				// the server's offsets.
				entryPoints.AddRange(entryPointResult.Result);
			}

			return new ApiResult<TEntryPoint[]>(entryPoints.ToArray());
		}

		/// <summary>
		/// A single unpaged request. The failure path returns an empty array rather than null.
		/// </summary>
		public async Task<IApiResult<TComputer[]>> GetComputers(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting computers");
			var request = new GetComputersRequest();
			var result = await _orionApi.GetComputersAsync(request, token);
			if (!result.Success)
			{
				return new ApiResult<TComputer[]>([], result);
			}

			_logger.LogDebug(Driver.LogId, "Computers count: {0}", result.Result.Length);
			return result;
		}

		public async Task<IApiResult<TSection[]>> GetSections(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting sections");
			// The count sizes the list and drives the paging, so it is requested with the same
			// IsIncludeItems flag as the page requests below.
			var offsetRequest = new GetSectionsCountRequest { IsIncludeItems = true };
			var countResult = await _orionApi.GetSectionsCountAsync(offsetRequest, token);
			if (!countResult.Success)
			{
				return new ApiResult<TSection[]>([], countResult);
			}

			_logger.LogDebug(Driver.LogId, "Sections count: {0}", countResult.Result);

			var sections = new List<TSection>(countResult.Result);
			var offsetIterator = new ListRequest(_options.Value.UnitsPerDownload, countResult.Result);
			while (offsetIterator.NextOffset(out var offset, out var count))
			{
				var sectionRequest = new GetSectionsRequest { IsIncludeItems = true, Offset = offset, Count = count };
				// The token is passed to each page request, but unlike GetSectionsGroups this loop
				// does not check it before each page.
				var sectionResult = await _orionApi.GetSectionsAsync(sectionRequest, token);
				if (!sectionResult.Success)
				{
					return new ApiResult<TSection[]>([], sectionResult);
				}
				
				sections.AddRange(sectionResult.Result);
			}

			return new ApiResult<TSection[]>(sections.ToArray());
		}

		/// <summary>
		/// Uses the same count-then-pages pattern as GetSections, with IsIncludeItems set on both
		/// requests.
		/// </summary>
		public async Task<IApiResult<TSectionsGroup[]>> GetSectionsGroups(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting sections groups");
			var offsetRequest = new GetSectionsGroupsCountRequest { IsIncludeItems = true };
			var countResult = await _orionApi.GetSectionsGroupsCountAsync(offsetRequest, token);
			if (!countResult.Success)
			{
				return new ApiResult<TSectionsGroup[]>([], countResult);
			}

			_logger.LogDebug(Driver.LogId, "Sections groups count: {0}", countResult.Result);

			var sectionsGroups = new List<TSectionsGroup>(countResult.Result);
			var offsetIterator = new ListRequest(_options.Value.UnitsPerDownload, countResult.Result);
			while (offsetIterator.NextOffset(out var offset, out var count))
			{
				// Checked before each page, so cancellation stops the loop before the next request
				// instead of inside it.
				token.ThrowIfCancellationRequested();
				var sectionsGroupRequest = new GetSectionsGroupsRequest { IsIncludeItems = true, Offset = offset,
					Count = count };
				var sectionsGroupResult = await _orionApi.GetSectionsGroupsAsync(sectionsGroupRequest, token);
				if (!sectionsGroupResult.Success)
				{
					return new ApiResult<TSectionsGroup[]>([], sectionsGroupResult);
				}
				
				sectionsGroups.AddRange(sectionsGroupResult.Result);
			}

			return new ApiResult<TSectionsGroup[]>(sectionsGroups.ToArray());
		}

		/// <summary>
		/// A single unpaged request. Its ComputerId and Id fields later decide which ports are real
		/// and which devices need placeholder ports.
		/// </summary>
		public async Task<IApiResult<TComPort[]>> GetComPorts(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting ports");
			var request = new GetComPortsRequest();
			var result = await _orionApi.GetComPortsAsync(request, token);
			if (!result.Success)
			{
				return new ApiResult<TComPort[]>([], result);
			}

			_logger.LogDebug(Driver.LogId, "Ports count: {0}", result.Result.Length);
			return result;
		}

		/// <summary>
		/// All devices of all computers come back in one array, which the tree walk then filters
		/// for each computer and port.
		/// </summary>
		public async Task<IApiResult<TDevice[]>> GetDevices(CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting devices");
			var request = new GetDevicesRequest();
			var result = await _orionApi.GetDevicesAsync(request, token);
			if (!result.Success)
			{
				return new ApiResult<TDevice[]>([], result);
			}
			
			_logger.LogDebug(Driver.LogId, "Devices count: {0}", result.Result.Length);
			return result;
		}

		/// <summary>
		/// For each computer it yields the computer unit under root, then its port subtree, then
		/// its section groups and sections, all as children of the computer unit. Each child filter
		/// scans the full arrays once per computer. The accessPoints argument is the entry point
		/// array, passed down to item configs.
		/// </summary>
		private async IAsyncEnumerable<IApiResult<ConfigNode>> getComputerConfigs(
			IUnit root,
			TComputer[] computers,
			TSection[] sections,
			TSectionsGroup[] sectionGroups,
			TComPort[] comPorts,
			TDevice[] devices,
			TEntryPoint[] accessPoints,
			[EnumeratorCancellation] CancellationToken token)
		{
			foreach (var computer in computers)
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of {0} computer on {1}", computer.Name, computer.Ip);
				var config = computer.CreateConfig(computer.Name);
				var computerUnit = createUnit(root, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(root.Uid, computerUnit));
				
				var comPortConfigsResult = getComPortConfigs(computerUnit, computer, 
					comPorts, devices, accessPoints, token);
				await foreach (var comPortConfig in comPortConfigsResult)
				{
					token.ThrowIfCancellationRequested();
					if (!comPortConfig.Success)
					{
						yield return new ApiResult<ConfigNode>(default, comPortConfig);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(comPortConfig.Result);
				}
				
				// Section groups sit directly under the computer and have no children of their own
				// here.
				foreach (var sectionsGroup in sectionGroups.Where(x => x.ComputerId == computer.Id))
				{
					token.ThrowIfCancellationRequested();
					config = sectionsGroup.CreateConfig(sectionsGroup.Name);
					var sectionsGroupUnit = createUnit(computerUnit, config);
					yield return new ApiResult<ConfigNode>(new ConfigNode(computerUnit.Uid, sectionsGroupUnit));
				}
				
				foreach (var section in sections.Where(x => x.ComputerId == computer.Id))
				{
					token.ThrowIfCancellationRequested();
					// The name is the localized section text, a space, and the section's name. For
					// example, with localized text "Section" and name "5" the unit is named
					// "Section 5".
					var name = $"{_localizer.GetUnitLocalization("AX_BOLID_SECTION")} {section.Name}";
					config = section.CreateConfig(name);
					var sectionUnit = createUnit(computerUnit, config);
					yield return new ApiResult<ConfigNode>(new ConfigNode(computerUnit.Uid, sectionUnit));
				}
			}
		}

		/// <summary>
		/// Builds port subtrees for one computer in three passes. The first uses this computer's
		/// real COM ports. The second uses placeholder ports for PKU-less devices that have no IP
		/// address and whose port is unknown. The third turns each remaining PKU-less device into a
		/// port of its own. In every pass the devices handed to getPkuConfigs are treated as PKUs.
		/// </summary>
		private async IAsyncEnumerable<IApiResult<ConfigNode>> getComPortConfigs(IUnit computerUnit,
			TComputer computer, 
			TComPort[] comPorts,
			TDevice[] devices, 
			TEntryPoint[] accessPoints,
			[EnumeratorCancellation] CancellationToken token)
		{
			foreach (var comPort in comPorts.Where(x => x.ComputerId == computer.Id))
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of COM{0} port. Id: {1}", comPort.Number, comPort.Id);
				var name = $"{_localizer.GetUnitLocalization("AX_BOLID_PORT")} {comPort.Number}";
				var config = comPort.CreateConfig(name);
				var comPortUnit = createUnit(computerUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(computerUnit.Uid, comPortUnit));

				// Devices on this port are passed as PKUs, and each one's children are looked up
				// by PKUId in getDeviceConfigs, so a device whose PKU is on the same port is left
				// out here and appears only under that PKU.
				var portDevices = devices.Where(x => x.ComputerId == computer.Id 
														&& x.ComPortId == comPort.Id
														&& !devices.Any(p => p.ComputerId == computer.Id
															&& p.ComPortId == comPort.Id
															&& p.Id != x.Id && p.Id == x.PKUId)).ToArray();
				// Example: if port 3 holds device A with Id 10 and PKUId 0 and device B with Id 11
				// and PKUId 10, only A is passed as a PKU, and B is then found under A by
				// getDeviceConfigs.
				var pkuDevices = getPkuConfigs(comPortUnit, portDevices, devices, accessPoints, token);
				await foreach (var device in pkuDevices)
				{
					token.ThrowIfCancellationRequested();
					if (!device.Success)
					{
						yield return new ApiResult<ConfigNode>(default, device);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(device.Result);
				}
			}
			
			// Matches ComPortId against the whole comPorts array, not only this computer's ports.
			// The result is used to keep these devices out of the two passes below.
			var devicesWithComPorts = devices.Where(x => x.ComputerId == computer.Id 
			                                          && comPorts.Any(c => c.Id == x.ComPortId))
				.ToList();
			// A device lands here only if it has PKUId 0, an empty or null IP address, and a port
			// id that matches no known port.
			var unknownDevices = devices.Where(x => x.ComputerId == computer.Id 
			                                         && x.PKUId == default(int)
			                                         && string.IsNullOrEmpty(x.IpAddress))
				.Except(devicesWithComPorts)
				.ToList();
			// Each distinct unknown ComPortId gets one placeholder port. For example, unknown
			// devices with ComPortId 7, 7 and 9 give two ports, and the first receives both
			// ComPortId-7 devices as PKUs.
			foreach(var unknownDevicesGroup in unknownDevices.GroupBy(x => x.ComPortId))
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of unknown com port. ComPortId: {0}", unknownDevicesGroup.Key);
				var comPort = createComPort(unknownDevicesGroup.Key, computer.Id);
				// Placeholder ports are named with only the localized port text, because they have
				// no number.
				var name = $"{_localizer.GetUnitLocalization("AX_BOLID_PORT")}";
				var config = comPort.CreateConfig(name);
				var comPortUnit = createUnit(computerUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(computerUnit.Uid, comPortUnit));
				
				var pkuDevices = getPkuConfigs(comPortUnit, unknownDevicesGroup.ToArray(), devices, accessPoints, token);
				await foreach (var device in pkuDevices)
				{
					token.ThrowIfCancellationRequested();
					if (!device.Success)
					{
						yield return new ApiResult<ConfigNode>(default, device);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(device.Result);
				}
			}

			// What is left is PKU-less devices whose port is unknown and whose IP address is set,
			// since the ones without an IP were taken by unknownDevices. The query is evaluated
			// lazily when the foreach runs.
			var piDevices = devices.Where(x => x.ComputerId == computer.Id 
			                                    && x.PKUId == default(int))
				.Except(devicesWithComPorts)
				.Except(unknownDevices);
			foreach (var pi in piDevices)
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of PI. Id: {0}. Address: {1}. Name: {2}", 
					pi.Id, pi.Address, pi.Name);
				// The device becomes a port whose Id is the device's own Id, and it is named with
				// the localized port text followed by the device name.
				var comPort = deviceToComPort(pi);
				var name = $"{_localizer.GetUnitLocalization("AX_BOLID_PORT")} {pi.Name}";
				var config = comPort.CreateConfig(name);
				var comPortUnit = createUnit(computerUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(computerUnit.Uid, comPortUnit));
				
				// The devices that name this device as their PKU are passed on as PKUs, so each
				// one gets its own PKU unit and then its own children by PKUId.
				var pkuDevices = getPkuConfigs(comPortUnit, devices.Where(x =>
					x.ComputerId == pi.ComputerId && pi.Id != x.Id && pi.Id == x.PKUId).ToArray(),
					devices, accessPoints, token);
				await foreach (var device in pkuDevices)
				{
					token.ThrowIfCancellationRequested();
					if (!device.Success)
					{
						yield return new ApiResult<ConfigNode>(default, device);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(device.Result);
				}
			}
		}

		/// <summary>
		/// For each PKU it yields, in order: the PKU unit built with CreatePkuConfig, that PKU's
		/// child devices with their items, and finally the PKU's own items with isPku set to true.
		/// A failure in either nested stream ends this stream straight away.
		/// </summary>
		private async IAsyncEnumerable<IApiResult<ConfigNode>> getPkuConfigs(IUnit portUnit, TDevice[] pkus, 
			TDevice[] devices, TEntryPoint[] accessPoints, [EnumeratorCancellation] CancellationToken token)
		{
			foreach (var pku in pkus)
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of PKU. Id: {0}. Address: {1}. Name: {2}", 
					pku.Id, pku.Address, pku.Name);
				var config = pku.CreatePkuConfig(pku.Name);
				var pkuUnit = createUnit(portUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(portUnit.Uid, pkuUnit));

				var pkuDevices = getDeviceConfigs(pkuUnit, pku, devices, accessPoints, token);
				await foreach (var device in pkuDevices)
				{
					token.ThrowIfCancellationRequested();
					if (!device.Success)
					{
						yield return new ApiResult<ConfigNode>(default, device);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(device.Result);
				}

				var pkuItemConfigsResult = getItemConfigs(accessPoints, pkuUnit, pku, true, token);
				await foreach (var itemConfig in pkuItemConfigsResult)
				{
					token.ThrowIfCancellationRequested();
					if (!itemConfig.Success)
					{
						yield return new ApiResult<ConfigNode>(default, itemConfig);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(itemConfig.Result);
				}
			}
		}
		
		/// <summary>
		/// Goes down only one level: the devices on the same computer whose PKUId equals this PKU's
		/// Id, with the PKU itself left out even if it points to its own Id. Each child then gets
		/// its items with isPku false.
		/// </summary>
		private async IAsyncEnumerable<IApiResult<ConfigNode>> getDeviceConfigs(IUnit pkuUnit, TDevice pku, 
			TDevice[] devices, TEntryPoint[] accessPoints, [EnumeratorCancellation] CancellationToken token)
		{
			foreach (var device in devices.Where(x =>
				         pku.ComputerId == x.ComputerId && pku.Id != x.Id && pku.Id == x.PKUId))
			{
				token.ThrowIfCancellationRequested();
				_logger.LogDebug(Driver.LogId, "Getting configuration of {0} device", device.Name);
				var config = device.CreateConfig(device.Name);
				var deviceUnit = createUnit(pkuUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(pkuUnit.Uid, deviceUnit));

				var itemConfigsResult = getItemConfigs(accessPoints, deviceUnit, device, false, token);
				await foreach (var itemConfig in itemConfigsResult)
				{
					token.ThrowIfCancellationRequested();
					if (!itemConfig.Success)
					{
						yield return new ApiResult<ConfigNode>(default, itemConfig);
						yield break;
					}
					
					yield return new ApiResult<ConfigNode>(itemConfig.Result);
				}
			}
		}

		/// <summary>
		/// Sends one item request for each device or PKU it is called for, so the number of item
		/// requests in a download equals the number of PKUs and devices visited. If the request
		/// fails, one failure node is yielded before any item.
		/// </summary>
		private async IAsyncEnumerable<IApiResult<ConfigNode>> getItemConfigs(TEntryPoint[] accessPoints,
			IUnit deviceUnit, TDevice device, bool isPku, [EnumeratorCancellation] CancellationToken token)
		{
			_logger.LogDebug(Driver.LogId, "Getting device items");
			var itemRequest = new GetDeviceItemsRequest { DeviceId = device.Id };
			var itemResult = await _orionApi.GetDeviceItemsAsync(itemRequest, token);
			if (!itemResult.Success)
			{
				yield return new ApiResult<ConfigNode>(default, itemResult);
				yield break;
			}
			
			_logger.LogDebug(Driver.LogId, "Device items count: {0}", itemResult.Result.Length);
			foreach (var deviceItem in itemResult.Result)
			{
				token.ThrowIfCancellationRequested();
				// Each item config receives the full entry point array and the isPku flag.
				var config = deviceItem.CreateConfig(accessPoints, deviceItem.Name, isPku);
				var itemUnit = createUnit(deviceUnit, config);
				yield return new ApiResult<ConfigNode>(new ConfigNode(deviceUnit.Uid, itemUnit));
			}
		}

		/// <summary>
		/// Copies only Id and ComputerId; every other port field keeps its default value.
		/// </summary>
		private TComPort deviceToComPort(TDevice piDevice)
		{
			return new TComPort
			{
				Id = piDevice.Id,
				ComputerId = piDevice.ComputerId
			};
		}

		/// <summary>
		/// Builds a placeholder port from a grouped ComPortId. Every other port field keeps its
		/// default value.
		/// </summary>
		private TComPort createComPort(int id, int computerId)
		{
			return new TComPort
			{
				Id = id,
				ComputerId = computerId
			};
		}
		
		/// <summary>
		/// Nothing is attached to the parent here; the link exists only in the ConfigNode the
		/// caller yields. Every unit is created with the type string "AX_BOLID_ROOT", and
		/// config.InternalType is passed as well, both to the factory and to the id generator
		/// together with the parent's Uid.
		/// </summary>
		private IUnit createUnit(IUnit parent, BolidConfig config)
		{
			var id = _uidGenerator.CreateId(parent.Uid, config.InternalType, parent);
			return _factory.CreateUnit("AX_BOLID_ROOT", id, config.Name, config.InternalType,
				_factory.CreateSettings<object>(config.Settings));
		}
	}
}
