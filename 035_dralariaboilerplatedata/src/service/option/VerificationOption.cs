/*
 * Holds verification settings: an optional integer timeout and a string value.
 */
namespace dralaria.boilerplate.data.service.option
{
    public class VerificationOption
    {
        /// <summary>
        /// Null when no timeout value has been set.
        /// </summary>
        public int? TimeOut { get; set; }
        public string ResultTimeOut { get; set; }
    }
}
