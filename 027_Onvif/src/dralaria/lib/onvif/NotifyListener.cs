using System.Net;
using Onvif.Services;

namespace dralaria.lib.onvif;

// ============================================================================
// | Public types                                                             |
// ============================================================================

/// <summary>
/// An HTTP server for receiving Message data.
/// </summary>
public class NotifyListener
{
    private HttpListener? _listener;
    private CancellationTokenSource? _ctsListen;
    private Thread? _listenThread;

    /// <summary>
    /// Gets fired when messages are received.
    /// </summary>
    public EventHandler<GetMessagesResponse>? OnNotifyEvent;

    /// <summary>
    /// Instantiates a new instance of the <see cref="NotifyListener" /> class.
    /// </summary>
    /// <param name="uri">The URI path for notifications.</param>
    /// <param name="prefix">The URL to listen on.</param>
    public NotifyListener(string uri, string prefix)
    {
        this.UriPath = uri;

        _listener = new HttpListener();
        _listener.Prefixes.Add(prefix);
    }

    /// <summary>
    /// The URI path for notifications.
    /// </summary>
    public string UriPath { get; }

    /// <summary>
    /// Starts the Http listener.
    /// </summary>
    public void Start()
    {
        // A non-null token source marks the listener as running, so repeated Start calls do
        // nothing.
        if (_ctsListen != null)
        {
            return;
        }

        _listener.Start();

        _ctsListen = new CancellationTokenSource();
        _listenThread = new Thread(ListenRoutine);
        _listenThread.Start(_ctsListen.Token);
    }

    /// <summary>
    /// Stops the Http listener.
    /// </summary>
    public void Stop()
    {
        if (_ctsListen == null)
        {
            return;
        }

        // Fields are cleared first so a second Stop returns at once.
        var cts = _ctsListen;
        _ctsListen = null;

        var thread = _listenThread;
        _listenThread = null;

        // Cancel before stopping the listener, so when the blocked GetContext fails the loop finds
        // the token cancelled and exits instead of waiting again.
        cts.Cancel();
        _listener.Stop();
        // After Join returns, no handler is still running or will be invoked, since events fire
        // only on this thread.
        thread.Join();
    }

    private void ListenRoutine(object? obj)
    {
        var token = (CancellationToken)obj;

        while (!token.IsCancellationRequested)
        {
            try
            {
                // We will wait here until we either receive a call, or
                // are closed, which means the listener thread will block/wait.
                var context = _listener.GetContext();
                using var httpResponse = context.Response;

                if (!_listener.IsListening)
                {
                    break;
                }

                var request = context.Request;

                using (var reader = new StreamReader(request.InputStream, request.ContentEncoding))
                {
                    // Handlers run on the listener thread, so a slow handler delays the next
                    // request.
                    var response = Onvif.SoapSerializator.DeserializeOnvifDataResponse<GetMessagesResponse>(reader.ReadToEnd());

                    // Fire our event handlers for anyone listening with newly received messages.
                    this.OnNotifyEvent?.Invoke(this, response);
                }
            }
            catch (OperationCanceledException)
            {
                break;
            }
            catch (Exception exception)
            {
                // Bad requests or failed parses are only logged and listening continues.
                Console.WriteLine(exception);
            }
        }
    }
}
