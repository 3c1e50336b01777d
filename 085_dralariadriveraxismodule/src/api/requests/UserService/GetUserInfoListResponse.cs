/*
 * Holds a user info list reply, each entry with its token, Name and Description; the list starts
 * empty rather than null.
 */
using System.Collections.Generic;

namespace dralaria.driver.axis.module.api.requests.UserService
{
    public record GetUserInfoListResponse
    {
        public List<UserInfo> UserInfo { get; set; }

        public GetUserInfoListResponse()
        {
            UserInfo = [];
        }
    }

    public record UserInfo
    {
        public string token { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
    }
}
