/*
 * Subclasses register named key-selector expressions with Add, which throws on a duplicate name;
 * GetCustomSortExpression returns the one keyed by the inherited PropertyName, or null when none
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Brivimex
{
    public abstract class CustomSort<TEntity> : Sort
    {
        readonly Dictionary<string, Expression> _dic = new Dictionary<string, Expression>();

        protected void Add<T>(string name, Expression<Func<TEntity, T>> expression) => _dic.Add(name, expression);

        public override Expression GetCustomSortExpression() => _dic.TryGetValue(PropertyName, out var expression) ? expression : null;
    }
}
