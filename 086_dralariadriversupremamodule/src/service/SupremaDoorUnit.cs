/*
 * Door unit: behaves as SupremaUnit and takes its numeric Id from the settings through
 * GetSupremaId when it is constructed.
 */
using dralaria.driver.suprema.module.extensions;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.suprema.module.service;

public class SupremaDoorUnit : SupremaUnit
{
    public SupremaDoorUnit(string uid, string internalType, string name, UnitType type, ISettings @params) : base(uid, internalType, name, type, @params)
    {
        Id = @params.GetSupremaId();
    }
}
