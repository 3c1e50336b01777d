/*
 * Builds an access-door command for the door control service. The private constructors force
 * callers through the two Create factories, which store the token and optional timings in seconds.
 * The constructors also build the AccessDoorRoot body once, and Content hands that body out.
 */
using System.Text.Json.Serialization;
using dralaria.driver.axis.module.api.requests.interfaces;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.commands
{
        public record AccessDoor : DoorControlRequest, ITokenRequest
        {
            /// <summary>
            /// Token-only form: the timing properties stay 0 and the body carries no timing values.
            /// </summary>
            private AccessDoor(string token)
            {
                Token = token;
                _content = new AccessDoorRoot(token);
            }
        
            private AccessDoor(string token, uint accessTime, uint openTooLongTime, uint preAlarmTime)
            {
                Token = token;
                AccessTime = accessTime;
                OpenTooLongTime = openTooLongTime;
                PreAlarmTime = preAlarmTime;
                // Passes the seconds on unchanged; TdcAccessDoor turns them into duration text.
                _content = new AccessDoorRoot(token, AccessTime, OpenTooLongTime, PreAlarmTime);
            }
        
            public static AccessDoor Create(string token)
            {
                return new AccessDoor(token);
            }
            public static AccessDoor Create(string token, uint accessTime, uint openTooLongTime, uint preAlarmTime)
            {
                return new AccessDoor(token, accessTime, openTooLongTime, preAlarmTime);
            }

            /// <summary>
            ///  Gets the Token Element.
            /// </summary>
            public string Token { get; private set; } = string.Empty;
        
        
            /// <summary>
            /// Gets or sets the AccessTime Element.
            /// </summary>
            public uint AccessTime { get; set; }
            /// <summary>
            /// Gets or sets the OpenTooLongTime Element.
            /// </summary>
            public uint OpenTooLongTime { get; set; }
            /// <summary>
            /// Gets or sets the PreAlarmTime Element.
            /// </summary>
            public uint PreAlarmTime { get; set; }
        

            /// <summary>
            /// Set once in a constructor. Changing AccessTime, OpenTooLongTime or PreAlarmTime
            /// afterwards does not alter this body, so Content keeps the values given to Create.
            /// </summary>
            private object _content;
            public override object Content => _content;        
        }
    
}
