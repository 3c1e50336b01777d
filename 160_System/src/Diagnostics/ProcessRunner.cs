namespace System.Diagnostics
{
  using System;
  using global::System.Diagnostics;
  using global::System.IO;
  using global::System.Linq;

  /// <summary>
  /// Default process runner.
  /// </summary>
  public class ProcessRunner
  {
    private readonly string _path;
    private readonly string _fileName;
    private readonly string _arguments;
    private readonly object _sync = new object();
    /// <summary>
    /// Kill waits up to 30 s for the exit, then returns without raising an error.
    /// </summary>
    static readonly int _waitForExitTimeout = (int)TimeSpan.FromSeconds(30).TotalMilliseconds;
    /// <summary>
    /// Preset initializes hides the process when latest on the startup event.
    /// </summary>
    public static Action<ProcessStartInfo> HiddenConsoleProcessInitializer { get; } = (ProcessStartInfo startInfo) =>
    {
      startInfo.CreateNoWindow = true;
      startInfo.WindowStyle = ProcessWindowStyle.Hidden;
      // UseShellExecute must be false so that CreateNoWindow and the environment variables take
      // effect.
      startInfo.UseShellExecute = false;
    };
    public ProcessRunner(string filePath, string arguments = default)
    {
      _path = Path.GetDirectoryName(filePath);
      _fileName = Path.GetFileName(filePath);
      _arguments = arguments;
    }
    /// <summary>
    /// Wraps an existing process. The arguments stay null, so a later Run starts the program
    /// without arguments.
    /// </summary>
    ProcessRunner(Process process)
    {
      var processPath = process.MainModule.FileName;
      _path = Path.GetDirectoryName(processPath);
      _fileName = Path.GetFileName(processPath);
      Process = process;
    }
    /// <summary>
    /// Delegate for last <see cref="ProcessStartInfo"/> changes when processing start is called.
    /// </summary>
    public Action<ProcessStartInfo> InitializerAction { get; set; }
    /// <summary>
    /// The current process associated with this runner.
    /// </summary>
    public Process Process { get; private set; }
    /// <summary>
    /// Run the configured process.
    /// </summary>
    public void Run()
    {
      lock (_sync)
      {
        if (!IsRunning)
        {
          // A null argument string becomes empty, which ProcessStartInfo accepts.
          var startInfo = new ProcessStartInfo(Path.Combine(_path, _fileName), _arguments ?? string.Empty);
          // Runs last, so it can override anything set above, such as the hidden-console preset.
          InitializerAction?.Invoke(startInfo);
          // Disposes of any previous, exited Process before it is replaced.
          using (Process)
          {
            try
            {
              // Cleared first, so a failed start leaves Process null rather than pointing at the
              // disposed instance.
              Process = default;
              // Start failures are swallowed. Callers find out through IsRunning.
              Process = global::System.Diagnostics.Process.Start(startInfo);
            }
            catch
            {

            }
          }
        }
      }
    }
    /// <summary>
    /// Kill the current running process.
    /// </summary>
    public void Kill()
    {
      lock (_sync)
      {
        if (IsRunning)
        {
          // The field is detached before Kill, so IsRunning is false even if killing throws.
          using (var process = Process)
          {
            try
            {
              Process = default;
              process.Kill();
              process.WaitForExit(_waitForExitTimeout);
            }
            catch { }
          }
        }
      }
    }
    /// <summary>
    /// Checks if the process is currently running or not.
    /// </summary>
    public bool IsRunning
    {
      get
      {
        lock (_sync)
        {
          // The lock is reentrant, so Run and Kill can read this while already holding it.
          return Process?.IsRunning() ?? false;
        }
      }
    }
    /// <summary>
    /// Ensures the process is running by running it or does nothing if already running.
    /// </summary>
    public bool EnsureRunning()
    {
      var result = false;
      lock (_sync)
      {
        // The check and the start happen under one lock, so concurrent calls start at most one
        // process.
        if (!IsRunning) Run();
        result = IsRunning;
      }
      return result;
    }
    /// <summary>
    /// Restarts the process by first calling kill and then ensure running.
    /// </summary>
    public bool Restart()
    {
      var result = false;
      lock (_sync)
      {
        // Kill and start happen inside one lock, so no other caller can start the process between
        // them.
        Kill();
        result = EnsureRunning();
      }
      return result;
    }
    /// <summary>
    /// Kills all processes with the provided file name.
    /// </summary>
    /// <param name="filePath">Process file path.</param>
    public static void KillAllInstances(string filePath)
    {
      
      // The lookup is by name only, without the extension. Any process with that name is killed,
      // whatever its path.
      var processes = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(filePath)).ToList();
      foreach (var process in processes)
      {
        try
        {
          // Each process is disposed of, and a failure on one does not stop the rest.
          using (process)
          {
            process.Kill();
            process.WaitForExit(_waitForExitTimeout);
          }
         
        }
        catch { }
      }
    }
  }
}
