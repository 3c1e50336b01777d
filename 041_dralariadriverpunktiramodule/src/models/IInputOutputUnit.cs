/*
 * Interfaces for units with input and output lists, and generic device lists.
 */
namespace dralaria.driver.punktir_a.module.models;

public interface IInputOutputUnit
{
    List<Input> Inputs { get; }
    List<Output> Outputs { get; }
}

public interface ILoopDevice<T>
{
    List<T> Devices { get; }
}
