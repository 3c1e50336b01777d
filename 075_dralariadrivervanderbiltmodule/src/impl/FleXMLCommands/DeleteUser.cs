/*
 * Serializes a request to delete one user as CMD_DELETE_USER with a USER_ID attribute; for example
 * DeleteUser(12) yields <CMD_DELETE_USER USER_ID="12" />.
 */
using System.Xml.Linq;
using dralaria.driver.vanderbilt.module.impl.FleXMLCommands;
namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class DeleteUser : BaseCommand 
    {
        internal DeleteUser(int userId){
            UserId = userId;
        }
        protected override string CommandName => "CMD_DELETE_USER";
        internal int UserId{get;private set;}
        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("USER_ID",UserId));
            return xEl;
        }
    }
}
