/*
 * Argument object for access_point_models_list; its only content is the optional pagination block,
 * which stays null when the JSON omits "pagination".
 */
using Newtonsoft.Json;
using Brivimex.Service.CustomAccessPointManager.Commands;
using System;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointModelsList)]
    public class AccessPointModelsListArguments
    {
        #region Attribute Properties
        
        [JsonProperty(PropertyName = "pagination")]
        public Pagination Pagination { get; set; }

        #endregion
    }

    #endregion
}
