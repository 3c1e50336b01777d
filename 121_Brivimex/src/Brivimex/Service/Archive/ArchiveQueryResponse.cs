/*
 * Names the paged VerbalizedEvent result that archive queries return.
 */
namespace Brivimex.Service.Archive
{
    public class ArchiveQueryResponse: EntityPageItems<VerbalizedEvent>
    {
    }
}
