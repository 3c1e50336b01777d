namespace System.Diagnostics
{
  using System.Collections.Generic;
  using static global::System.Xtensions;

  public static class Dump
  {
    /// <summary>
    /// Helper methods to call on when injecting crash dump environment variables into a process.
    /// See (dotnet repo) Microsoft/diagnostics/doc/CollectingCrashDumps.md.
    /// </summary>
    public static List<(string, string)> GetCrashDumpEnvironmentVariables(MiniDumpType type = MiniDumpType.MiniDumpNormal, string filePath = null, bool createDumpDiagnostics = false)
    {
      // With no path given, the dump name falls back to crash.dmp, which is relative to the
      // working directory of the started process.
      return new List<(string, string)>()
      {
        (EnvironmentVariableName.EnableMiniDump, "1"),
        (EnvironmentVariableName.MiniDumpType, type.ToValueString()),
        (EnvironmentVariableName.MiniDumpName, !filePath.IsNullOrWhitespace() ? filePath : $"crash.dmp"),
        (EnvironmentVariableName.CreateDumpDiagnostics, createDumpDiagnostics.ToByte().ToString())
      };
    }
    /// <summary>
    /// Names of the runtime environment variables that turn on crash dumps.
    /// </summary>
    public static class EnvironmentVariableName
    {
      /// <summary>
      /// Enable production of dump files on process abort.
      /// </summary>
      public const string EnableMiniDump = "DOTNET_DbgEnableMiniDump";
      /// <summary>
      /// Specifies the dump type to produce. Defaults to "Normal".
      /// Values are: Mini (1), Heap (2), Triage (3) and Full (4).
      /// </summary>
      public const string MiniDumpType = "DOTNET_DbgMiniDumpType";
      /// <summary>
      /// The path where the dump is written to. Can include %p for process id. Defaults to core.%p.
      /// </summary>
      public const string MiniDumpName = "DOTNET_DbgMiniDumpName";
      /// <summary>
      /// Create crash report JSON document file and enable("1"/"true") or disable ("0"/"false") crash thread support. Default: enabled.
      /// </summary>
      public const string CreateDumpDiagnostics = "DOTNET_CreateDumpDiagnostics";
    }
  }
}
