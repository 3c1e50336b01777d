/*
 * Serializes an add-user-profile request into a CMD_ADD_USER_PROFILE element. The constructor
 * requires exactly 64 door values. ToXElement writes the scalar attributes first, with both rights
 * fields in hexadecimal, then DOOR1 to DOOR64 in array order.
 */
using System;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands
{
    internal class AddUserProfile : BaseCommand
    {
        private readonly int _id;
        private readonly int _gid;
        private readonly string _name;
        private readonly string _areas;
        private readonly int _userRights;
        private readonly int _userRights2;
        private readonly int _calendar;
        private readonly int _siteCode;
        private readonly int[] _doors;

        internal AddUserProfile(int id, int gid, string name, string areas, int userRights, int userRights2, int calendar, int siteCode, int[] doors)
        {
            // Any other length throws ArgumentException before any field is set, so every instance
            // carries exactly 64 doors. A null array fails here on the Length access instead.
            if (doors.Length != 64) throw new ArgumentException("doors");

            _id = id;
            _gid = gid;
            _name = name;
            _areas = areas;
            _userRights = userRights;
            _userRights2 = userRights2;
            _calendar = calendar;
            _siteCode = siteCode;
            _doors = doors;
        }

        protected override string CommandName
        {
            get { return "CMD_ADD_USER_PROFILE"; }
        }

        internal override XElement ToXElement()
        {
            var xml = new XElement(CommandName);
            xml.Add(new XAttribute("USER_PROFILE_ID", _id));
            xml.Add(new XAttribute("GID", _gid));
            xml.Add(new XAttribute("NAME", _name));
            xml.Add(new XAttribute("AREAS", _areas));
            // Uppercase hex with no prefix or padding: 255 becomes FF, and a negative value such
            // as -1 becomes FFFFFFFF.
            xml.Add(new XAttribute("USER_RIGHTS", _userRights.ToString("X")));
            xml.Add(new XAttribute("USER_RIGHTS2", _userRights2.ToString("X")));
            xml.Add(new XAttribute("CALENDAR", _calendar));
            xml.Add(new XAttribute("SITE_CODE", _siteCode));
            for (var i = 0; i < _doors.Length; i++)
            {
                xml.Add(new XAttribute(string.Format("DOOR{0}", i + 1), _doors[i]));
            }
            return xml;
        }
    }
}
