/*
 * Response object for access_point_models_list, holding AccessPointModelDigestDto entries, the
 * lighter model form without a configuration schema; unlike the get and register types it has no
 * single-item constructor.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.CustomAccessPointManager.Dto;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointModelsList)]
    public class AccessPointModelsListResponse : EntityItems<AccessPointModelDigestDto>
    {
        #region Constructors

        public AccessPointModelsListResponse() { }

        public AccessPointModelsListResponse(IEnumerable<AccessPointModelDigestDto> items) : base(items) { }

        #endregion
    }

    #endregion
}
