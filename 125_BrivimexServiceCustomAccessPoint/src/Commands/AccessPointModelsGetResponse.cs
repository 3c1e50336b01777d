/*
 * Response object for access_point_models_get, holding full AccessPointModelDto entries, including
 * configuration schemas, through EntityItems; the constructors pass none, one item or a sequence
 * of items to the base class.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.CustomAccessPointManager.Dto;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointModelsGet)]
    public class AccessPointModelsGetResponse : EntityItems<AccessPointModelDto>
    {
        #region Constructors

        public AccessPointModelsGetResponse() { }

        public AccessPointModelsGetResponse(AccessPointModelDto item) : base(item) { }

        public AccessPointModelsGetResponse(IEnumerable<AccessPointModelDto> items) : base(items) { }

        #endregion
    }

    #endregion
}
