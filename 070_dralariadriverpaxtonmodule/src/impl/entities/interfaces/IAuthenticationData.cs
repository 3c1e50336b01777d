/*
 * Read-only server address, username and password.
 */
namespace dralaria.driver.paxton.module.impl.entities.interfaces;

public interface IAuthenticationData
{
    string Address { get; }
    string Username { get; }
    string Password { get; }
}
