/*
 * Base unit for Suprema devices: it extends IxrarenUnit and reads a numeric Id from its settings
 * through GetSupremaId on construction.
 */
using dralaria.driver.suprema.module.extensions;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.suprema.module.service;

public class SupremaUnit : IxrarenUnit
{
    /// <summary>
    /// The setter is internal, so code in this assembly can replace the Id after it has been read
    /// from settings.
    /// </summary>
    public long Id { get; internal set; }

    public SupremaUnit(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
        Id = @params.GetSupremaId();
    }
}
