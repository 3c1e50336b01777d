/*
 * Describes an IUnit reached at an IP endpoint, with a name, a protocol string, verify wait time,
 * VerifyRandom byte, and visitor and staff verify settings.
 */
using System.Net;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IAlcobaryer : IUnit
{
    IPEndPoint IpAddress { get; }
    string AlcobaryerName { get; }
    string Protocol { get; }
    int WaitVerifyTime { get; }
    byte VerifyRandom { get; }
    bool IsVerifyPassVisitor { get; }
    bool IsVerifyPassStaff { get; }
    string VerifyVisitorStart { get; }
    string VerifyNoResponse { get; }
}
