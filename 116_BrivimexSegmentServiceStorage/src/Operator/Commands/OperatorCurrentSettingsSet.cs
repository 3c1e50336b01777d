/*
 * Defines the operator_current_settings_set command. Its arguments carry OperatorCommonDataDto
 * items, each a key with JSON data and no owner field. Its response is built from the current and
 * old CommonDataDto sequences and stores the GetChanges result as a list.
 */
using System.Collections.Generic;
using System.Linq;
using Brivimex.Segment.Service.Storage.Dto;
using Brivimex.Segment.Service.Storage.Operator.Dto;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_settings_set")]
    public class OperatorCurrentSettingsSetArguments : EntityItems<OperatorCommonDataDto>
    {
        public OperatorCurrentSettingsSetArguments()
        {
        }

        public OperatorCurrentSettingsSetArguments(OperatorCommonDataDto item) : base(item)
        {
        }

        public OperatorCurrentSettingsSetArguments(IEnumerable<OperatorCommonDataDto> items) : base(items)
        {
        }
    }

    [Name("operator_current_settings_set")]
    public class OperatorCurrentSettingsSetResponse : EntityModifications<CommonDataDto>
    {
        public OperatorCurrentSettingsSetResponse()
        {
        }

        public OperatorCurrentSettingsSetResponse(IEnumerable<CommonDataDto> current, IEnumerable<CommonDataDto> old)
        {
            // The key selector concatenates Owner and Key: Owner "42" with Key "ui" yields "42ui".
            // ToList materialises whatever sequence GetChanges returns.
            Changes = GetChanges(current, old, x => x.Owner + x.Key).ToList();
        }
    }
}
