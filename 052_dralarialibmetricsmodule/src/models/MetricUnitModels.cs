/*
 * Defines the metric configuration tree. Each Metric lists devices, each device has a namespace
 * and units, and each unit has optional accessibility or analog-value settings.
 * MetricServerOptions supplies the server defaults.
 */
namespace dralaria.lib.metrics.module.models;

public readonly record struct MetricUnit(string InternalType,
                                         AccessibilityOptions? AccessibilityOptions,
                                         AnalogValueOptions? AnalogValueOptions);

public readonly record struct MetricDevice(string Namespace,
                                           MetricUnit[] Units);

public readonly record struct Metric(string Name, string Help, MetricDevice[] Devices);

public class MetricOptions
{
    /// <summary>
    /// Defaults to an empty array, so configuration without Metrics entries yields no metrics
    /// instead of null.
    /// </summary>
    public Metric[] Metrics { get; init; } =
        [];
}

public class MetricServerOptions
{
    public bool Enabled { get; init; }

    public string Hostname { get; init; } = "127.0.0.1";

    public ushort Port { get; init; } = 9312;

    public ushort Interval { get; init; } = 5;

    public uint Ttl { get; init; } = 20;
}
