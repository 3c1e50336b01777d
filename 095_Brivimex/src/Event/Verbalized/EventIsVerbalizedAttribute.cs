/*
 * Marks a field with a flag that carries no data, at most once per field.
 */
using System;

namespace Brivimex.Event.Verbalized
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class EventIsVerbalizedAttribute : Attribute { }
 }
