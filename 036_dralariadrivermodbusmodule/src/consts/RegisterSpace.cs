/*
 * Register areas with bases spaced 10,000 apart; casting a member to int gives its base.
 */
namespace dralaria.driver.modbus.module.consts;

public enum RegisterSpace
{
    Coil = 10_000,
    DiscreteInput = 20_000,    
    Input = 30_000,
    Holding = 40_000
}
