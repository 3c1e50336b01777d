/*
 * Argument object for access_points_register, carrying one or more AccessPointRegisterDto requests
 * through EntityItems; the constructors hand the base class nothing, a single request or a
 * sequence of requests.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Brivimex.Service.CustomAccessPointManager.Dto;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointsRegister)]
    public class AccessPointsRegisterArguments : EntityItems<AccessPointRegisterDto>
    {
        #region Constructors

        public AccessPointsRegisterArguments() { }

        public AccessPointsRegisterArguments(AccessPointRegisterDto item) : base(item) { }

        public AccessPointsRegisterArguments(IEnumerable<AccessPointRegisterDto> items) : base(items) { }

        #endregion
    }

    #endregion
}
