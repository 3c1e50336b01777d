using System.Security.Cryptography;

namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// Session ids for the panels of one receiver: random, in the range 2000000000-2999999999 that a
/// panel's reconnect uses as its ConnectionID, and never one already given out.
/// </summary>
internal class SessionIdGenerator
{
    private readonly HashSet<uint> _issued = [];

    internal uint GenerateNewSessionId()
    {
        lock (_issued)
        {
            uint id;
            do
            {
                id = 2000000000u + (uint)RandomNumberGenerator.GetInt32(1000000000);
            } while (!_issued.Add(id));

            return id;
        }
    }
}
