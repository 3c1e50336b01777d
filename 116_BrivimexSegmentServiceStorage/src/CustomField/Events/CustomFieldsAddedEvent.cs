/*
 * Event named custom_fields_added that carries added CustomFieldDto items. Its constructors take
 * nothing, one item or a sequence, and pass the last two straight to EntityItems.
 */
using System.Collections.Generic;

using Brivimex.Segment.Service.Storage.CustomField.Dto;

namespace Brivimex.Segment.Service.Storage.CustomField.Events {
    [Name("custom_fields_added")]
    public class CustomFieldsAddedEvent : EntityItems<CustomFieldDto> {

        public CustomFieldsAddedEvent() {

        }

        public CustomFieldsAddedEvent(CustomFieldDto item) : base (item) {

        }

        public CustomFieldsAddedEvent(IEnumerable<CustomFieldDto> items) : base (items) {

        }
    }
}
