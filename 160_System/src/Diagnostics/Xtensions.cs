namespace System.Diagnostics
{
  using System;
  using global::System.Diagnostics;
  using global::System.Threading;
  using global::System.Threading.Tasks;

  /// <summary>
  /// Specific xtensions for process and sampling.
  /// </summary>
  public static partial class Xtensions
  {
    /// <summary>
    /// Validate if the process is running or not.
    /// </summary>
    /// <param name="me">Process to check-</param>
    /// <returns><c>true</c> if running unless <c>false</c>.</returns>
    public static bool IsRunning(this Process me)
    {
      // Stays false for a null process or when the id lookup throws, so callers get false instead
      // of an exception.
      var result = false;
      if (me != null)
      {
        try
        {
          // Only the id is looked up again. An exited process whose id was reused by a new process
          // still reports true.
          _ = Process.GetProcessById(me.Id);
          result = true;
        }
        catch { }
      }
      return result;
    }
    #region Cpu
    /// <summary>
    /// Used whenever the caller passes TimeSpan.Zero, which is also the default parameter value.
    /// </summary>
    static readonly TimeSpan CpuUsageSamplingDurationDefault = TimeSpan.FromMilliseconds(500);
    /// <summary>
    /// Get the cpu usage for the current process since a given amount of time since last cpu time / measured execution time for that process.
    /// </summary>
    /// <param name="this">Process to sample cpu from.</param>
    /// <param name="samplingDuration">Sampling duration to implement the usage.</param>
    /// <returns>Usage value as a percentage between 0 and 100.</returns>
    public static async Task<double> CpuUsageGet(this Process @this, TimeSpan samplingDuration = default)
    {
      // Wall-clock timestamps are taken next to each CPU reading, so the divisor is the time that
      // really elapsed, not the requested delay.
      var timestampInitial = DateTime.UtcNow;
      var processIsAbandoned = false;
      // An InvalidOperationException while reading processor time marks the process as gone, and
      // the method then returns 0.
      var usageInitial = SafeSelector.Select(() => @this.TotalProcessorTime.TotalMilliseconds, (exception) => processIsAbandoned = exception.Is<InvalidOperationException>());
      if (processIsAbandoned) return default;
      await Delay.Wait(samplingDuration != TimeSpan.Zero ? samplingDuration : CpuUsageSamplingDurationDefault, CancellationToken.None);
      var timestampSampled = DateTime.UtcNow;
      var usageSampled = SafeSelector.Select(() => @this.TotalProcessorTime.TotalMilliseconds, (exception) => processIsAbandoned = exception.Is<InvalidOperationException>());
      if (processIsAbandoned) return default;
      // Example: 1000 ms of CPU over 500 ms on 4 cores gives 1000 / (4 * 500) = 0.5, reported as
      // 50.
      var usageTotal = usageSampled - usageInitial;
      var duration = (timestampSampled - timestampInitial).TotalMilliseconds;
      // Dividing by the core count keeps the result in 0 to 100 for the whole machine, not per
      // core.
      var usagePerCore = usageTotal / (Environment.ProcessorCount * duration);
      return usagePerCore * 100;
    }
    /// <summary>
    /// Returns the version of a process main module.
    /// </summary>
    /// <param name="this">Process to retrieve version from.</param>
    /// <returns>File version or product version.</returns>
    public static Version VersionGet(this Process @this)
    {
      // MainModule can throw for processes that are inaccessible or have exited. Nothing here
      // catches that.
      var moduleMain = @this.MainModule;
      // Product version is preferred. File version is the fallback, and 0.0 is returned when
      // neither parses.
      var result =
        Version.TryParse(moduleMain.FileVersionInfo.ProductVersion, out var productVersion) ? productVersion :
        Version.TryParse(moduleMain.FileVersionInfo.FileVersion, out var fileVersion) ? fileVersion :
        new Version(0, 0);
      return result;
    }
    /// <summary>
    /// Returns the process <see cref="ProcessCpuState"/>.
    /// </summary>
    /// <param name="this">Process to sample cpu state from.</param>
    /// <param name="samplingDuration">Sampling duration.</param>
    /// <returns>Process cpu state.</returns>
    public static async Task<ProcessCpuState> CpuStateGet(this Process @this, TimeSpan samplingDuration = default) => new ProcessCpuState
    {
      Total = @this.TotalProcessorTime,
      User = @this.UserProcessorTime,
      Privileged = @this.PrivilegedProcessorTime,
      Usage = await @this.CpuUsageGet(samplingDuration)
    };
    #endregion
    /// <summary>
    /// Returns the process <see cref="ProcessMemoryState"/> sample.
    /// </summary>
    /// <param name="this">Process to sample the memory state.</param>
    /// <returns>Process memory sample.</returns>
    public static ProcessMemoryState MemoryStateGet(this Process @this)
    {
      // Refresh is needed because Process caches these values from the first read. Without it,
      // repeated samples would repeat stale numbers.
      @this.Refresh();
      return new ProcessMemoryState
      {
        WorkingSet = @this.WorkingSet64,
        WorkingSetPeak = @this.PeakWorkingSet64,
        NonPaged = @this.NonpagedSystemMemorySize64,
        Paged = @this.PagedMemorySize64,
        PagedPeak = @this.PeakPagedMemorySize64,
        PagedSystem = @this.PagedSystemMemorySize64,
        Virtual = @this.VirtualMemorySize64,
        VirtualPeak = @this.PeakVirtualMemorySize64,
        Private = @this.PrivateMemorySize64
      };
    }
    /// <summary>
    /// Enables crash dumps for the process when it crashes including dumps for any crash that happened on any subprocesses.
    /// </summary>
    /// <param name="this">The process start info.</param>
    /// <param name="type">The mini dump type. Default is <see cref="MiniDumpType.MiniDumpNormal"/>.</param>
    /// <param name="filePath">The path where to store the dump. When null the default is the current working path.</param>
    /// <param name="createDumpDiagnostics">Flag to determine if dump diagnostics should be created together with the dump.</param>
    /// <remarks>
    /// See (dotnet repo) Microsoft/diagnostics/doc/CollectingCrashDumps.md
    /// These environment variables need to be set before the process is created and injected into it.
    /// </remarks>
    public static void CrashDumpEnable(this ProcessStartInfo @this, MiniDumpType type = MiniDumpType.MiniDumpNormal, string filePath = null, bool createDumpDiagnostics = false)
    {
      // These must be set on the start info before the process starts. Later changes do not reach
      // a running process.
      foreach (var envVar in Dump.GetCrashDumpEnvironmentVariables(type, filePath, createDumpDiagnostics))
      {
        var name = envVar.Item1;
        var value = envVar.Item2;
        @this.EnvironmentVariables[name] = value;
      }
    }
    /// <summary>
    /// Returns the nano seconds elapsed on the watch.
    /// </summary>
    /// <param name="this">Watch to query against.</param>
    /// <returns>Nanoseconds as long.</returns>
    public static long ElapsedNanoSeconds(this Stopwatch @this) => (@this.ElapsedTicks / (double)global::System.Diagnostics.Stopwatch.Frequency * 1E9).ToLong();
    /// <summary>
    /// Returns the micro seconds elapsed on the watch.
    /// </summary>
    /// <param name="this">Watch to query against.</param>
    /// <returns>Microseconds as long.</returns>
    public static long ElapsedMicroSeconds(this Stopwatch @this) => (@this.ElapsedTicks / (double)global::System.Diagnostics.Stopwatch.Frequency * 1E6).ToLong();
  }
}
