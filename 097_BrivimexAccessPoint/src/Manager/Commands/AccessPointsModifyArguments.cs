using Brivimex.AccessPoint.Dto;
using System.Collections.Generic;

namespace Brivimex.AccessPoint.Manager.Commands
{
    /// <summary>
    /// The argument for the <see cref="AccessPointsModifyArguments"/> command.
    /// </summary>
    /// <remarks>
    /// Command: <see cref="AccessPointManagerBaseAPI.Commands.AccessPointsModify"/>.
    /// </remarks>
    [Name(AccessPointManagerBaseAPI.Commands.AccessPointsModify)]
    public class AccessPointsModifyArguments : EntityItems<AccessPointNamedMutationDto>
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifyArguments()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifyArguments(AccessPointNamedMutationDto item) : base(item)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        public AccessPointsModifyArguments(IEnumerable<AccessPointNamedMutationDto> items) : base(items)
        {
        }
    }
}
