/*
 * Groups a running background process's cancellation source, its task and the process name it was
 * started under.
 */
namespace dralaria.ixraren.driver.module.services;

using System.Threading;
using System.Threading.Tasks;

public record struct Container(CancellationTokenSource TokenSource, Task Task, string TaskName) {

    public CancellationTokenSource TokenSource { get; set; } = TokenSource;

    public Task Task { get; set; } = Task;

    public string TaskName { get; set; } = TaskName;
}
