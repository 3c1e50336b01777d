/*
 * Defines the argument and response pair of operator_current_settings_delete. The arguments carry
 * setting keys as strings, and the response carries CommonDataDto records rather than keys. Each
 * type offers an empty constructor, a single-value constructor and a sequence constructor, and
 * each of them forwards to its base collection type.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_settings_delete")]
    public class OperatorCurrentSettingsDeleteArguments : EntityKeys<string>
    {
        public OperatorCurrentSettingsDeleteArguments()
        {
        }

        /// <summary>
        /// Single-key form: new OperatorCurrentSettingsDeleteArguments("theme") hands one key to
        /// the EntityKeys base.
        /// </summary>
        public OperatorCurrentSettingsDeleteArguments(string key) : base(key)
        {
        }

        public OperatorCurrentSettingsDeleteArguments(IEnumerable<string> keys) : base(keys)
        {
        }
    }

    [Name("operator_current_settings_delete")]
    public class OperatorCurrentSettingsDeleteResponse : EntityItems<CommonDataDto>
    {
        public OperatorCurrentSettingsDeleteResponse()
        {
        }

        public OperatorCurrentSettingsDeleteResponse(CommonDataDto item) : base(item)
        {
        }

        public OperatorCurrentSettingsDeleteResponse(IEnumerable<CommonDataDto> items) : base(items)
        {
        }
    }
}
