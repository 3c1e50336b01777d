/*
 * Payload of the visitor_requests_registered event; it has the same shape as the deleted event,
 * both resting on EntityItems<VisitorRequestDto>, and differs only in the event name bound by its
 * Name attribute.
 */
using System.Collections.Generic;
using Brivimex.Service.VisitorControl.Dto;

namespace Brivimex.Service.VisitorControl.Events
{
    [Name(VisitorControlAPI.Events.VisitorRequestsRegistered)]
    public class VisitorRequestsRegisteredEvent :
        EntityItems<VisitorRequestDto>
    {
        #region Construction

        public VisitorRequestsRegisteredEvent()
        {
        } // VisitorRequestsRegisteredEvent

        public VisitorRequestsRegisteredEvent(VisitorRequestDto item)
            :
            base(item)
        {
        } // VisitorRequestsRegisteredEvent

        /// <summary>
        /// Used for batch registrations; the sequence is handed to the base as is.
        /// </summary>
        public VisitorRequestsRegisteredEvent(IEnumerable<VisitorRequestDto> items)
            :
            base(items)
        {
        } // VisitorRequestsRegisteredEvent
        #endregion
    } // VisitorRequestsRegisteredEvent
} // Brivimex.Service.VisitorControl.Events
