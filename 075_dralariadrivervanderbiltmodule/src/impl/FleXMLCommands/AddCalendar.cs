/*
 * Builds the CMD_ADD_CALENDAR command element with NAME and WEEK_TYPES attributes, using both
 * strings exactly as given to the constructor; each ToXElement call returns a new element.
 */
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands
{
    internal class AddCalendar : BaseCommand
    {
        private readonly string _name;
        private readonly string _weekTypes;

        internal AddCalendar(string name, string weekTypes)
        {
            _name = name;
            _weekTypes = weekTypes;
        }

        protected override string CommandName
        {
            get { return "CMD_ADD_CALENDAR"; }
        }

        internal override XElement ToXElement()
        {
            var xml = new XElement(CommandName);
            xml.Add(new XAttribute("NAME", _name));
            xml.Add(new XAttribute("WEEK_TYPES", _weekTypes));

            return xml;
        }
    }
}
