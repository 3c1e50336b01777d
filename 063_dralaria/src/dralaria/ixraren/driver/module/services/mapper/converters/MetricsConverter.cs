/*
 * Turns a metric scrape into protobuf statistic messages, one per gauge, copying the gauge's uid,
 * help text, name, value and labels and adding a time-to-live taken from the metric server
 * options. The messages are yielded lazily, so gauges are read only as the result is enumerated.
 */
using AutoMapper;
using dralaria.lib.metrics.module.models;
using Google.Protobuf.WellKnownTypes;
using Microsoft.Extensions.Options;
using static Drivers.Ixraren.V2.StatisticMessage.Types;

namespace dralaria.ixraren.driver.module.services.mapper.converters;

public class MetricsConverter : ITypeConverter<MetricScrape,IEnumerable<Drivers.Ixraren.V2.StatisticMessage>>
{
    private IOptions<MetricServerOptions> _options;

    public MetricsConverter(IOptions<MetricServerOptions> metricOptions)
    {
        _options = metricOptions;
    }

    public IEnumerable<Drivers.Ixraren.V2.StatisticMessage> Convert(
        MetricScrape source, 
        IEnumerable<Drivers.Ixraren.V2.StatisticMessage> destination,
        ResolutionContext context)
    {
        // One Duration, with the configured Ttl cast to whole seconds, is assigned to every
        // message built below.
        var d = new Duration();
        d.Seconds = (long) _options.Value.Ttl;
        foreach (var item in source.Gauges)
        {
            var res = new Drivers.Ixraren.V2.StatisticMessage();
            res.Endpoint = item.Uid;
            res.Hint = item.Help;
            res.Measurement = item.Name;
            res.Ttl = d;
            res.ValueDouble = item.Value;
            foreach (var x in item.Labels)
            {
                // Each label entry is deconstructed into a name and a value and copied into its
                // own Label.
                var (name,value) = x;
                res.Labels.Add(new Label(){ Name = name, Value = value});
            }
            yield return res;
        }
    }

}
