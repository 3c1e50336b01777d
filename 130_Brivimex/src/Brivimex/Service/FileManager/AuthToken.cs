/*
 * Token from GetToken; ToString gives "scheme token", e.g. "Bearer abc", the form of an
 * Authorization header value.
 */
using System;

namespace Brivimex.Service.FileManager
{
    public class AuthToken
    {
        public string AccessToken { get; set; }
        public string AuthenticationScheme { get; set; }
        public DateTime ValidTo { get; set; }

        public override string ToString() => AuthenticationScheme + " " + AccessToken;
    }
    
}
