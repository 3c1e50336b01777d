/*
 * Defines the argument and response pair of operator_current_settings_get, which mirrors the
 * delete pair. String keys go in through EntityKeys<string>, and CommonDataDto records come back
 * through EntityItems. Each type has an empty constructor, a single-value constructor and a
 * sequence constructor, all forwarding to the base.
 */
using Brivimex.Segment.Service.Storage.Dto;
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.Operator.Commands
{
    [Name("operator_current_settings_get")]
    public class OperatorCurrentSettingsGetArguments : EntityKeys<string>
    {
        public OperatorCurrentSettingsGetArguments()
        {
        }

        public OperatorCurrentSettingsGetArguments(string key) : base(key)
        {
        }

        /// <summary>
        /// The sequence form takes any enumerable of keys and passes it to the base as given.
        /// </summary>
        public OperatorCurrentSettingsGetArguments(IEnumerable<string> keys) : base(keys)
        {
        }
    }

    [Name("operator_current_settings_get")]
    public class OperatorCurrentSettingsGetResponse : EntityItems<CommonDataDto>
    {
        public OperatorCurrentSettingsGetResponse()
        {
        }

        public OperatorCurrentSettingsGetResponse(CommonDataDto item) : base(item)
        {
        }

        public OperatorCurrentSettingsGetResponse(IEnumerable<CommonDataDto> items) : base(items)
        {
        }
    }
}
