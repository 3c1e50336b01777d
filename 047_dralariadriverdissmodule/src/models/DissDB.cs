/*
 * Pairs a connection URL with a last-event timestamp that keeps its UTC offset.
 */
using System;

namespace dralaria.driver.diss.module.models
{
    public record DissDB
    {
        public string ConnectionUrl { get; set; }
        public DateTimeOffset LastEventTime { get; set; }
    }
}
