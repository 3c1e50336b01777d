/*
 * Event data carrying a user and the area id that user held before the change, both fixed at
 * construction.
 */
using System;

namespace dralaria.brivirio.module.services
{
    public class ChangeAreaIDArgs : EventArgs
    {
        public User SourceUser { get; private set; }
        public string OldAreaId { get; private set; }
        public ChangeAreaIDArgs(User user, String oldAreaID)
        {
            SourceUser = user;  
            OldAreaId = oldAreaID;
        }
    }
}
