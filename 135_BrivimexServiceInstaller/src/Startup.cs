/*
 * Describes how a package is launched: a target, optional arguments and a sandbox flag. It has
 * value equality over those three fields and a clone that copies the argument list.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Brivimex.Service.Installer
{
    public class Startup : IEquatable<Startup>, ICloneable
    {
        [JsonProperty("target", PropertyName = "target", Required = Required.Always)]
        public string Target { get; set; }

        [JsonProperty("args", PropertyName = "args")]
        public List<string> Arguments { get; set; }

        /// <summary>
        /// Defaults to true, so a package whose file leaves out this key is executed in the
        /// sandbox.
        /// </summary>
        [JsonProperty("execute_in_sandbox", PropertyName = "execute_in_sandbox")]
        public bool ExecuteInSandbox { get; set; } = true;

        public bool Equals(Startup other)
        {
            // Comparing with null gives false. The same instance gives true without checking the
            // fields.
            if (other.IsNull()) return false;

            if (Object.ReferenceEquals(this, other)) return true;

            return
                this.Target == other.Target
                && Enumerator.SequenceEqual(this.Arguments, other.Arguments)
                && this.ExecuteInSandbox == other.ExecuteInSandbox;
        }

        public override bool Equals(object obj) { return Equals(obj as Startup); }

        /// <summary>
        /// The hash is built from the same three fields that Equals compares, so equal instances
        /// produce equal hashes.
        /// </summary>
        public override int GetHashCode()
            => HashCodeStable.Builder
                .With(Target)
                .With(Arguments)
                .With(ExecuteInSandbox);
        
        #region ICloneable

        /// <summary>
        /// Arguments is copied into a new list, so changing one instance's list does not affect the
        /// other. A null list stays null.
        /// </summary>
        public Startup Clone() => new Startup
        {
            Target = this.Target,
            Arguments = this.Arguments.IsNotNull() ? new List<string>(this.Arguments) : null,
            ExecuteInSandbox = this.ExecuteInSandbox
        };

        object ICloneable.Clone() => this.Clone();

        #endregion
    }
}
