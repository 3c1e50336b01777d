/*
 * Groups the device administrator login settings carried as AddFRDeviceRequest.DeviceAdminParams,
 * as plain mutable properties with no checks.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device
{
   public record DeviceAdminParams
    {
        /// <summary>
        /// These flags are nullable, so a null LoginByCardNumber or LoginByPassword stays distinct
        /// from an explicit false.
        /// </summary>
        private Boolean? _loginByCardNumber;

        private String _loginCardNumber;

        private Boolean? _loginByPassword;

        private String _loginPassword;

        /// <summary>
        /// Only AdminPassword starts empty; LoginCardNumber and LoginPassword stay null until set.
        /// </summary>
        private String _adminPassword = string.Empty;

        public Boolean? LoginByCardNumber
        {
            get => _loginByCardNumber;
            set => _loginByCardNumber = value;
        }

        public String LoginCardNumber
        {
            get => _loginCardNumber;
            set => _loginCardNumber = value;
        }

        public Boolean? LoginByPassword
        {
            get => _loginByPassword;
            set => _loginByPassword = value;
        }

        public String LoginPassword
        {
            get => _loginPassword;
            set => _loginPassword = value;
        }

        public String AdminPassword
        {
            get => _adminPassword;
            set => _adminPassword = value;
        }
    }
}
