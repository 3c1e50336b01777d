/*
 * Registers every reaction name from DeviceReacts plus the detector RESET_ALERT on a data bus,
 * eleven in all. Each WithReaction call returns the bus used by the next, and the final bus is
 * returned so the call can be chained.
 */
using dralaria.driver.peridect_plus.module.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using dralaria.primitives.service.utils;

namespace dralaria.driver.peridect_plus.module.extensions;

static class IDataBusExtensions
{
    public static IDataBus<IIxrarenModel> WithReactions(this IDataBus<IIxrarenModel> bus)
    {
      return bus
      .WithReaction(DeviceReacts.SET_ACTIVE_MASTER_MODE)
      .WithReaction(DeviceReacts.SET_ACTIVE_SLAVE_MODE)
      .WithReaction(DeviceReacts.SET_ACTIVE_COMBI_MASTER_MODE)
      .WithReaction(DeviceReacts.SET_ACTIVE_COMBI_SLAVE_MODE)
      .WithReaction(DeviceReacts.SET_TIME)
      .WithReaction(DeviceReacts.SYNC_TIME)
      .WithReaction(DeviceReacts.SET_OUTPUT)
      .WithReaction(DeviceReacts.CLEAR_OUTPUT)
      .WithReaction(DeviceReacts.RESET_ALL_ALERTS)
      .WithReaction(DetectorReacts.RESET_ALERT)
      .WithReaction(DeviceReacts.REBOOT); 
    }  
}
