/*
 * Declares the commands a client can send to a single task: start, execute, and stop, where stop
 * takes arguments. Each command returns the bus result.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.TaskManager.Commands.Tasks;
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager
{
   public interface ITaskClient : IRemoteEndpoint
   {
      Task<MqttResult> Start(RequestParameters? parameters = default);

      Task<MqttResult> Execute(RequestParameters? parameters = default);

      Task<MqttResult> Stop(TaskStopArguments arguments, RequestParameters? parameters = default);
   }
}
