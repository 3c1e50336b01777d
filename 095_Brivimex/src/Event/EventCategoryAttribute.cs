/*
 * Tags any kind of code element with an event category; one element may carry several such tags.
 */
using System;

namespace Brivimex.Event
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class EventCategoryAttribute : Attribute
    {
        public EventCategoryAttribute(EventCategoryType category) => Value = category;

        public EventCategoryType Value { get; }
    }
 }
