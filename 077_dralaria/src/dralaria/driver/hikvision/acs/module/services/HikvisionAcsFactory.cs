/*
 * Turns an internal type string into a driver unit for Hikvision access control. CreateUnit first
 * fetches a state container for the uid and type. It then builds a ReaderUnit or DoorUnit for
 * those two types, and a generic IxrarenUnit for every other type, whose UnitType comes from
 * getUnitType.
 */
using dralaria.driver.hikvision.acs.module.extensions;
using dralaria.driver.hikvision.acs.module.units;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;
using System;

namespace dralaria.driver.hikvision.acs.module.services
{
    internal class HikvisionAcsFactory : UnitFactory<HikvisionAcsFactory>
    {
        public HikvisionAcsFactory(ILogger<HikvisionAcsFactory> logger,
                         IStringLocalizer<HikvisionAcsFactory> stringLocalizer)
         : base(logger, stringLocalizer)
        {
        }

        /// <summary>
        /// Brand, Model and Version are fixed strings that the UnitFactory base exposes to identify
        /// this factory.
        /// </summary>
        public override string Brand { get => "Hikvision"; }
        public override string Model { get => "Controllers"; }
        public override string Version { get => "1.0.0"; }
        /// <summary>
        /// Matches the root internal type, which getUnitType maps to UnitType.Service.
        /// </summary>
        public override string ServiceOwner { get => "AX_HIKVISION_ACS_ROOT"; }

        public override IUnit CreateUnit(string uid, string internalType, string name, ISettings settings)
        {
            // The container is fetched before the switch so that every branch, including the
            // generic one, gets the container tied to this uid and type.
            var stateContainer = StateContainerExtensions.GetStatesContainer(uid, internalType);

            // For example, "AX_HIKVISION_ACS_INPUT" falls to the default arm and becomes an
            // IxrarenUnit with UnitType.Input.
            var unit = internalType switch
            {
                "AX_HIKVISION_ACS_READER" => (IUnit)new ReaderUnit(uid, name, settings, stateContainer),
                "AX_HIKVISION_ACS_DOOR" => (IUnit)new DoorUnit(uid, name, settings, stateContainer),
                _ => new IxrarenUnit(uid, internalType, name, getUnitType(internalType), settings, stateContainer)
            };
            return unit;
        }

        private UnitType getUnitType(string internalType)
        {
            // A string outside this list, including null, maps to UnitType.Undefined instead of
            // throwing, so CreateUnit still returns a generic unit.
            return internalType switch
            {
                "AX_HIKVISION_ACS_ROOT" => UnitType.Service,
                "AX_HIKVISION_ACS_INPUTS" => UnitType.Container,
                "AX_HIKVISION_ACS_INPUT" => UnitType.Input,
                "AX_HIKVISION_ACS_OUTPUTS" => UnitType.Container,
                "AX_HIKVISION_ACS_OUTPUT" => UnitType.Output,
                "AX_HIKVISION_ACS_CASES" => UnitType.Container,
                "AX_HIKVISION_ACS_CASE" => UnitType.Input,
                "AX_HIKVISION_ACS_DOOR" => UnitType.Lock,
                "AX_HIKVISION_ACS_READER" => UnitType.Undefined,
                _ => UnitType.Undefined
            };
        }
    }
}
