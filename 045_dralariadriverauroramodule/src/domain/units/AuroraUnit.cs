/*
 * Defines the Aurora unit classes on top of IxrarenUnit. AuroraBase exposes the Aurora id and
 * name, which it reads from the settings that NodeParmsConverter writes. The subclasses differ
 * mainly in their state container. Door passes a container built with its ALARMS list, while the
 * others pass null, so the base constructor creates a plain StatesContainer for the uid. Reader
 * also reads its direction from settings when it is constructed.
 */
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using static dralaria.driver.aurora.module.Params;

namespace dralaria.driver.aurora.module.domain.units
{
    public abstract class AuroraBase : IxrarenUnit, IAuroraUnit
    {

        /// <summary>
        /// The id is stored as a string, so it is parsed back here, and a value that cannot be
        /// parsed as a Guid yields Guid.Empty.
        /// </summary>
        public Guid AuroraId => Guid.TryParse(Settings.Get<string>(AURORA_ID), out Guid result) ? result : default;
        /// <summary>
        /// string.Empty is passed as the fallback value for the name.
        /// </summary>
        public string AuroraName => Settings.Get(AURORA_NAME, string.Empty);

        /// <summary>
        /// A unit given no state container gets an empty one.
        /// </summary>
        protected AuroraBase(string uid, string internalType, string name, UnitType unitType, ISettings settings, primitives.poco.interfaces.messages.IStates? states)
            : base(uid, internalType, name, unitType, settings, states ?? new lib.driver.states.StatesContainer(uid)) { }

    }


    public class ControlUnit : AuroraBase
    {

        public ControlUnit(string uid, string internalType, string name, UnitType unitType, ISettings settings)
            : base(uid, internalType, name, unitType, settings, null) { }

    }


    public class Door : AuroraBase
    {

        /// <summary>
        /// Groups state names into three rows: lock state, alarm level and trouble condition.
        /// </summary>
        private static readonly string[][] BINDS =
        {
            new string[]{ "UNKNOWN", "LOCKED", "UNLOCKED" },
            new string[]{ "NORMAL", "WARNING", "ALARM" },
            new string[]{ "TROUBLE_SHORT", "TROUBLE_OPEN", "TROUBLE_RELAY_ON" },
        };


        /// <summary>
        /// This list is given to the door's StatesContainer. It holds the warning, alarm and
        /// trouble names but not NORMAL, UNKNOWN, LOCKED or UNLOCKED.
        /// </summary>
        private static readonly string[] ALARMS = {
            "WARNING",
            "ALARM",
            "TROUBLE_OPEN",
            "TROUBLE_SHORT",
            "TROUBLE_RELAY_ON",
        };


        public Door(string uid, string internalType, string name, UnitType unitType, ISettings settings)
            : base(uid, internalType, name, unitType, settings, new lib.driver.states.StatesContainer(uid, null, ALARMS))
        {
        }

    }


    public class Reader : AuroraBase
    {

        public Direction Direction { get; init; }


        public Reader(string uid, string internalType, string name, UnitType unitType, ISettings settings)
            : base(uid, internalType, name, unitType, settings, null)
        {
            // The int written by NodeParmsConverter is cast back to Direction, so 0 becomes In and
            // 1 becomes Out. The cast does not check that the value is a defined Direction member.
            Direction = (Direction)settings.Get<int>(DIRECTION);
        }

    }


    public class Site : AuroraBase
    {
        public Site(string uid, string internalType, string name, UnitType unitType, ISettings settings)
            : base(uid, internalType, name, unitType, settings, null) { }

    }
}
