namespace dralaria.driver.selnora.module.api.rest.api.Auth
{
    /// <summary>
    /// License Detail class
    /// </summary>
    public record AuthDetailsLicense
    {
        /// <summary>
        /// copy of account number of account
        /// </summary>
        public int? AccountNumber { get; set; }

        /// <summary>
        /// license expiry date of account number
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// license expiry status of account number
        /// </summary>
        public string Status { get; set; } = string.Empty;

        /// <summary>
        /// license product for account number
        /// </summary>
        public string Product { get; set; } = string.Empty;

        /// <summary>
        /// license features for account number
        /// </summary>
        public List<string> Features { get; set; } = new List<string>();

        /// <summary>
        /// Number Of Controllers supported under license, -1 for unlimited
        /// </summary>
        public int NumberOfControllersSupported { get; set; }

        /// <summary>
        /// Supports Elevator,
        /// </summary>
        public bool SupportsElevator { get; set; }

        /// <summary>
        /// Supports IO with DMP,
        /// </summary>
        public bool SupportsIO { get; set; }

        /// <summary>
        /// Supports doors,
        /// </summary>
        public bool SupportsDoors { get; set; }

        /// <summary>
        /// Number Of Cameras supported under license, -1 for unlimited
        /// </summary>
        public int NumberOfCamerasSupported { get; set; }

        /// <summary>
        /// Number Of partitions supported under license, -1 for unlimited
        /// </summary>
        public int NumberOfPartitions { get; set; }

        /// <summary>
        /// whether supports LDAP
        /// </summary>
        public bool SupportsLDAP { get; set; }
    }
}
