/*
 * Represents an Alcobaryer child unit as an input. Its address, endpoint, name, protocol and
 * verification options are read from its settings under fixed keys on each access. It starts with
 * a single state group, UNKNOWN and NORM, and no alarms.
 */
using dralaria.driver.perco.module.interfaces.resource;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using System.Net;

namespace dralaria.driver.perco.module.unit.child
{
    public class Alcobaryer : ChildDevice, IAlcobaryer
    {
        public Alcobaryer(string uid, string unitType, string name, ISettings settings) : base(uid, unitType, name, UnitType.Input, settings, createStatesContainer(uid, BindsState, Alarms)) { }

        /// <summary>
        /// The stored int is cast to byte without a check, so a setting of 300 becomes 44.
        /// </summary>
        public override byte Address => (byte)Settings.Get<int>("address");

        public IPEndPoint IpAddress => Settings.Get<IPEndPoint>("alcobaryer_ip_address");

        public string AlcobaryerName => Settings.Get<string>("alcobaryer_name");

        public string Protocol => Settings.Get<string>("alcobaryer_protocol");

        public int WaitVerifyTime => Settings.Get<int>("wait_verify_alcobaryer_time");

        public byte VerifyRandom => Settings.Get<byte>("verify_alcobaryer_random");

        public bool IsVerifyPassVisitor => Settings.Get<bool>("verify_alcobaryer_pass_visitor");

        public bool IsVerifyPassStaff => Settings.Get<bool>("verify_alcobaryer_pass_staff");

        public string VerifyVisitorStart => Settings.Get<string>("verify_alcobaryer_visitor_start");

        public string VerifyNoResponse => Settings.Get<string>("verify_alcobaryer_no_response");

        /// <summary>
        /// A new array is built on every access; it is read when the constructor builds the states
        /// container.
        /// </summary>
        private static string[][] BindsState => new string[][] { new string[] { "UNKNOWN", "NORM" } };

        private static string[] Alarms => new string[] { };
    }
}
