/*
 * Login reply that adds nothing beyond the inherited "Response" envelope.
 */
namespace dralaria.driver.suprema.module.api.models;

public class LoginResponse : BioStarApiResponse
{
}
