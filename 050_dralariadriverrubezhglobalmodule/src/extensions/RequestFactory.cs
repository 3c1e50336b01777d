/*
 * Builds an archive request for journal entries from the given start time up to the current local
 * time, with empty category lists in the filter.
 */
namespace dralaria.driver.rubezh_global.module.models.extensions;

internal static class RequestFactory
{ 
    internal static RubezhArchive GetArciveRequest(this DateTime startedTime)
    {
        var filter = new ArchiveFilter(null,
            startedTime, DateTime.Now,
            new List<JournalSubsystemType>(),
            new List<JournalEventNameType>(),
            new List<JournalEventDescriptionType>(),
            new List<JournalObjectType>(),
            new List<Guid>(),
            new List<Guid>(),
            new List<string>(),
            true,
            true,
            100,
            100,
            new List<string>(),
            new List<string>());
        // The request carries the constant page 1, so every call asks for the first page.
        const int page = 1;
        return new RubezhArchive(filter, page);
    }
}
