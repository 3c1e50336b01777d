/*
 * Add-time set item: it adds nothing to the shared base members.
 */
using Newtonsoft.Json;

namespace Brivimex.Segment.Service.Storage.CustomField.Dto.CustomFieldSet
{
    public class CustomFieldSetItemAddDto : Base.CustomFieldSetItemBaseDto
    {
    }
}
