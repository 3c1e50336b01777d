/*
 * Combines an endpoint with every emitter kind. It adds the incoming command subscription, beacon
 * switching, and a flag for beacon control.
 */
using System.Threading.Tasks;

namespace Brivimex.Service
{
   public interface ILocalEndpoint
   : IEndpoint,
     IEventEmitter,
     IStateEmitter,
     IInformationEmitter,
     IConfigurationEmitter,
     IStatisticsEmitter
   {
      IDeliverySubscription Commands { get; }

      bool BeaconControl { get; }

      Task BeaconOn();
      Task BeaconOff();
   }

}
