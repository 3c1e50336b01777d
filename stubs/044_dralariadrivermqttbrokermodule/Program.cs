// Stand-in for a device that publishes to the MQTT broker which driver 044_dralariadrivermqttbrokermodule
// runs: MqttDevice PORT [CLIENT_ID] [USER]. It connects to the broker on 127.0.0.1:PORT (again after each
// drop, as the driver restarts its broker when the device's settings change), which the driver reports
// as CLIENT_CONNECTED, and keeps its subscriptions and the last message of each topic it receives.
// Lines typed on standard input: "sub TOPIC" subscribes (the driver reports CLIENT_SUB), "pub TOPIC TEXT"
// publishes, "list" prints the subscriptions and the last messages. It runs until standard input closes.
using System.Collections.Concurrent;
using MQTTnet;

int port = int.Parse(args[0]);
string clientId = args.Length > 1 ? args[1] : "device1";
string user = args.Length > 2 ? args[2] : clientId;
var subscriptions = new ConcurrentDictionary<string, byte>();
var received = new ConcurrentDictionary<string, string>();
var client = new MqttClientFactory().CreateMqttClient();
var options = new MqttClientOptionsBuilder().WithTcpServer("127.0.0.1", port).WithClientId(clientId).WithCredentials(user, "").Build();
using var stop = new CancellationTokenSource();

client.ApplicationMessageReceivedAsync += e =>
{
    received[e.ApplicationMessage.Topic] = e.ApplicationMessage.ConvertPayloadToString();
    Console.WriteLine($"message {e.ApplicationMessage.Topic} {received[e.ApplicationMessage.Topic]}");
    return Task.CompletedTask;
};

// Connects until the broker answers, then subscribes again to what it held before the drop.
_ = Task.Run(async () =>
{
    while (!stop.IsCancellationRequested)
    {
        if (!client.IsConnected)
            try
            {
                await client.ConnectAsync(options, stop.Token);
                Console.WriteLine($"connected to 127.0.0.1:{port} as {clientId}");
                foreach (var topic in subscriptions.Keys) await client.SubscribeAsync(topic, cancellationToken: stop.Token);
            }
            catch (Exception e) when (e is not OperationCanceledException) { }
        await Task.Delay(1000, stop.Token).ContinueWith(_ => { });
    }
});

while (Console.ReadLine() is { } line)
{
    var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (words)
        {
            case ["sub", var topic]:
                subscriptions[topic] = 0;
                if (client.IsConnected) await client.SubscribeAsync(topic);
                Console.WriteLine($"subscribed {topic}");
                break;
            case ["pub", var topic, var text]:
                await client.PublishStringAsync(topic, text);
                Console.WriteLine($"published {topic} {text}");
                break;
            case ["list"]:
                Console.WriteLine($"subscriptions: {string.Join(", ", subscriptions.Keys)}");
                foreach (var (topic, text) in received) Console.WriteLine($"last {topic} {text}");
                break;
            default:
                Console.WriteLine("commands: sub TOPIC | pub TOPIC TEXT | list");
                break;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine($"error: {e.Message}");
    }
}
stop.Cancel();
if (client.IsConnected) await client.DisconnectAsync();
