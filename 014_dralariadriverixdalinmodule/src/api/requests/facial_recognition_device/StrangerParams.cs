/*
 * Holds the stranger card number, Wiegand length and two access flags carried as
 * AddFRDeviceRequest.StrangerParams. The flags start false, and no value is checked.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device
{
    public record StrangerParams
    {
        /// <summary>
        /// CardNumber starts empty rather than null, and WiegandLength starts at 0.
        /// </summary>
        private String _cardNumber = string.Empty;

        private Int32 _wiegandLength;

        private Boolean _strangerAccess;

        private Boolean _strangerSwipeAccess;
        
        public String CardNumber
        {
            get => _cardNumber;
            set => _cardNumber = value;
        }

        public Int32 WiegandLength
        {
            get => _wiegandLength;
            set => _wiegandLength = value;
        }

        public Boolean StrangerAccess
        {
            get => _strangerAccess;
            set => _strangerAccess = value;
        }

        public Boolean StrangerSwipeAccess
        {
            get => _strangerSwipeAccess;
            set => _strangerSwipeAccess = value;
        }
    }
}
