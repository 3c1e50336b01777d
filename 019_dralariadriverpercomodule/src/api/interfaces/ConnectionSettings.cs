/*
 * Value record holding the address, password and device type for a connection.
 */
using System.Threading.Channels;

namespace dralaria.driver.perco.module.api.interfaces;

public record struct ConnectionSettings(string Address, string Password, string TypeDevice);
