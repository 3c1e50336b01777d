/*
 * Builds outgoing frames and parses incoming ones. A frame is sync byte 0x55, a free-buffers
 * count, the byte 2, the payload length, the destination header, the source header, then the
 * payload, zero padding to a multiple of 4, and a CRC over all preceding bytes. The private
 * builder constructor assembles such a frame into SourceRaw for Create and CreateForBoot. TryParse
 * consumes complete frames from a shared receive buffer, checks each CRC, decodes headers and
 * payload, and learns this node's box and module from packets with cookie 0x40, which are kept out
 * of the result. ToString renders a packet using a schema.
 */
using Microsoft.Extensions.Logging;
using System.Text;
using Transport.Parse;

namespace Transport
{
    internal class PacketR
    {

        private static readonly byte SYNC_BYTE = 0x55;

        internal IReadOnlyList<byte> SourceRaw { get; private set; }

        internal readonly byte FreeBuffersCount;
        internal readonly HeaderR HeaderTo;
        internal readonly HeaderR HeaderFrom;
        internal readonly UnitAddressChain Address;
        internal readonly byte UnitType;
        internal readonly IReadOnlyList<byte> Data;
        internal readonly ulong? MessageNumber;

        private PacketR(
            byte freeBuffersCount,
            HeaderR headerTo, HeaderR headerFrom,
            IEnumerable<UnitID> idChain, byte unitType,
            IReadOnlyList<byte> data, ulong? messageNumber)
        {
            // The address takes box and module from whichever header has category Unit, checking
            // the destination first; if neither has it, the destination is used.
            var startAddress = headerTo.Category == HeaderR.Categories.Unit ? headerTo :
                (headerFrom.Category == HeaderR.Categories.Unit ? headerFrom : headerTo);
            this.FreeBuffersCount = freeBuffersCount;
            this.HeaderTo = headerTo;
            this.HeaderFrom = headerFrom;
            this.Address = new UnitAddressChain(startAddress.Box, startAddress.Module, idChain, unitType);
            this.UnitType = unitType;
            this.Data = data;
            this.MessageNumber = messageNumber;
        }

        private PacketR(UnitAddressChain address, HeaderR.Categories cat, IEnumerable<byte>? data = null, byte? cookie = null)
        {
            // Built packets always carry 255 here, the value ToString treats as not being in a
            // receive state.
            this.FreeBuffersCount = 0xff;

            // The source header is always Unit, while the destination takes the requested
            // category. Both share the address's box, module and cookie.
            this.HeaderFrom = HeaderR.Create(address.Box, address.Module, HeaderR.Categories.Unit, cookie);
            this.HeaderTo = HeaderR.Create(address.Box, address.Module, cat, cookie);
            this.Address = address;
            UnitType = address.UnitType;
            this.Data = new List<byte>(data ?? Enumerable.Empty<byte>());

            var message = new List<byte>();
            // Boot payloads contain only the data; every other category is prefixed with the
            // address chain's bytes.
            if (cat != HeaderR.Categories.Boot)
            {
                message.AddRange(this.Address);
            }
            message.AddRange(this.Data);

            // The length byte counts only the payload, without padding or CRC. The byte cast keeps
            // only the low 8 bits of that count.
            var buffer = new List<byte> {
                PacketR.SYNC_BYTE,
                this.FreeBuffersCount,
                (byte)2,
                (byte)message.Count
            };
            buffer.AddRange(this.HeaderTo);
            buffer.AddRange(this.HeaderFrom);
            buffer.AddRange(message);
            // Pads with zeros to a 4-byte boundary because CrcR requires it. For example, 12
            // header bytes plus a 5-byte payload make 17, which is padded to 20 before a 4-byte
            // CRC brings the frame to 24.
            if (buffer.Count % 4 != 0)
            {
                buffer.AddRange(Enumerable.Repeat((byte)0, 4 - buffer.Count % 4));
            }
            var crc = CrcR.Calculate(buffer, buffer.Count);
            // BitConverter writes the CRC in host byte order, and TryParse reads it back with
            // BitConverter in the same way.
            buffer.AddRange(BitConverter.GetBytes(crc));

            this.SourceRaw = buffer;
        }


        internal static PacketR CreateForBoot(
            UnitAddressChain address,
            IEnumerable<byte>? data = null, byte? cookie = null
        ) => new PacketR(address, HeaderR.Categories.Boot, data, cookie);

        internal static PacketR Create(
            UnitAddressChain address,
            IEnumerable<byte>? data = null, byte? cookie = null
        ) => new PacketR(address, HeaderR.Categories.Unit, data, cookie);

