/*
 * Sends start, execute and stop commands to one task. The constructor builds the endpoint address
 * from the task API signature for the given node, with the task id appended as a detail part. It
 * passes "task" as the base endpoint's third argument.
 */
using Microsoft.Extensions.Logging;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.TaskManager.Commands.Tasks;
using System.Threading.Tasks;
using Xtensions = Brivimex.Xtensions;

namespace Brivimex.Service.TaskManager;

internal class TaskClient : RemoteEndpoint, ITaskClient
{
   /// <summary>
   /// Start and Execute pass only a literal command name, while Stop passes a typed argument
   /// object.
   /// </summary>
   public Task<MqttResult> Start(RequestParameters? parameters = default)
   {
      return Command("start", parameters);
   }

   public Task<MqttResult> Execute(RequestParameters? parameters = default)
   {
      return Command("execute", parameters);
   }

   public Task<MqttResult> Stop(TaskStopArguments arguments, RequestParameters? parameters = default)
   {
      return Command(arguments, parameters);
   }
   
   public TaskClient(IServiceContext context, string id, string? node = null,
      ILogger<TaskClient>? logger = null)
      : base(context, Brivimex.Xtensions.WithDetailsParts(TaskAPI.Signature.WithNode(node), id), "task", logger)
   {
   }
}
