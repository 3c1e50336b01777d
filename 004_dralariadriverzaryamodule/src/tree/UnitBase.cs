/*
 * Base classes for the driver's units. Each unit gets a StatesContainer built from its uid and a
 * binds table, and each subclass turns numeric device codes into state strings. BaseIO is the
 * shared base for inputs and outputs, with one code table for active, normal, shortage and break.
 */
using System.Collections;
using System.Collections.Generic;
using dralaria.driver.zarya.module.api;
using dralaria.driver.zarya.module.api.model;
using dralaria.lib.driver.abstraction;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.@extension;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.zarya.module.tree {
    /// <summary>
    /// Subclasses supply binds from their static _binds property. It is handed to StatesContainer
    /// together with the uid.
    /// </summary>
    internal abstract class UnitBase(
        string uid,
        string internalType,
        string name,
        ISettings settings,
        UnitType unitType,
        string[][] binds) : IxrarenUnit(uid, internalType, name, unitType, settings,
        new StatesContainer(uid, binds, null)) {
        internal abstract int ZaryaType { get; }

        /// <summary>
        /// Implementations yield one state string per input code, lazily, in input order.
        /// </summary>
        internal abstract IEnumerable<string> SetupStates(params int[] states);

        internal const string ADDRESS = "address";

        /// <summary>
        /// Reads the address as a byte with no default, unlike UnitExtension.GetAddress, which
        /// returns an int and falls back to -1.
        /// </summary>
        internal byte Address { get => Settings.Get<byte>(ADDRESS); }

        internal const string ID = "zarya_id";

        internal int Id { get => Settings.Get<int>(ID); }

        internal const string CONNECTED_UST = "CONNECTED";

        internal const string DISCONNECTED_UST = "DISCONNECTED";

        internal const string UNSYNCHRONIZED_UST = "UNSYNCHRONIZED";

        internal const string UNKNOWN_UST = "UNKNOWN";

        /// <summary>
        /// These codes (0, 2 and 3) are the connection cases in the KLS, Lamp and ZaryaLine
        /// switches.
        /// </summary>
        internal const byte UNKNOWN_STATE = 0;

        internal const byte DISCONNECTED_STATE = 2;

        internal const byte CONNECTED_STATE = 3;
    }

    internal abstract class BaseIO : UnitBase {
        internal BaseIO(string uid, string name, string internalType, ISettings settings, UnitType ut) :
            base(uid, internalType, name, settings, ut, _binds) {
        }

        internal const string
            ACTIVE_UST = "ACTIVE",
            NORMAL_UST = "NORMAL",
            SHORTAGE_UST = "SHORTAGE",
            BREAK_UST = "BREAK";

        internal const int
            ACTIVE = 20,
            NORMAL = 21,
            SHORTAGE = 22,
            BREAK = 23;

        /// <summary>
        /// For example, 22 gives SHORTAGE, and 0 or any code outside 20–23 gives UNKNOWN.
        /// </summary>
        internal override IEnumerable<string> SetupStates(params int[] states) {
            foreach (var x in states) {
                yield return x switch {
                    0 => UNKNOWN_UST,
                    ACTIVE => ACTIVE_UST,
                    NORMAL => NORMAL_UST,
                    SHORTAGE => SHORTAGE_UST,
                    BREAK => BREAK_UST,
                    _ => UNKNOWN_UST
                };
            }
        }

        /// <summary>
        /// Read during the base constructor call, and builds a new array on each access.
        /// </summary>
        private static string[][] _binds =>
        [[UNKNOWN_UST, ACTIVE_UST, NORMAL_UST, SHORTAGE_UST, BREAK_UST]];
    }
}
