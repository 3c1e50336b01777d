namespace dralaria.driver.selnora.module.api.Realtime.Events
{
    /// <summary>
    /// Contains the information provided when a controller is connected
    /// </summary>
    public class ConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// The MacAddress of the Controller
        /// </summary>
        public string MacAddress { get; set; } = string.Empty;
    }
}
