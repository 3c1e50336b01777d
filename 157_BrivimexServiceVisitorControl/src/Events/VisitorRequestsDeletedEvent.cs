/*
 * Payload of the visitor_requests_deleted event, holding deleted VisitorRequestDto items through
 * the EntityItems base; the constructors only forward nothing, one item or a sequence to that
 * base.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Events
{
    [Name(VisitorControlAPI.Events.VisitorRequestsDeleted)]
    public class VisitorRequestsDeletedEvent :
        EntityItems<VisitorRequestDto>
    {
        //
        // Construction
        //

        public VisitorRequestsDeletedEvent()
        {
        } // VisitorRequestsDeletedEvent

        /// <summary>
        /// Single-item shortcut, so callers need not wrap one DTO in a collection.
        /// </summary>
        public VisitorRequestsDeletedEvent(VisitorRequestDto item)
            :
            base(item)
        {
        } // VisitorRequestsDeletedEvent

        public VisitorRequestsDeletedEvent(IEnumerable<VisitorRequestDto> items)
            :
            base(items)
        {
        } // VisitorRequestsDeletedEvent
    } // VisitorRequestsDeletedEvent
} // Brivimex.Service.VisitorControl.Events