        internal T? GetProtoStruct<T>() where T : class => ProtoFabric.Extract<T>(Data.ToList());

        /// <summary>
        /// Both the buffer and the learned box and module are passed by ref, so leftovers and
        /// learned addresses carry over to the next call. The method returns true only when at
        /// least one ordinary packet was produced.
        /// </summary>
        internal static bool TryParse(ILogger log, ref List<byte>? buffer, ref byte? thisBox, ref byte? thisModule, out List<PacketR> packets)
        {
            packets = new List<PacketR>();
            if (buffer == null) return false;

            while (buffer.Count > 0)
            {
                // Bytes before the first sync byte are discarded; if there is no sync byte at all,
                // the whole buffer is cleared.
                var i = buffer.IndexOf(PacketR.SYNC_BYTE);
                if (i == -1)
                {
                    buffer.Clear();
                    break;
                }
                if (i > 0) buffer.RemoveRange(0, i);

                // 16 is the smallest possible frame: 4 leading bytes, two 4-byte headers and the
                // CRC. Shorter data stays in the buffer until more arrives.
                if (buffer.Count < 16) break;
                var dataLen = buffer[3];
                int dataLenCorrected = dataLen;
                // The payload length is rounded up to the padding used on the wire; for example, 5
                // becomes 8, giving a full length of 24.
                if (dataLenCorrected % 4 != 0)
                {
                    dataLenCorrected += 4 - (dataLenCorrected % 4);
                }
                var fullLen = 16 + dataLenCorrected;

                // An incomplete frame is left in place for a later call.
                if (fullLen > buffer.Count) break;
                var rx_crc = BitConverter.ToUInt32(buffer.GetRange(fullLen - 4, 4).ToArray(), 0);
                var calc_crc = CrcR.Calculate(buffer, fullLen - 4);
                var raw = buffer.GetRange(0, fullLen); //raw data

                // On a CRC mismatch only the sync byte is dropped, so the scan resumes at the next
                // 0x55, which may lie inside what looked like this frame.
                if (rx_crc != calc_crc)
                {
                    buffer.RemoveAt(0);
                    continue;
                }

                if (!HeaderR.TryParse(buffer, 4, out var headerTo) || !HeaderR.TryParse(buffer, 8, out var headerFrom))
                {
                    buffer.RemoveAt(0);
                    continue;
                }
                if (thisBox != null && thisModule != null)//Если при разборе получили из ответа адреса, то запоминаем их для дальнейшего использования сервером выноса (например при пересылке эвентов от RS: box == xFF module == xFF)
                {
                    // A source box or module of 0xff is replaced by the learned value, but only
                    // once both values have been learned.
                    if (headerFrom.Box == 0xff || headerFrom.Module == 0xff)
                    {
                        headerFrom = HeaderR.Create(
                            headerFrom.Box == 0xff ? thisBox.Value : headerFrom.Box,
                            headerFrom.Module == 0xff ? thisModule.Value : headerFrom.Module,
                            headerFrom.Category,
                            headerFrom.Cookie);
                    }
                }

                PacketR packet;
                // An empty payload gives no chain, unit type 0 and no message number.
                if (dataLen == 0)
                {
                    packet = new PacketR(buffer[1], headerTo, headerFrom, Enumerable.Empty<UnitID>(), 0, Enumerable.ToList(Enumerable.Empty<byte>()), null);
                }
                else if (headerFrom.Category == HeaderR.Categories.Boot)
                {
                    // For a Boot source the whole payload is the message, without padding, and the
                    // unit type is fixed at 0x41.
                    var message = buffer.Skip(12).Take(dataLen).ToList();
                    var parsed = ProtocolBufferHelper.ParseMessageNumber(message);
                    packet = new PacketR(buffer[1], headerTo, headerFrom, Enumerable.Empty<UnitID>(), 0x41, message, parsed);
                }
                else
                {
                    var unsplitted = buffer.Skip(12).Take(dataLen).ToList();
                    var offset = 0;
                    var idChain = new List<UnitID>();
                    // A unit ID chain is read only when either header is Unit; otherwise the
                    // payload starts directly with the unit type byte.
                    if (headerTo.Category == HeaderR.Categories.Unit || headerFrom.Category == HeaderR.Categories.Unit)
                    {
                        idChain.AddRange(UnitID.Extract(unsplitted, ref offset));
                    }

                    var unitType = unsplitted[offset];
                    var message = unsplitted.Skip(offset + 1).ToList();
                    var parsed = ProtocolBufferHelper.ParseMessageNumber(message);
                    packet = new PacketR(buffer[1], headerTo, headerFrom, idChain, unitType, message, parsed);
                }

                // SourceRaw keeps the exact received frame, including padding and CRC.
                packet.SourceRaw = raw;

                //особые пакеты
                if (packet.HeaderFrom.Cookie == 0x40)//Пакет, содержащий адреса следующих модулей в цепочке
                {
                    // A cookie 0x40 packet is used only to learn addresses and is never added to
                    // packets. Box or module is learned only where the source header still carries
                    // 0xff, which is always the case while the two values are not yet both known.
                    var ev_box_addr_mod = packet.GetProtoStruct<BootStatus>();
                    if (ev_box_addr_mod != null)
                    {
                        if (packet.HeaderFrom.Box == 0xff)
                        {
                            // The assignment inside the format argument both sets thisBox and logs
                            // the new value.
                            log.LogDebug(120, string.Format("rbcr parser: *This* box address assigned as {0}.", thisBox = (byte)ev_box_addr_mod.BoxAddress));
                        }

                        if (packet.HeaderFrom.Module == 0xff)
                        {
                            log.LogDebug(120, string.Format("rbcr parser: *This* module address assigned as {0}.", thisModule = (byte)ev_box_addr_mod.ModuleAddress));
                        }
                    }
                    else
                    {
                        log.LogDebug(120, "rbcr parser: BootStatus cann`t parse!");
                    }
                }
                else
                {
                    packets.Add(packet);
                }

                // Every frame that reaches this point is removed whole, whether it was added to
                // the results or used for addressing.
                buffer.RemoveRange(0, fullLen);
            }
            return packets.Count > 0;
        }


