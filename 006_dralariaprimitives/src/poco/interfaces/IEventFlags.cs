/*
 * Per-event flags; SkipDbSave is the one member here with a setter.
 */
namespace dralaria.primitives.poco.interfaces;

public interface IEventFlags
{
    public bool SkipDbSave { get; set; }
}
