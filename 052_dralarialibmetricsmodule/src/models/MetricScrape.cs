/*
 * Carries the result of one collection pass: a read-only list of double-valued gauges.
 */
using dralaria.lib.metrics.module.interfaces;

namespace dralaria.lib.metrics.module.models;

public readonly record struct MetricScrape(IReadOnlyList<DralariaMetric<double>> Gauges);
