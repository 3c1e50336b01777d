/*
 * Shape of a version reply: version text and an integer ModeCommunication.
 */
namespace dralaria.driver.vauban_verso.module.impl.Communication.Responses
{
    internal class GetVersionResponse
    {

        public string Version { get; set; }
        public int ModeCommunication { get; set; }
    }

}