        /// <summary>
        /// Text for a packet: a marker when the source category is Unknown, otherwise the message
        /// name, unit type, address and data. When no message name is found, data is shown as hex.
        /// </summary>
        public string ToString(RunModule.Schema schema)
        {
            if (this.HeaderFrom.Category == HeaderR.Categories.Unknown)
                return "*useless*";

            var str = new StringBuilder();

            var u_type = schema.Data.unitTypes.FirstOrDefault(u => u.number == this.UnitType);
            string mesName = null;
            if ((u_type != null) && this.MessageNumber.HasValue)
            {
                // MessageNumber is ulong?, so this comparison lifts; it is reached only when the
                // number has a value.
                var u_msg = u_type.messages.FirstOrDefault(m => m.number == this.MessageNumber);
                if (u_msg == null)
                    str.AppendFormat("Unknown message {0} for ", this.MessageNumber);
                else
                {
                    mesName = u_msg.name;
                    str.AppendFormat("{0} for ", u_msg.name.PadRight(10));
                }
            }
            str.Append(u_type);



            if (this.Address.IDChain.Count > 0)
                str.AppendFormat(" on {0}", this.Address);

            // 255 is what built packets always carry, so decoded details are shown only for
            // received packets reporting some other count.
            var recvState = this.FreeBuffersCount != 255;

            if (this.Data.Count > 0) //Отображение данных
            {
                if (string.IsNullOrEmpty(mesName))
                {
                    str.AppendFormat(", Data: ");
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


                else if ((this.HeaderTo.Cookie == 0x5a) && recvState) //Стадии Init-а 
                {
                    // Under destination cookie 0x5a, only a message named "status" is decoded;
                    // other named messages add nothing after the address.
                    if (mesName == "status")
                    {
                        var res = this.GetProtoStruct<Status>();
                        if (res == null)
                        {
                            str.Append("**Status cann`t be parsed**");
                        }
                        else
                        {
                            // FaultDetails prints as "-" when it is null or empty, and otherwise
                            // as a comma-separated list.
                            str.Append($"Unified: {res.UnifiedState}; Details: {(res.FaultDetails == null || res.FaultDetails.Count == 0 ? "-" : string.Join<int>(",", res.FaultDetails))}");
                        }
                    }
                }
                else if ((this.HeaderTo.Cookie == 0x6a) && recvState) //Стадии Init-а 
                {
                    // Under cookie 0x6a any named message is decoded as GetStateData, whatever its
                    // name.
                    var res = this.GetProtoStruct<GetStateData>();
                    if (res == null)
                    {
                        str.Append("**States cann`t be parsed**");
                    }
                    else
                    {
                        str.Append($"States. Suid request: {res.SuidRequest}, suid response: {res.SuidResponse}. Finished: {res.Finished}. Scount {(res.Statuses == null ? "null" : res.Statuses.Count.ToString())}");
                    }                
                }
            }
            return str.ToString();
        }
    }
}
