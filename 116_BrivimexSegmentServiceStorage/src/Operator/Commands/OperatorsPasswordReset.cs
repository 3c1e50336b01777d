/*
 * Defines the operators_password_reset command. Its arguments carry OperatorPasswordResetDto
 * entries, each pairing an id with its own password text, so one request can hold resets for
 * several operators. Its response carries OperatorDto records. Each type has empty, single and
 * sequence constructors that forward to EntityItems.
 */
using Newtonsoft.Json;
using Brivimex.Segment.Service.Storage.Operator.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operators_password_reset")]
    public class OperatorsPasswordResetArguments : EntityItems<OperatorPasswordResetDto>
    {
        public OperatorsPasswordResetArguments()
        {
        }

        public OperatorsPasswordResetArguments(OperatorPasswordResetDto item) : base(item)
        {
        }

        public OperatorsPasswordResetArguments(IEnumerable<OperatorPasswordResetDto> items) : base(items)
        {
        }
    }

    [Name("operators_password_reset")]
    public class OperatorsPasswordResetResponse : EntityItems<OperatorDto>
    {
        public OperatorsPasswordResetResponse()
        {
        }

        public OperatorsPasswordResetResponse(OperatorDto item) : base(item)
        {
        }

        /// <summary>
        /// Sequence form of the response, passed to EntityItems as given.
        /// </summary>
        public OperatorsPasswordResetResponse(IEnumerable<OperatorDto> items) : base(items)
        {
        }
    }
}
