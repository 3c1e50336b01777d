/*
 * Builds a CMD_DELETE_USER_PROFILE element carrying the constructor's profile id as
 * USER_PROFILE_ID. The id is settable only inside the class and is written as given, e.g. 5
 * becomes USER_PROFILE_ID="5".
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class DeleteUserProfile : BaseCommand 
    {
        internal DeleteUserProfile(int userProfileId){
            UserProfileId = userProfileId;
        }
        protected override string CommandName => "CMD_DELETE_USER_PROFILE";
        internal int UserProfileId { get; private set; }

        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("USER_PROFILE_ID",UserProfileId));
            return xEl;
        }
    }
}
