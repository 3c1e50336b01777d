using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Brivimex.Hive;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service
{
    /// <summary>
    /// Extension methods of the Brivimex.Service namespace.
    /// </summary>
    public static partial class Xtensions
    {        
        /// <summary>
        /// Asynchronously converts any model to a transferable data instance.
        /// </summary>
        public static async Task<List<TDto>> ToDtos<TModel, TDto>(this IDtoFactory<TModel, TDto> @this, IEnumerable<TModel> models, System.Globalization.CultureInfo culture = null)                                                             
            => await models
                .SelectAsync(model => @this.ToDto(model, culture))
                    .ToList();
    }
}
