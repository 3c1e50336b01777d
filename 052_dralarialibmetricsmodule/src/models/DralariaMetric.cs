/*
 * Defines an immutable value type holding one metric reading of type T with its identifier, name,
 * labels and help text.
 */
using System.Collections.Generic;

namespace dralaria.lib.metrics.module.models
{  
    public readonly record struct DralariaMetric<T>
    {
        public string Uid { get; init; }
        public string Name { get; init; }
        public T Value { get; init; }
        public IReadOnlyDictionary<string, string> Labels { get; init; }
        public string Help { get; init; }

        /// <summary>
        /// Help defaults to an empty string when omitted; Labels is stored as given, without a copy
        /// or null check.
        /// </summary>
        public DralariaMetric(string Uid, string Name, T Value, IReadOnlyDictionary<string, string> Labels, string Help = "")
        {
            this.Uid = Uid;
            this.Name = Name;
            this.Value = Value;
            this.Labels = Labels;
            this.Help = Help;
        }

        /// <summary>
        /// Unpacks a metric in constructor order, e.g. var (uid, name, value, labels, help) =
        /// metric.
        /// </summary>
        public void Deconstruct(out string Uid, out string Name, out T Value, out IReadOnlyDictionary<string, string> Labels, out string Help)
        {
            Uid = this.Uid;
            Name = this.Name;
            Value = this.Value;
            Labels = this.Labels;
            Help = this.Help;
        }
    }

}
