/*
 * Builds the JSON body for a user-list request: Content returns a root whose only property is an
 * empty object under the key "axudb:GetUserInfoList", so it serializes as
 * {"axudb:GetUserInfoList":{}}.
 */
using dralaria.driver.axis.module.api.requests.interfaces;
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.UserService
{
    public record GetUserInfoList : UserRequest
    {
        public override object Content => new GetUserInfoListRoot();
    }
    /// <summary>
    /// This class is responsible for serializing the GetUserInfoListRoot object to JSON
    /// </summary>
    public record GetUserInfoListRoot
    {
        AxudbGetUserInfoList getUserInfoList;

        public GetUserInfoListRoot()
        {
            getUserInfoList = new AxudbGetUserInfoList();
        }
        /// <summary>
        /// The attribute puts the axudb-prefixed key into the JSON; without it, the key would be
        /// the C# property name.
        /// </summary>
        [JsonPropertyName("axudb:GetUserInfoList")]
        public AxudbGetUserInfoList axudbGetUserInfoList { get => getUserInfoList; set => getUserInfoList = value; }

    }
    public record AxudbGetUserInfoList
    {
    }
}
