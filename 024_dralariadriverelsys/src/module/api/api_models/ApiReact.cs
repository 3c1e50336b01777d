/*
 * Immutable value record pairing an SDK id with an integer command and device type.
 */
using dralaria.driver.elsys.module.api.models;

namespace dralaria.driver.elsys.module.api.api_models;

internal record struct ApiReact(int SdkId, int Command, DevTypes Type);
