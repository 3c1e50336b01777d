/*
 * Builds unit objects from internal type codes and supplies the brand, model, version and owner
 * strings that the base UnitFactory overrides require. The base class receives the logger and
 * localizer, and CreateUnit chooses the concrete unit class and its role.
 */
using System;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using dralaria.driver.biosmart.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart.module.service
{
    public class BiosmartFactory : UnitFactory<BiosmartFactory>
    {
        public override string Brand => "BioSmart";
        public override string Model => "SmartHub";
        public override string Version => "1.0.0";
        /// <summary>
        /// Same literal as the SmartHub code matched in CreateUnit.
        /// </summary>
        public override string ServiceOwner => "AX_BIOSMART_SMARTHUB";

        public BiosmartFactory(ILogger<BiosmartFactory> logger, IStringLocalizer<BiosmartFactory> stringLocalizer) : base(logger, stringLocalizer)
        {
        }

        /// <summary>
        /// Matching is exact and case-sensitive; any other code, including null or empty, falls
        /// through to a Custom IxrarenUnit that keeps the given internalType unchanged.
        /// </summary>
        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // Each known code passes a literal equal to the matched value, so the unit keeps its
            // incoming code; SmartHub gets EnrollUnit and PalmJet gets AuthenticationUnit.
            return internalType switch
            {
                "AX_BIOSMART_SMARTHUB" => new SmartHub(uid, "AX_BIOSMART_SMARTHUB", name, primitives.consts.UnitType.EnrollUnit, settings),
                "AX_BIOSMART_PALMJET"  => new PalmJet(uid, "AX_BIOSMART_PALMJET", name, primitives.consts.UnitType.AuthenticationUnit, settings),
                _                      => new IxrarenUnit(uid, internalType, name, primitives.consts.UnitType.Custom, settings)
            };
        }
    }
}
