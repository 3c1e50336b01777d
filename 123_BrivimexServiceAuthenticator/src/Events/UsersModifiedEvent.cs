/*
 * Event payload listing user changes, with a constructor that computes them from current and old
 * user sets.
 */
using System.Collections.Generic;
using System.Linq;


namespace Brivimex.Service.Authenticator.Events {
    [Name("users_modified")]
    public class UsersModifiedEvent : EntityModifications<User> {

        public UsersModifiedEvent() {
        }

        public UsersModifiedEvent(
            IEnumerable<User> current, IEnumerable<User> old
        ) {
            // Pairs current and old users by Name through the base class's GetChanges and stores
            // the result as a list.
            Changes = GetChanges(current, old, x => x.Name).ToList();
        }
    }
}
