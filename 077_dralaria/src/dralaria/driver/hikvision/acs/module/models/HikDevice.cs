/*
 * One access-control device row, keyed by serial number, with its employee-number counter and the
 * person, time-zone and face-library links mapped to it.
 */
using System.Collections.Generic;

namespace dralaria.driver.hikvision.acs.module.models
{
    public record HikDevice
    {
        /// <summary>
        /// Principal key that the People, Timezones and FacePictureLibraries relationships point
        /// at.
        /// </summary>
        public string SerialNumber { get; set; } = null!;
        //начальный номер сотрудника для выдачи
        public int LastId { get; set; }
        public ICollection<HikPersonLink> People { get; set; } = null!;
        public ICollection<HikTimeZoneLink> Timezones { get; set; } = null!;
        public ICollection<HikFacePictureLibrary> FacePictureLibraries { get; set; } = null!;
    }
}
