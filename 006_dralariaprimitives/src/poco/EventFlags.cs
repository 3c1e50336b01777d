using dralaria.primitives.poco.interfaces;

namespace dralaria.primitives.poco;

public class EventFlags : IEventFlags
{
    /// <summary>
    /// Leaves SkipDbSave at false.
    /// </summary>
    public EventFlags()
    {
    }

    public EventFlags(bool skipDbSave) => SkipDbSave = skipDbSave;

    /// <summary>
    /// Indicates whether to skip database saving for event.
    /// </summary>
    public bool SkipDbSave { get; set; }
}
