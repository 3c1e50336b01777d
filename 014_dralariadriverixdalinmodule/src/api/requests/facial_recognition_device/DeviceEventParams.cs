/*
 * Holds a single SaveEventImage flag, false by default, carried as
 * AddFRDeviceRequest.DeviceEventParams.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device
{
    public record DeviceEventParams
    {
        private Boolean _saveEventImage;
        
        public Boolean SaveEventImage
        {
            get => _saveEventImage;
            set => _saveEventImage = value;
        }
    }
}
