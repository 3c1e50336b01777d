/*
 * Generic holder pairing a string Id with a State value of type T.
 */
namespace dralaria.driver.perco.module.api;

public class ModuleState<T>
{
    public string Id { get; }

    public T State { get; }
}
