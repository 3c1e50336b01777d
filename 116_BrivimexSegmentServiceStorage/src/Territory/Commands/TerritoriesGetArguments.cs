/*
 * Request arguments for the territories_get command: one or more territory ids, held by the
 * EntityIDs base and accepted either singly or as a sequence.
 */
namespace Brivimex.Segment.Service.Storage.Territory.Commands
{
    using global::System.Collections.Generic;
    using Common;
    using Dto;

    [Name("territories_get")]
    public class TerritoriesGetArguments : EntityIDs<string>
    {
        public TerritoriesGetArguments()
        {
        }

        public TerritoriesGetArguments(string id)
            : base(id)
        {
        }

        public TerritoriesGetArguments(IEnumerable<string> ids)
            : base(ids)
        {
        }
    }

}
