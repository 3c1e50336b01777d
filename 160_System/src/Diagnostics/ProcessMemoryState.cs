namespace System.Diagnostics
{
  using Newtonsoft.Json;
  using static global::System.Xtensions;

  /// <summary>
  /// Process memory state.
  /// </summary>
  public struct ProcessMemoryState : IEquatable<ProcessMemoryState>
  {
    /// <summary>
    /// Process memory allocated in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "working_set")]
    public long WorkingSet { get; set; }
    /// <summary>
    /// Memory peak in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "working_set_peak")]
    public long WorkingSetPeak { get; set; }
    /// <summary>
    /// Non paged memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "non_paged")]
    public long NonPaged { get; set; }
    /// <summary>
    /// Paged memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "paged")]
    public long Paged { get; set; }
    /// <summary>
    /// Paged peak memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "paged_peak")]
    public long PagedPeak { get; set; }
    /// <summary>
    /// Paged system memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "paged_system")]
    public long PagedSystem { get; set; }
    /// <summary>
    /// Virtual memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "virtual")]
    public long Virtual { get; set; }
    /// <summary>
    /// Virtual peak memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "virtual_peak")]
    public long VirtualPeak { get; set; }
    /// <summary>
    /// Private memory in bytes.
    /// </summary>
    [JsonProperty(PropertyName = "private")]
    public long Private { get; set; }

    /// <summary>
    /// Equality covers every memory field. Hash codes use the same fields, so equal samples hash
    /// alike.
    /// </summary>
    public static bool operator ==(ProcessMemoryState lhs, ProcessMemoryState rhs) => lhs.Equals(rhs);
    public static bool operator !=(ProcessMemoryState lhs, ProcessMemoryState rhs) => lhs.Equals(rhs).IsFalse();
    /// <summary>
    /// Checks for equality between two process memory samples.
    /// </summary>
    /// <param name="other">Sample to compare to.</param>
    /// <returns></returns>
    public bool Equals(ProcessMemoryState other) => WorkingSet == other.WorkingSet && WorkingSetPeak == other.WorkingSetPeak & NonPaged == other.NonPaged && Paged == other.Paged && PagedPeak == other.PagedPeak && PagedSystem == other.PagedSystem && Virtual == other.Virtual && VirtualPeak == other.VirtualPeak && Private == other.Private;
    /// <summary>
    /// Boxed values of any other type compare unequal.
    /// </summary>
    public override bool Equals(object obj) => obj is ProcessMemoryState other && Equals(other);
    /// <summary>
    /// Hash code for the current memory sample.
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode() => HashCodeStable.Builder.With(WorkingSet).With(WorkingSetPeak).With(NonPaged).With(Paged).With(PagedPeak).With(PagedSystem).With(Virtual).With(VirtualPeak).With(Private);
  }
}
