/*
 * SNMP unit classes built on the shared unit base type. The abstract base only requires a default
 * state name. VariableUnit is always created with type Variable, internal type AX_SNMP_VARIABLE,
 * and a states container bound to the single OBTAINED state, which is also its default. Its typed
 * properties read the OID, access, SNMP type and polling interval from settings, with a fallback
 * for each missing key.
 */
using dralaria.driver.snmp.module.consts;
using dralaria.driver.snmp.module.interfaces;
using dralaria.lib.driver.states;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using System.Text.Json;

namespace dralaria.driver.snmp.module.children {
    /// <summary>
    /// Subclasses must name the state a unit starts in through DefaultState.
    /// </summary>
    internal abstract class SnmpUnit : IxrarenUnit, ISnmpUnit {
        public abstract string DefaultState { get; }

        protected SnmpUnit(
            string uid,
            string internalType,
            string name,
            UnitType type,
            ISettings @params,
            IStates states
        ): base(uid, internalType, name, type, @params, states) {
        }
    }

    internal sealed class VariableUnit : SnmpUnit, IVariableUnit {
        internal const string INTERNAL_TYPE = "AX_SNMP_VARIABLE";

        /// <summary>
        /// nameof makes each value equal to its identifier, e.g. OBTAINED is "OBTAINED".
        /// </summary>
        internal const string OBTAINED     = nameof(OBTAINED);
        internal const string VALUE_CHANGED = nameof(VALUE_CHANGED);

        internal const string OID_VALUE = nameof(OID_VALUE);
        internal const string SET_VALUE = nameof(SET_VALUE);
        internal const string GET_VALUE = nameof(GET_VALUE);

        /// <summary>
        /// Setting keys, in lowercase snake case, looked up in the unit's Settings.
        /// </summary>
        internal const string OID = "oid";
        internal const string NAMED_OID = "named_oid";
        internal const string ACCESS = "access";
        internal const string DESCRIPTION = "description";
        internal const string SNMP_TYPE = "snmp_type";
        internal const string POLLING_INTERVAL = "polling_interval";

        public VariableUnit(string uid, string name, ISettings @params) : base(
            uid,
            INTERNAL_TYPE,
            name,
            UnitType.Variable,
            @params,
            new StatesContainer(uid, _binds, null)
        ) {
        }

        /// <summary>
        /// Static because it is passed to the base constructor before the instance exists. Each
        /// access builds a new array holding one group with only OBTAINED.
        /// </summary>
        private static string[][] _binds => new string[][] {
            new string[] { OBTAINED }
        };

        public override string DefaultState => VariableUnit.OBTAINED;

        /// <summary>
        /// A missing OID key yields an empty string, not null.
        /// </summary>
        public string OId => Settings.Get(VariableUnit.OID, string.Empty);

        /// <summary>
        /// A missing key falls back to 0, which is cast to VariableAccess.
        /// </summary>
        public VariableAccess Access => (VariableAccess)Settings.Get(VariableUnit.ACCESS, 0);

        /// <summary>
        /// A missing key falls back to 65535, which is cast to the SharpSnmpLib SnmpType enum.
        /// </summary>
        public Lextm.SharpSnmpLib.SnmpType SnmpType => (Lextm.SharpSnmpLib.SnmpType)Settings.Get(VariableUnit.SNMP_TYPE, 65535);

        /// <summary>
        /// A missing key falls back to 0.
        /// </summary>
        public double PollingInterval => Settings.Get(VariableUnit.POLLING_INTERVAL, 0d);
    }

}
