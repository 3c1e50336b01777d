/*
 * Keeps a list of encoder descriptions built from SaltoRow rows and relays server error responses
 * through the ServerException event. ParseRows appends one SaltoEncoder for each row that has an
 * EncoderID field, and Clear empties the list between loads. ProcessResponse acts only on
 * responses flagged by SaltoException.IsException. It reports them as "code - message" with an
 * empty command name.
 */
using System;
using System.Collections.Generic;

namespace dralaria.driver.salto.module.api.salto_models
{
    internal class Encoders : ICommandSender
    {
        List<SaltoEncoder> _encoders;

        internal List<SaltoEncoder> EncoderList
        {
            get { return _encoders; }
        }

        internal Encoders()
        {
            _encoders = new List<SaltoEncoder>();
        }

        /// <summary>
        /// Non-exception responses are ignored, and when no handler is subscribed the
        /// SaltoException is not even built.
        /// </summary>
        public void ProcessResponse(CommandArgs cmdArgs)
        {
            if (SaltoException.IsException(cmdArgs))
            {
                if (ServerException != null)
                {
                    var svrExc = new SaltoException(cmdArgs.CmdParam);
                    ServerException(this, new SaltoCommandExceptionArgs(string.Empty,  string.Format("{0} - {1}", svrExc.Code, svrExc.Message)));
                }
            }
        }

        internal event EventHandler<CommandArgs> SendCommand;

        internal event EventHandler<SaltoCommandExceptionArgs> ServerException;

        public void Clear()
        {
            _encoders.Clear();
        }

        /// <summary>
        /// Rows without EncoderID are skipped, and missing IPAddress or Description fields leave
        /// those properties unset. Because this appends, loading the same rows twice without Clear
        /// lists each encoder twice.
        /// </summary>
        public void ParseRows(List<SaltoRow> list)
        {
            foreach (SaltoRow row in list)
            {
                if (row.Fields.ContainsKey("EncoderID") == true)
                {
                    var ne = new SaltoEncoder();
                    ne.EncoderId = row.Fields["EncoderID"];
                    if (row.Fields.ContainsKey("IPAddress")) { ne.IpAddress = row.Fields["IPAddress"]; }
                    if (row.Fields.ContainsKey("Description")) { ne.Description = row.Fields["Description"]; }
                    _encoders.Add(ne);
                }
            }
        }
    }
}
