/*
 * Pairs a device's hardware identifier with its reported network device state.
 */
namespace dralaria.driver.rubezh_08.module.transport.models;

public readonly record struct SuState(HardwareId HardwareId, NetDeviceState DeviceState);
