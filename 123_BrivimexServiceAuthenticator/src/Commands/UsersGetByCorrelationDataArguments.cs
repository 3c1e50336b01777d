/*
 * Arguments for auth_users_get_by_correlation_data, where Create accepts a value of any type and
 * stores its ToJson text in CorrelationData.
 */
using System.Json.Serialization;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_get_by_correlation_data")]
    public class UsersGetByCorrelationDataArguments : EntityCorrelationData
    {
        public static UsersGetByCorrelationDataArguments Create<TData>(TData data)
        {
            return new UsersGetByCorrelationDataArguments { CorrelationData = data.ToJson() };
        }

        public UsersGetByCorrelationDataArguments() { }
    }
}
