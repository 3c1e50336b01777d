/*
 * Public identity strings for the driver and its logging EventId.
 */
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.consts;

public static class DriverConsts
{
    public const string BRAND = "PERCo";
    public const string MODEL = "S-30";
    public const string ASM = "dralaria.driver.perco";

    public const string VERSION = "1.0.0";

    /// <summary>
    /// Each read builds a new EventId; all copies are equal since the id and name are fixed.
    /// </summary>
    public static EventId LogId => new(108, "Perco S-30");
}
