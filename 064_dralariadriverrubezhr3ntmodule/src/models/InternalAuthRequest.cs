/*
 * Login credentials that are posted as JSON to obtain an access token.
 */
namespace dralaria.driver.rubezh_r3_nt.module.models;

public record InternalAuthRequest(
    string UserName,
    string Password);
