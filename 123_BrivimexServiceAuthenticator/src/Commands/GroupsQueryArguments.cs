/*
 * Arguments for auth_groups_query: a query string and an optional Pagination, which defaults to
 * null.
 */
namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_query")]
    public class GroupsQueryArguments : EntityQueryByString
    {
        public GroupsQueryArguments() { }

        public GroupsQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
    }
}
