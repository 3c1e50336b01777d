/*
 * Collect starts from the configured metrics. For each metric device it finds the controller by
 * namespace, loads the element for each of its uids, and hands that element to CollectUnit.
 * CollectUnit recurses through the unit tree and appends gauges to one shared list. After the
 * walk, every gauge is written through the metric factory, and the same list is returned as the
 * scrape.
 */
using dralaria.lib.metrics.module.interfaces;
using dralaria.lib.metrics.module.models;
using dralaria.primitives.dto.meta;
using dralaria.primitives.service.interfaces;
using Microsoft.Extensions.Options;
using Prometheus;

namespace dralaria.lib.metrics.module;

/// <summary>
/// Implementation of <see cref="IMetricCollector"/>: walks the unit trees of the controllers named by
/// the configured metric devices and gives one gauge per matching unit, an accessibility gauge
/// (1 or 0) from the unit's current states and an analog gauge from its last monitored events. Each
/// gauge is also set on the metric server's registry.
/// </summary>
internal class IxrarenMetricCollector : IMetricCollector
{
    private readonly IDriverContext _driverContext;
    private readonly IMetricEventObserver _eventObserver;
    private readonly IMetricFactory _metricFactory;
    private readonly IOptions<MetricOptions> _metricOptions;

    public IxrarenMetricCollector(IDriverContext driverContext, IMetricEventObserver eventObserver,
        IMetricFactory metricFactory, IOptions<MetricOptions> metricOptions)
    {
        _driverContext = driverContext;
        _eventObserver = eventObserver;
        _metricFactory = metricFactory;
        _metricOptions = metricOptions;
    }

    /// <inheritdoc/>
    public async ValueTask<MetricScrape> Collect(CancellationToken token)
    {
        var gauges = new List<DralariaMetric<double>>();
        foreach (var metric in _metricOptions.Value.Metrics)
        foreach (var device in metric.Devices)
        {
            // A device whose namespace has no controller is skipped without a log entry.
            var controller = _driverContext.GetDeviceControllerByOwner(device.Namespace);
            if (controller == null)
                continue;

            // ToArray takes a snapshot, so changes to Uids during the awaits cannot break the
            // loop.
            foreach (var uid in controller.Uids.ToArray())
                await CollectUnit(metric, device, controller, await controller.GetElement(uid, token), gauges, token);
        }

        // The label names are always "uid" followed by the gauge's label keys, and the values are
        // supplied in the same order.
        foreach (var gauge in gauges)
            _metricFactory.CreateGauge(gauge.Name, gauge.Help, ["uid", .. gauge.Labels.Keys])
                .WithLabels([gauge.Uid, .. gauge.Labels.Values]).Set(gauge.Value);

        return new MetricScrape(gauges);
    }

    private async ValueTask CollectUnit(Metric metric, MetricDevice device, IDeviceController controller, Unit unit,
        List<DralariaMetric<double>> gauges, CancellationToken token)
    {
        foreach (var target in device.Units.Where(u => u.InternalType == unit.InternalType))
        {
            if (target.AccessibilityOptions is { } access)
            {
                var states = (await controller.GetCurrentStates(unit.Uid, token)).Select(s => s.Id).ToArray();
                // An unavailable state always wins. With states {A, B} and Unavailable {B}, the
                // gauge is 0 even if A is in Available. When no state matches either list,
                // DefaultAvailable decides.
                var available = !states.Any(access.Unavailable.Contains) &&
                                (states.Any(access.Available.Contains) || access.DefaultAvailable);
                gauges.Add(new(unit.Uid, metric.Name, available ? 1 : 0, new Dictionary<string, string>(), metric.Help));
            }

            if (target.AnalogValueOptions is { } analog)
            {
                // One gauge is added for every monitored event with the analog id, so one unit can
                // yield several gauges of the same name.
                foreach (var @event in _eventObserver.GetUnitEvents(unit.Uid).Where(e => e.Id == analog.Id))
                {
                    // An event without a convertible value setting is skipped.
                    if (@event.Settings.Get(analog.ValueSettingId) is not IConvertible value)
                        continue;

                    // A label whose setting is missing gets an empty string as its value.
                    var labels = analog.Labels.ToDictionary(l => l, l => @event.Settings.Get(l)?.ToString() ?? "");
                    // A string value is parsed in the current culture, and a non-numeric string
                    // throws out of Collect.
                    gauges.Add(new(unit.Uid, metric.Name, value.ToDouble(null), labels, metric.Help));
                }
            }
        }

        // Each child is checked against the same device targets, so depth in the tree does not
        // matter.
        foreach (var child in unit.Units)
            await CollectUnit(metric, device, controller, child, gauges, token);
    }
}
