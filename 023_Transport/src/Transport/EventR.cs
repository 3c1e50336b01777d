/*
 * Decodes an event frame laid out as a length byte, a category code, box, module, a unit ID chain,
 * a unit type byte and a protobuf payload whose message number must be readable. It also renders
 * the event as text using a schema's unit types and message names.
 */
using System.Text;
using Transport.Parse;

namespace Transport
{
    internal class EventR
    {
        internal readonly HeaderR Header;
        internal readonly UnitAddressChain Address;
        internal readonly byte UnitType;
        internal readonly IReadOnlyList<byte> Data;
        internal readonly ulong MessageNumber;

        private EventR(HeaderR header, IEnumerable<UnitID> idChain, byte unitType, IReadOnlyList<byte> data, ulong messageNumber)
        {
            Header = header;
            // The address chain takes box and module from the header, so the chain and the header
            // always agree.
            Address = new UnitAddressChain(header.Box, header.Module, idChain, unitType);
            UnitType = unitType;
            Data = data;
            MessageNumber = messageNumber;
        }


        internal T? GetProtoStruct<T>() where T : class => ProtoFabric.Extract<T>(Data.ToList());


        internal static bool TryParse(IReadOnlyList<byte> buffer, out EventR? result)
        {
            result = null;
            // Anything shorter than 8 bytes is refused before any field is read.
            if ((buffer == null) || (buffer.Count < 8))
                return false;
            var offset = 0;

            var len = buffer[offset++];
            // The first byte must equal the number of bytes after it; for example, a 10-byte
            // buffer needs a first byte of 9.
            if (buffer.Count - 1 != len)
                return false;

            if (!HeaderR.TryParseCategory(buffer[offset++], out var cat))
                return false;
            var box = buffer[offset++];
            var module = buffer[offset++];
            // Skipping 4 drops the length, category, box and module bytes, and offset is reset so
            // that it indexes into this sub-list.
            var message = buffer.Skip(4).ToList();

            offset = 0;
            var idChain = UnitID.Extract(message, ref offset);
            var unitType = message[offset++];
            var outputMessage = message.Skip(offset).ToList();
            // A payload without a parsable message number makes the whole parse fail, and result
            // stays null.
            var parsed = ProtocolBufferHelper.ParseMessageNumber(outputMessage);
            if (!parsed.HasValue)
                return false;

            result = new EventR(HeaderR.Create(box, module, cat, 238), idChain, unitType, outputMessage, parsed.Value);
            return true;
        }


        public string ToString(RunModule.Schema schema)
        {
            // Only Event headers are rendered; any other category gives a fixed marker string.
            if (Header.Category != HeaderR.Categories.Event)
                return "*!not an event!*";
            var str = new StringBuilder();

            var u_type = schema.Data.unitTypes.FirstOrDefault(u => u.number == this.UnitType);
            if (u_type != null)
            {
                var u_msg = u_type.messages.FirstOrDefault(m => m.number == this.MessageNumber);
                var msgName = (u_msg == null ? "'UNKNOWN!!'" : u_msg.name).PadRight(10);
                str.AppendFormat("{0} for ", msgName);
            }
            // If no unit type matches, StringBuilder.Append receives null and adds nothing.
            str.Append(u_type);



            if (this.Address.IDChain.Count > 0)
                str.AppendFormat(" on {0}", this.Address);

            if (this.Data.Count > 0) //Отображение данных
            {
                str.AppendFormat(", Data: ");
                // At most seven data bytes are shown in hex; for example, 10 bytes print as seven
                // hex pairs followed by "(+3)".
                if (this.Data.Count > 7)
                {
                    str.Append(string.Join(" ", this.Data.Take(7).Select(su => su.ToString("X2"))));
                    str.AppendFormat("(+{0})", this.Data.Count - 7);
                }
                else
                {
                    str.Append(string.Join(" ", this.Data.Select(su => su.ToString("X2"))));
                }
            }


            return str.ToString();
        }

    }
}
