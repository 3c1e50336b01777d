/*
 * Serializes a calendar deletion request as a CMD_DELETE_CALENDAR element whose single ID
 * attribute is the number passed to the constructor, e.g. 3 gives ID="3".
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands{
    internal class DeleteCalendar : BaseCommand 
    {
        private readonly int _id ;
        internal DeleteCalendar(int id){
            _id = id;
        }
        protected override string CommandName => "CMD_DELETE_CALENDAR";
        internal override XElement ToXElement()
        {
            var xEl = new XElement(CommandName);
            xEl.Add(new XAttribute("ID",_id));
            return xEl;
        }
    }
}
