/*
 * Defines the event-argument carriers and small request/response shapes for commands exchanged as
 * XML. One pairs a command name with its XML parameter node and a receive timeout. Others carry a
 * link up/down flag, or a server error text with a command name. InAuditTrail turns its settings
 * into a name-to-value dictionary. InGetRows and DoorStatusList read response XML nodes into an
 * entity name, a row list or a list of door statuses.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.XPath;

namespace dralaria.driver.salto.module.api.salto_models
{
    public class CommandArgs : EventArgs
    {
        /// <summary>
        /// No constructor assigns this, so it stays 0 until the setter is used.
        /// </summary>
        int _receiveTimeout;
        string _cmdName;
        XmlNode _cmdParam;

        public string CmdName { get { return _cmdName; } }
        public XmlNode CmdParam { get { return _cmdParam; } }
        public int ReceiveTimeout
        {
            get { return _receiveTimeout; }
            set { _receiveTimeout = value; }
        }

        public CommandArgs(string name, XmlNode param)
        {
            _cmdName = name;
            _cmdParam = param;
        }

        /// <summary>
        /// Starts with an empty command name and a parameter node obtained from
        /// SHIP.CreateNewParamNode rather than a caller-supplied one.
        /// </summary>
        public CommandArgs()
        {
            _cmdName = string.Empty;
            _cmdParam = SHIP.CreateNewParamNode();
        }
    }

    public class LinkChangeArgs : EventArgs
    {
        bool _isLink;

        public bool IsLink { get { return _isLink; } }

        public LinkChangeArgs(bool isLink) { _isLink = isLink; }
    }

    class SaltoCommandExceptionArgs : EventArgs
    {
        internal string ExceptionString { get; private set; }
        internal string CommandName { get; private set; }

        internal SaltoCommandExceptionArgs(string commandName, string exc)
        {
            ExceptionString = exc;
            CommandName = commandName;
        }
    }

    class InAuditTrail
    {
        const string TAG_SHOW_DOOR_AS = @"ShowDoorIDAs";
        const string TAG_SHOW_USER_AS = @"ShowUserIDAs";
        const string TAG_FILTER_EXPRESSION = @"FilterExpression";

        internal string FilterExpression { get; set; }
        internal UserIDAs ShowUserIDAs { get; set; }
        internal DoorIDAs ShowDoorIDAs { get; set; }
        internal int MaxCount { get; set; }

        internal InAuditTrail()
        {
            // Defaults ask for at most 32 entries, with doors and users shown by name.
            MaxCount = 32;
            ShowDoorIDAs = DoorIDAs.DoorName;
            ShowUserIDAs = UserIDAs.UserName;
        }
        /// <summary>
        /// Enum settings are stored as their int values, so the defaults yield MaxCount 32 plus the
        /// int codes of DoorName and UserName. FilterExpression is added only when it is non-null
        /// and non-empty, so an unset filter leaves the key absent rather than sending an empty
        /// value.
        /// </summary>
        internal Dictionary<string, object> GetParams()
        {
            var d = new Dictionary<string, object>();
            d[@"MaxCount"] = MaxCount;
            d[TAG_SHOW_DOOR_AS] = (int)ShowDoorIDAs;
            d[TAG_SHOW_USER_AS] = (int)ShowUserIDAs;
            if (!string.IsNullOrEmpty(FilterExpression))
                d[TAG_FILTER_EXPRESSION] = FilterExpression;
            return d;
        }
    }


    public class InGetRows
    {
        string _dbEntityName;
        public string DBEntityName { get { return _dbEntityName; } }

        SaltoRowList _rowList = new SaltoRowList();
        public SaltoRowList RowList { get { return _rowList; } }
        /// <summary>
        /// Scans only the direct children and ignores unknown elements. A later DBEntityName
        /// overwrites an earlier one, and every RowList node is handed to the same SaltoRowList
        /// instance, including across repeated Parse calls.
        /// </summary>
        public void Parse(XmlNode xmlNode)
        {
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node.Name == @"DBEntityName")
                    _dbEntityName = node.InnerText;
                else if (node.Name == @"RowList")
                    _rowList.Parser(node);
            }
        }
    }

    class DoorStatusList
    {
        List<OnlineDoorStatus> _statusList;
        internal List<OnlineDoorStatus> StatusList { get { return _statusList; } }

        public DoorStatusList()
        {
            _statusList = new List<OnlineDoorStatus>();
        }

        /// <summary>
        /// Expects a single wrapper element as the first child of prm and turns each of that
        /// wrapper's children into one OnlineDoorStatus. Any further children of prm are ignored.
        /// The list is never cleared here, so repeated loads accumulate entries.
        /// </summary>
        internal void LoadFromXml(XmlNode prm)
        {
            // A node with no children leaves the list unchanged; without this guard, reading the
            // first child's children would fail.
            if (!prm.HasChildNodes)
                return;

            foreach (XmlNode doorNode in prm.ChildNodes[0].ChildNodes)
            {
                _statusList.Add(new OnlineDoorStatus(doorNode));
            }
        }
    }
}
