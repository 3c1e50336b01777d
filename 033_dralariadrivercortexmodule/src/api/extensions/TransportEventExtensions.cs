/*
 * Converts a transport event into an ICortexEvent by passing objNumber, zone, eventCode and part,
 * in that order, to the CortexEvent constructor.
 */
using dralaria.driver.cortex.module.api.models;
using dralaria.driver.cortex.module.transport.models;

namespace dralaria.driver.cortex.module.api.extensions;

public static class TransportEventExtensions
{
   public static ICortexEvent ParseEvent(this TransportEvent e)
   {
      return new CortexEvent(e.objNumber, e.zone, e.eventCode, e.part);
   }
}
