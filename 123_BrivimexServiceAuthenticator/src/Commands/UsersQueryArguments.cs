/*
 * Arguments for auth_users_query: a query string plus an optional Pagination that defaults to
 * null.
 */
namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_users_query")]
    public class UsersQueryArguments : EntityQueryByString
    {
        public UsersQueryArguments() { }

        public UsersQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
    }
}
