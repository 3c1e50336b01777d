/*
 * Base for entity filters with a search string, an interval parse helper and an overridable
 * predicate hook.
 */
using System;
using System.Linq.Expressions;

namespace Brivimex.Filter
{
    public abstract class BaseEntityFilter
    {
        public string Search { get; set; }

        /// <summary>
        /// Any exception thrown by Parse is swallowed: the result is false and parsedValue is
        /// default.
        /// </summary>
        public bool TryParseDateTimeOffsetInterval(string value, out DateTimeOffsetInterval parsedValue)
        {
            try
            {
                parsedValue = DateTimeOffsetInterval.Parse(value);
                return true;
            }
            catch
            {
                parsedValue = default;
                return false;
            }
        }

        /// <summary>
        /// The base hands the predicate back unchanged.
        /// </summary>
        public virtual Expression<Func<TEntity, bool>> CreatePredicate<TEntity>(Expression<Func<TEntity, bool>> predicate) => predicate;
    }
}
