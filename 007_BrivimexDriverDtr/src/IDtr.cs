/*
 * Contract for one DTR instance: its model, connection state and logical device composition, plus
 * an async model update, on top of endpoint and emitter interfaces.
 */
using Brivimex.Driver.Dtr.Models;
using Brivimex.LogicalDevice.Dto;
using Brivimex.Service;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivimex.Driver.Dtr;

public interface IDtr : ILocalEndpoint, IEventEmitter, IStateEmitter, IInformationEmitter, IConfigurationEmitter, IStatisticsEmitter
{
	DtrModel Information { get; }
	Boolean IsConnected { get; }
	List<LogicalDeviceSnapshotDto> LogicalDeviceComposition { get; }
	Task<DtrModel> InformationUpdate(DtrModel model);
}
