/*
 * Event handler delegates that return a Task, so raisers can await subscribers.
 */
namespace System.Threading.Tasks
{
    public delegate Task AsyncEventHandler(object sender, EventArgs args);

    public delegate Task AsyncEventHandler<TEventArgs>(object sender, TEventArgs args);
}
