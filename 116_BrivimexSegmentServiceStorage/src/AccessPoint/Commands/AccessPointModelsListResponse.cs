/*
 * Response for access_point_models_list, with the same NameAttribute value as its arguments class;
 * the constructors forward none, one or many AccessPointModelDto items to the EntityItems base
 * constructors.
 */
using Brivimex.Segment.Service.Storage.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    [NameAttribute("access_point_models_list")]
    public class AccessPointModelsListResponse : EntityItems<AccessPointModelDto>
    {
        public AccessPointModelsListResponse() : base()
        {
        }

        public AccessPointModelsListResponse(AccessPointModelDto item) : base(item)
        {
        }

        public AccessPointModelsListResponse(IEnumerable<AccessPointModelDto> items) : base(items)
        {
        }
    }
}
