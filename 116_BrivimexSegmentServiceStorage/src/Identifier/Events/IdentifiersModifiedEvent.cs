/*
 * Event describing changed identifier records, built by comparing a current list with an old list
 * through the inherited EntityModifications members.
 */
using Brivimex.Segment.Service.Storage.Identifier.Dto;
using System.Collections.Generic;
using System.Linq;

namespace Brivimex.Segment.Service.Storage.Identifier.Events
{
    [Name(Name)]
    public class IdentifiersModifiedEvent : EntityModifications<IdentifierDto>
    {
        public const string Name = "identifiers_modified";

        public IdentifiersModifiedEvent() { }

        public IdentifiersModifiedEvent(
            IEnumerable<IdentifierDto> current,
            IEnumerable<IdentifierDto> old)
        {
            // Id is the key selector handed to GetChanges, and ToList runs the comparison here in
            // the constructor instead of deferring it.
            Changes = GetChanges(current, old, x => x.Id).ToList();
        }
    }
}
