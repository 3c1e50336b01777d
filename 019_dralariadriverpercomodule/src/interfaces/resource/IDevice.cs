/*
 * A device with a session ID and an endpoint for each port; the generic form sends a PercoPacket,
 * and the async call returns an IPercoData<T> reply.
 */
using System.Net;
using dralaria.driver.perco.module.api.model.v2;

namespace dralaria.driver.perco.module.interfaces.resource;

public interface IDevice
{
   ushort SessionID { get; }

   IPEndPoint GetEndPoint(ushort port);
}

public interface IDevice<T> : IDevice
{
   void Send(PercoPacket data);

   Task<IPercoData<T>> SendAsync(PercoPacket data, CancellationToken token);
}
