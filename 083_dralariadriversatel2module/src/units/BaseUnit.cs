using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.satel2.module.units;

/// <summary>
/// <para><i>Польский контроллер интегрированной системы безопасности и мониторинга</i></para>
/// <see href="https://satel.pl/en/catalog/"/>.
/// </summary>
public abstract class BaseUnit:IxrarenUnit
{
    #region network
    /// <summary>
    /// Адрес устройства
    /// </summary>
    public int Address => Settings.Get("address", -1);
    #endregion

    /// <summary>
    /// Settings are handed to IxrarenUnit unchanged. Address reads the "address" key and yields -1
    /// when the key is absent, so check it before addressing the panel.
    /// </summary>
    public BaseUnit(string uid, string internalType, string name, UnitType type, ISettings? @params):base(uid, internalType, name, type, @params)
    {
        
    }
}
