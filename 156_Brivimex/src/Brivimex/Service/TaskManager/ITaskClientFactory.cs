/*
 * Makes a task client bound to a task id and an optional node.
 */
using System.Threading.Tasks;

namespace Brivimex.Service.TaskManager;

public interface ITaskClientFactory
{
   Task<ITaskClient> Create(string id, string? node = null);
}
