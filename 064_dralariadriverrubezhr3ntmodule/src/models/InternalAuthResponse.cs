/*
 * Token reply read as JSON after a successful login request.
 */
namespace dralaria.driver.rubezh_r3_nt.module.models;

public record InternalAuthResponse(
    string UserName,
    string AccessToken,
    DateTime AccessExpiration);
