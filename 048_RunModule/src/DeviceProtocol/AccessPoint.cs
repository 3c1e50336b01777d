/*
 * Fills an access point record from a binary packet. The database id comes from offset 4, and the
 * name and parameter are NUL-separated text in the middle of the buffer.
 */
using System.Collections.Generic;
using System.Text;
using dralaria.brivirio.module.services;
using System.Linq;

namespace RunModule.DeviceProtocol
{
    class AccessPoint : IDateBaseObject<AccessPoint>
    {
        public int DataBaseID { get; set; }

        public string Name { get; set; }

        public string Param { get; set; }


        public string IntellectID { get { throw new System.NotSupportedException(); } }

        public AccessPoint Parse(IList<byte> data)
        {
            byte[] buf = data.ToArray();
            // The text runs from byte 8 to eight bytes before the end, so a 30-byte packet decodes
            // bytes 8 to 21.
            string[] arrString = Encoding.UTF8.GetString(buf, 8, buf.Length - 16).Split('\0');
            DataBaseID = SphinxUtils.GetInt32(buf, 4);
            Name = arrString[0];
            Param = arrString[1];
            return this;
        }
    }
}
