/*
 * Builds a door-state request that holds one token and exposes it as Content, wrapped in the JSON
 * root object.
 */
namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData
{
    public record GetDoorState : DoorControlRequest, interfaces.ITokenRequest
    {
        /// <summary>
        /// The constructor is private, so instances come only through Create.
        /// </summary>
        private GetDoorState(string token) => Token = token;
        public static GetDoorState Create(string token) => new GetDoorState(token);
        string _token = string.Empty;
        public string Token { get => _token; private set => _token = value; }

        public override object Content => new GetDoorStateRoot(Token);
    }
}
