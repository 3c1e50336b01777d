/*
 * Declares retrieval of a service instance by its registered name.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    public interface IServiceFactoryByName<out TService>
    {
        TService Get(string name);
    }
}
