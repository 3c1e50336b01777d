/*
 * Value record of an LCP's Error, DspError, Active and DesignatedSlave flags.
 */
namespace dralaria.driver.peridect_plus.module.api.models;

public record struct LcpErrorState (bool Error, bool DspError, bool Active, bool DesignatedSlave);
