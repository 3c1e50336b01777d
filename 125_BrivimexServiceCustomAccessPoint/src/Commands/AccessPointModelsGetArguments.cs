/*
 * Argument object for the access_point_models_get command, carrying names through EntityNames; its
 * three constructors pass nothing, one name or a sequence of names to the base class.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.CustomAccessPointManager.Commands;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointModelsGet)]
    public class AccessPointModelsGetArguments : EntityNames
    {
        #region Constructors

        public AccessPointModelsGetArguments() { }

        public AccessPointModelsGetArguments(string name) : base(name) { }

        public AccessPointModelsGetArguments(IEnumerable<string> names) : base(names) { }

        #endregion
    }

    #endregion
}
