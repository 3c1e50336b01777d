/*
 * A synchronous device client. IsConnected, OpenConnection and CloseConnection manage the session,
 * and the other members act on a terminal or module number and hand back what the native side
 * returns.
 */
using dralaria.driver.heart.module.models;
using dralaria.driver.heart.module.models.third;

namespace dralaria.driver.heart.module.api.interfaces;

public interface IHeartClient : IDisposable
{
    bool IsConnected { get; }
    double OpenConnection();
    bool CloseConnection();
    StructModuleType GetModuleType(byte moduleNumber, int timeoutSec);
    int PingTerminal(byte terminalNo, int timeoutSec);
    double SynchronizeDateTime(byte terminalNo, int timeoutSec);
    double ControllDoor(byte moduleNumber, int command);
    double AddAccessCard(byte moduleNumber, structAccessCard card);
    double DeleteAccessCard(byte moduleNumber, string card);
}
