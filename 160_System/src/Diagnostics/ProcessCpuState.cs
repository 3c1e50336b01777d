namespace System.Diagnostics
{
  using Newtonsoft.Json;
  using static global::System.Xtensions;

  /// <summary>
  /// Process cpu state.
  /// </summary>
  public struct ProcessCpuState : IEquatable<ProcessCpuState>
  {
    /// <summary>
    /// Total cpu hardware time.
    /// </summary>
    [JsonProperty(PropertyName = "total")]
    public TimeSpan Total { get; set; }
    /// <summary>
    /// User space cpu time.
    /// </summary>
    [JsonProperty(PropertyName = "user")]
    public TimeSpan User { get; set; }
    /// <summary>
    /// Privileged mode cpu time.
    /// </summary>
    [JsonProperty(PropertyName = "privileged")]
    public TimeSpan Privileged { get; set; }
    /// <summary>
    /// Usage as a percentage, as calculated.
    /// </summary>
    [JsonProperty(PropertyName = "usage")]
    public double Usage { get; set; }

    /// <summary>
    /// Equality compares all four fields, including the double Usage by exact value.
    /// </summary>
    public static bool operator ==(ProcessCpuState lhs, ProcessCpuState rhs) => lhs.Equals(rhs);
    public static bool operator !=(ProcessCpuState lhs, ProcessCpuState rhs) => lhs.Equals(rhs).IsFalse();
    /// <summary>
    /// Checks for equality between two process cpu states.
    /// </summary>
    /// <param name="other">State to compare to.</param>
    /// <returns></returns>
    public bool Equals(ProcessCpuState other) => Total.Equals(other.Total) && User.Equals(other.User) && Privileged.Equals(other.Privileged) && Usage == other.Usage;
    /// <summary>
    /// Boxed values of any other type compare unequal.
    /// </summary>
    public override bool Equals(object obj) => (obj is ProcessCpuState other) && Equals(other);
    /// <summary>
    /// Get the process cpu state hash code.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode() => HashCodeStable.Builder.With(Total).With(User).With(Privileged).With(Usage);
  }
}
