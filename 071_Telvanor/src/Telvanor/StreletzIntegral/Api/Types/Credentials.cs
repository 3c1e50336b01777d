/*
 * Login payload: a required login, password and connection id, plus an optional
 * AllowedToBrodcastEvents array that defaults to null.
 */
namespace Telvanor.StreletzIntegral.Api.Types
{
    public class Credentials
    {
        public required string UserLogin { get; set; }
        public required string UserPassword { get; set; }
        public required string ConnectionId { get; set; }
        public string[]? AllowedToBrodcastEvents { get; set; } = null;
    }
}
