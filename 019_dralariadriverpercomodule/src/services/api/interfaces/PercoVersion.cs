/*
 * The three protocol versions an IPercoApi can report.
 */
namespace dralaria.driver.perco.module.services.api.interfaces;

public enum PercoVersion
{
    V2,
    V2_5,
    V3
}
