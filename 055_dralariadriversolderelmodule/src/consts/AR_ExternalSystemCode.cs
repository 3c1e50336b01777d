namespace dralaria.commons.drivers.enums;

/// <summary>
/// The external systems a driver stands for; Driver.BRAND is this driver's member name.
/// </summary>
public enum AR_ExternalSystemCode
{
    SoldeRel
}
