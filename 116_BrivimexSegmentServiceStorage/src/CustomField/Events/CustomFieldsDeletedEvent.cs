/*
 * Event named custom_fields_deleted that carries removed CustomFieldDto items. Its constructors
 * take nothing, one item or a sequence, and pass the last two straight to EntityItems.
 */
using System.Collections.Generic;

using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_deleted")]
    public class CustomFieldsDeletedEvent : EntityItems<CustomFieldDto> {

        public CustomFieldsDeletedEvent() {

        }

        public CustomFieldsDeletedEvent(CustomFieldDto item) : base (item) {

        }

        public CustomFieldsDeletedEvent(IEnumerable<CustomFieldDto> items) : base (items) {

        }
    }
}
