/*
 * Arguments for auth_groups_get, naming the groups to fetch; the constructors only forward one
 * name or many to EntityNames.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("auth_groups_get")]
    public class GroupsGetArguments : EntityNames
    {
        public GroupsGetArguments() { }

        public GroupsGetArguments(string name) : base(name) { }

        public GroupsGetArguments(IEnumerable<string> names) : base(names) { }
    }
}
