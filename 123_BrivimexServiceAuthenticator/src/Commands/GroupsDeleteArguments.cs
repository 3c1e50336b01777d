/*
 * Arguments for $auth_groups_delete, taking a single group name or a sequence of names and handing
 * either to the EntityNames base.
 */
using System.Collections.Generic;

namespace Brivimex.Service.Authenticator.Commands
{
    [Name("$auth_groups_delete")]
    public class GroupsDeleteArguments : EntityNames
    {
        public GroupsDeleteArguments() { }

        public GroupsDeleteArguments(string name) : base(name) { }

        public GroupsDeleteArguments(IEnumerable<string> names) : base(names) { }
    }
}
