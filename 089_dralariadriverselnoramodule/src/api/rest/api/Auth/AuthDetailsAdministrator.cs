namespace dralaria.driver.selnora.module.api.rest.api.Auth
{
    /// <summary>
    /// Administrator detail class
    /// </summary>
    public record AuthDetailsAdministrator
    {
        /// <summary>
        /// id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// First Name
        /// </summary>
        public string FirstName { get; set; } = string.Empty;

        /// <summary>
        /// LastName
        /// </summary>
        public string LastName { get; set; } = string.Empty;

        /// <summary>
        /// FullName
        /// </summary>
        public string FullName { get; set; } = string.Empty;

        /// <summary>
        /// flag for System Administrator
        /// </summary>
        public bool IsSystemAdmin { get; set; }

        /// <summary>
        /// flag for if an alert sound should be played through monitor audio outputs
        /// </summary>
        public bool PlaySoundOnAlert { get; set; }

        /// <summary>
        /// Persona privileges
        /// </summary>
        public List<string> Privileges { get; set; } = new List<string>();
    }
}
