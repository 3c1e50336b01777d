/*
 * Row type that holds one device index and the date and time of its last event, keyed by Id.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.vauban_verso.module.impl.Repository.Models
{
    public class LastEvent
    {
        public int Id { get; set; }
        public string? DeviceIndex { get; set; }
        public DateTime LastEventDateTime { get; set; }
    }
}
