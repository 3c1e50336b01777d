/*
 * Defines the response of operator_current_logout, which carries one OperatorDto in the Item
 * property of the base class.
 */
using Brivimex.Segment.Service.Storage.Operator.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_logout")]
    public class OperatorCurrentLogoutResponse:EntityItem<OperatorDto>
    {
        /// <summary>
        /// Leaves Item unset. The constructor below sets it instead.
        /// </summary>
        public OperatorCurrentLogoutResponse()
        {
        }

        public OperatorCurrentLogoutResponse(OperatorDto item)
        {
            Item = item;
        }
    }
}
