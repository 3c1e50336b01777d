/*
 * Pairs a connection status string with the time it was last checked.
 */
using System;
namespace dralaria.driver.norrinix2.module.api
{
    public class ApiConnectionState
    {
        public string ConnectionStatus { get; set; }
        public System.DateTime LastChecked { get; set; }
    }
}
