/*
 * Runs an external program with no shell and with its standard output redirected, and logs each
 * line of that output. Run starts the process right away. If the start fails, the error is logged,
 * the Process is disposed and a faulted ValueTask is returned. Otherwise the private run method
 * waits for the process to exit, while readStdOut logs output on a linked token. When run ends,
 * for any reason, it stops the reader, kills the process if it is still alive and disposes it.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace dralaria.boilerplate.common.interfaces;

/// <summary>
/// ProcessName is the executable, Cmd is its argument string and Cwd is its working directory.
/// </summary>
public record struct ProcessDescriptor
{
	public string ProcessName { get; init; }
	public string Cmd { get; init; }
	public string Cwd { get; init; }
}

public interface IExternalProcessing
{
	ValueTask Run(ProcessDescriptor processInfo, CancellationToken token);
}

internal class ExternalProcessing : IExternalProcessing
{
	/// <summary>
	/// All log entries written by this class share event id 4000.
	/// </summary>
	private readonly EventId _eventId = new EventId(4000, "ExternalProcess");
	private readonly ILogger _logger;

	public ExternalProcessing(ILogger<ExternalProcessing> logger)
	{
		this._logger = logger;
	}

	public ValueTask Run(ProcessDescriptor processInfo, CancellationToken token)
	{
		Process process = new Process();

		process.StartInfo.FileName = processInfo.ProcessName;
		process.StartInfo.RedirectStandardOutput = true;
		process.StartInfo.UseShellExecute = false;
		process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		process.StartInfo.Arguments = processInfo.Cmd;
		process.StartInfo.WorkingDirectory = processInfo.Cwd;

		try
		{
			process.Start();
		}
		catch (Exception ex)
		{
			this._logger.LogError(this._eventId, ex, "Process has failed: {ProcessName} : {Message}", processInfo.ProcessName, ex.Message);

			process.Dispose();

			return ValueTask.FromException(ex);
		}

		this._logger.LogInformation(this._eventId, "Process has started: {ProcessName}", processInfo.ProcessName);

		return run(process, processInfo, token);
	}

	private async ValueTask run(Process pProcess, ProcessDescriptor processInfo, CancellationToken token)
	{
		using CancellationTokenSource readSource = CancellationTokenSource.CreateLinkedTokenSource(token);

		try
		{
			// This task is not awaited, so it runs next to the wait below. Exceptions from it are
			// not caught by this try.
			this.readStdOut(pProcess, processInfo.ProcessName, readSource.Token);

			// Wait for process to stop
			await pProcess.WaitForExitAsync(token);
		}
		catch (Exception ex)
		{
			// A cancelled token makes WaitForExitAsync throw. The exception is logged here and not
			// rethrown, so the caller sees the ValueTask complete normally.
			this._logger.LogError(this._eventId, ex, "Process finished: {ProcessName}", processInfo.ProcessName);
		}
		finally
		{
			// stop all tasks reading
			readSource.Cancel();

			// This kill is reached when the wait ends before the process exits, for example on
			// cancellation.
			if (!pProcess.HasExited)
			{
				// Kill the process
				pProcess.Kill();
			}

			// clean process resources
			pProcess.Dispose();
		}
	}

	private async Task readStdOut(Process process, string processName, CancellationToken stoppingToken)
	{
		while (true)
		{
			stoppingToken.ThrowIfCancellationRequested();

			// ReadLineAsync returns null at end of stream, and null lines are skipped. The loop
			// ends only when the token is cancelled, which throws.
			if (await process.StandardOutput.ReadLineAsync(stoppingToken) is string str and { })
				_logger.LogInformation(_eventId, str);
		}
	}
}
