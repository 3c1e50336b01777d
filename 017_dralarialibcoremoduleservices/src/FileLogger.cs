/*
 * Writes log entries to files without making callers wait on disk: Log formats each entry and
 * queues it on a bounded channel, and a background loop started by the constructor drains the
 * channel and appends each entry to a file. When Size and MaxParts are both positive, entries go
 * to numbered part files, and rotate moves on once the current part exceeds Size; otherwise all
 * entries go to one file. After construction, only that loop changes the part counter.
 */
#nullable enable
using System.Text;
using System.Threading.Channels;
using Microsoft.Extensions.Logging;

namespace dralaria.lib.core.module.services;

public readonly record struct FileLoggerConfiguration(string FileName, LogLevel Level, long Size, int MaxParts,
    bool WaitMode);

public sealed class FileLogger : ILogger
{
    readonly Channel<string> _channel;
    int _part;
    private readonly FileLoggerConfiguration _config;
    private readonly string _path;

    public FileLogger(FileLoggerConfiguration config)
    {
        _config = config;
        _path = ".";

        // The queue holds 1024 entries. In wait mode a full queue makes Log retry; otherwise
        // DropNewest discards the most recently queued entry to make room for the incoming one.
        _channel = Channel.CreateBounded<string>(new BoundedChannelOptions(1024)
        {
            FullMode = config.WaitMode ? BoundedChannelFullMode.Wait : BoundedChannelFullMode.DropNewest,
            SingleReader = true,
            SingleWriter = true,
        });

        var logPath = Environment.GetEnvironmentVariable("IXRAREN_LOG_PATH");
        if (logPath != null)
        {
            _path = logPath;
            if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
        }

        // Resumes at the last part: with name.0.log, name.1.log and name.2.log present, the count
        // is 3 and writing continues at part 2.
        var parts = Directory.GetFiles(_path, _config.FileName + ".*")?.Length ?? 0;
        _part = parts == 0 ? 0 : parts - 1;
        Task.Run(() => flush());
    }

    public IDisposable BeginScope<TState>(TState state) => new Disp();

    public bool IsEnabled(LogLevel logLevel) => _config.Level <= logLevel;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception,
        Func<TState, Exception?, string> formatter)
    {
        // The exception is appended on its own line instead of being passed to the formatter.
        var message =
            $"{DateTime.Now:yyyy-MM-dd-HH:mm:ss:ffff}::{logLevel.ToString().ToUpper()}::"
            + $"ThreadId:{Environment.CurrentManagedThreadId}::{eventId.Name}:{eventId.Id}::{formatter(state, null)}"
            + $"{(exception == null ? string.Empty : $"{Environment.NewLine}{exception}")}"
            + $"{Environment.NewLine}";

        if (_config.WaitMode) while (!_channel.Writer.TryWrite(message)) Thread.Sleep(100);
        else _channel.Writer.TryWrite(message);
    }

    private async ValueTask flush()
    {
        await foreach (var msg in _channel.Reader.ReadAllAsync())
        {
            var path = _config is { Size: > 0, MaxParts: > 0 } ? rotate() : Path.Combine(_path, _config.FileName + ".log");
            try
            {
                using var file = new FileStream(path, FileMode.OpenOrCreate,
                    FileAccess.ReadWrite, FileShare.Read | FileShare.Write | FileShare.Delete,
                    4096, true);
                file.Position = file.Length;
                var content = Encoding.UTF8.GetBytes(msg);
                file.Write(content);
                file.Flush();
            }
            catch
            {
            }
        }
    }

    private string rotate()
    {
        var path = getPath();
        while (File.Exists(path) && new FileInfo(path).Length > _config.Size)
        {
            getNextPart();
            path = getPath();
            // Deleting the next part lets it start empty.
            if (File.Exists(path)) File.Delete(path);
        }

        return path;
    }

    private bool getNextPart()
    {
        // With MaxParts 3 the counter goes from 0 up to 4 and then wraps to 0.
        if (_part <= _config.MaxParts)
        {
            _part++;
            return false;
        }

        _part = 0;
        return true;
    }

    private string getPath() => Path.Combine(_path, _config.FileName + "." + _part + ".log");

    private class Disp : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
