/*
 * Immutable value record pairing an SDK id and device type with HWValue entries; equality compares
 * the array by reference, not contents.
 */
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ApiHWEvent(int SdkId, DevTypes DevType, HWValue[] Values);
