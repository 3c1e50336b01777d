/*
 * Serializes an add-user request into a CMD_ADD_USER element. The constructor stores its values
 * unchanged. ToXElement turns the two optional dates into day numbers through convertDateToInt and
 * always emits at least five USER_PROFILE_n attributes, padding unused slots with 0.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace dralaria.driver.vanderbilt.module.impl.FleXMLCommands
{
    internal class AddUser : BaseCommand
    {
        /// <summary>
        /// Day 1 of the day numbering used for START_DATE and END_DATE.
        /// </summary>
        private static readonly DateTime BEGIN_DATE_FROM = new(2000, 1, 1);
        internal const int MAX_USER_PROFILES_COUNT = 5;

        private readonly int _userId;
        private readonly int _gid;
        private readonly string _name;
        private readonly int _language;
        private readonly uint _unencPin;
        private readonly DateTime? _startDate;
        private readonly DateTime? _endDate;
        private readonly int _userAttrib;
        private readonly uint _cardNo;
        private readonly int _cardAttrib;
        private readonly List<int> _userProfiles;

        internal AddUser(int userId, int gid, string name, int languages, uint unencPin, DateTime? startDate, DateTime? endDate, int userAttrib, uint cardNo, int cardAttrib, List<int> userProfiles)
        {
            _userId = userId;
            _gid = gid;
            _name = name;
            _language = languages;
            _unencPin = unencPin;
            _startDate = startDate;
            _endDate = endDate;
            _userAttrib = userAttrib;
            _cardNo = cardNo;
            _cardAttrib = cardAttrib;
            _userProfiles = userProfiles;
        }

        protected override string CommandName
        {
            get { return "CMD_ADD_USER"; }
        }

        internal override XElement ToXElement()
        {
            var xml = new XElement(CommandName);
            xml.Add(new XAttribute("USER_ID", _userId));
            xml.Add(new XAttribute("GID", _gid));
            xml.Add(new XAttribute("NAME", _name));
            xml.Add(new XAttribute("LANGUAGE", _language));
            xml.Add(new XAttribute("UNENC_PIN", _unencPin.ToString()));
            xml.Add(new XAttribute("START_DATE", convertDateToInt(_startDate)));
            xml.Add(new XAttribute("END_DATE", convertDateToInt(_endDate)));
            xml.Add(new XAttribute("USER_ATTRIB", _userAttrib));
            xml.Add(new XAttribute("CARD_NO", _cardNo));
            xml.Add(new XAttribute("CARD_ATTRIB", _cardAttrib));
            // Profiles are numbered from 1 in list order. For example, a list {7, 9} gives
            // USER_PROFILE_1=7 and USER_PROFILE_2=9, and the next loop then sets USER_PROFILE_3 to
            // USER_PROFILE_5 to 0. A list longer than MAX_USER_PROFILES_COUNT is written in full,
            // and the padding loop does not run.
            for (var i = 0; i < _userProfiles.Count; i++)
            {
                var userProfileTag = $"USER_PROFILE_{i + 1}";
                xml.Add(new XAttribute(userProfileTag, _userProfiles[i]));
            }
            for (var i = _userProfiles.Count; i < MAX_USER_PROFILES_COUNT; i++)
            {
                var userProfileTag = $"USER_PROFILE_{i + 1}";
                xml.Add(new XAttribute(userProfileTag, 0));
            }

            return xml;
        }

        /// <summary>
        /// Returns the whole days since BEGIN_DATE_FROM plus one, so the base day itself gives 1
        /// and the following day gives 2. The time of day is dropped because Days truncates, so
        /// late on the base day still gives 1. A null date or any date before the base gives 0.
        /// </summary>
        private int convertDateToInt(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
            {
                return 0;
            }

            if (dateTime < BEGIN_DATE_FROM)
            {
                return 0;
            }

            return (dateTime.Value - BEGIN_DATE_FROM).Days + 1;
        }
    }
}
