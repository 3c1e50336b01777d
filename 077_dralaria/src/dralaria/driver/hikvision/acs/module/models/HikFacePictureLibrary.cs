/*
 * Describes one face picture library: its id, library type, optional serial number and related
 * device.
 */
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.models
{
    public record HikFacePictureLibrary
    {
        public string? Id { get; set; }

        public FaceLibType Type { get; set; }

        public string? SerialNumber { get; set; }

        public HikDevice? Device { get; set; }
    }
}
