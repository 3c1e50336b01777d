/*
 * Builds the unit object for a configured unit from its internal type string, passing uid, name
 * and settings to the matching unit class unchanged. The overridden properties report fixed brand,
 * model, version and service-owner identifiers to the UnitFactory base.
 */
using dralaria.lib.driver.abstraction;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.server.exceptions;
using dralaria.driver.peridect_plus.module.consts;
using Microsoft.Extensions.Logging;
using dralaria.driver.peridect_plus.module.utils;
using dralaria.driver.peridect_plus.module.units.children;
using Microsoft.Extensions.Localization;
using dralaria.primitives;

namespace dralaria.driver.peridect_plus.module.services {
	internal sealed class PeridectPlusFactory: UnitFactory<PeridectPlusFactory> {
		public override string Brand => "Avgit";
		public override string Model => "Punktir-C";
		public override string Version => "1.0.0";
		/// <summary>
		/// Every type string accepted by CreateUnit begins with this value.
		/// </summary>
		public override string ServiceOwner => "DRALARIA_PERIDECT_PLUS";
		public PeridectPlusFactory(ILogger<PeridectPlusFactory> logger, IStringLocalizer<PeridectPlusFactory> stringLocalizer): base(logger, stringLocalizer) { }
		public override IUnit CreateUnit(string uid, string internalType, string? name, ISettings settings) {
			Logger.LogDebug(Driver.LogId, "Create {0} with type {1}", uid, internalType);
			// A null or empty name is replaced by a localized name looked up by the internal type,
			// so every unit gets a display name.
			if (string.IsNullOrEmpty(name))
				name = Localizer.GetUnitLocalization(internalType);

			// Seven type strings are recognized. Any other string throws a CoreException with
			// UNIT_NOT_FOUND, after the debug line above has already logged the attempt.
			return internalType switch {
				"DRALARIA_PERIDECT_PLUS_LINE_CONTROLLER" => new LineController(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_DETECTOR" => new Detector(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_DETECTOR_GROUP" => new DetectorGroup(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_SEGMENT" => new Segment(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_LIP_INPUT" => new LipInput(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_OUTPUT" => new Output(uid, internalType, name, settings),
				"DRALARIA_PERIDECT_PLUS_INPUT" => new Input(uid, internalType, name, settings),
				_ => throw new CoreException("Unknown unit", CoreError.UNIT_NOT_FOUND)
			};
		}
	}
}
