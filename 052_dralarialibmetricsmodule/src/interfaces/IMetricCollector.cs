/*
 * Contract for producing a MetricScrape asynchronously, cancellable through the given token.
 */
using dralaria.lib.metrics.module.models;

namespace dralaria.lib.metrics.module.interfaces;

public interface IMetricCollector
{
    ValueTask<MetricScrape> Collect(CancellationToken token);
}
