/*
 * Response object for access_points_register, holding AccessPointDto entries from the
 * Brivimex.AccessPoint.Dto namespace rather than this service's own Dto namespace; the
 * constructors forward none, one or many items to EntityItems.
 */
using Newtonsoft.Json;
using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.Service.CustomAccessPointManager.Commands
{
    #region Class Declaration

    [Name(CustomAccessPointManagerAPI.Commands.AccessPointsRegister)]
    public class AccessPointsRegisterResponse : EntityItems<AccessPointDto>
    {
        #region Constructors

        public AccessPointsRegisterResponse() { }

        public AccessPointsRegisterResponse(AccessPointDto item) : base(item) { }

        public AccessPointsRegisterResponse(IEnumerable<AccessPointDto> items) : base(items) { }

        #endregion
    }

    #endregion
}
