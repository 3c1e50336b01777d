/*
 * Parses file-read responses into chunks of file data. The base class accepts only a READ_FILE
 * response whose return code is OK or EOF and whose data starts with an 8-byte header. From that
 * header it takes the file ID (bytes 0–1), the chunk offset (bytes 4–7) and the payload length
 * (byte 3). The derived class first runs that parse, then reads a second header at the start of
 * the payload and keeps only the bytes after it. An EOF response still yields a result, with isEOF
 * set to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RunModule {
    internal class RubiconCommonFileData {
        protected static readonly int RESP_HEADER_SIZE = 8;

        internal ushort FileID { get; private set; }
        internal uint DataOffset { get; private set; }
        internal List<byte> FileData { get; private set; }

        internal RubiconCommonFileData(ushort fID, uint dOffset, IEnumerable<byte> fData)
            : base() {
            FileID = fID;
            DataOffset = dOffset;
            FileData = new List<byte>(fData);
        }

        internal static bool TryUnpack(PPKResponse responce, out RubiconCommonFileData result, out bool isEOF) {
            isEOF = false;
            result = null;

            // Data must be longer than the 8-byte header, so a response with an empty payload is
            // rejected.
            if (responce == null ||
                responce.BaseCommand != Protocol.Commands.READ_FILE ||
                responce.Data.Count <= RESP_HEADER_SIZE)
                return false;

            if (responce.ReturnCode == Protocol.ReturnCodes.EOF)
                isEOF = true;
            else if (responce.ReturnCode != Protocol.ReturnCodes.OK)
                return false;

            var header = responce.Data.GetRange(0, RESP_HEADER_SIZE).ToArray();
            // Byte 3 must equal the payload length. For example, 20 bytes of Data need header[3]
            // == 12. Because it is one byte, a payload can be at most 255 bytes.
            if (header[3] != responce.Data.Count - RESP_HEADER_SIZE)
                return false;
            result = new RubiconCommonFileData(
                BitConverter.ToUInt16(header, 0),
                BitConverter.ToUInt32(header, 4),
                responce.Data.GetRange(RESP_HEADER_SIZE, header[3])
                );
            return true;
        }
    }

    internal class RubiconFileDataWithHeader : RubiconCommonFileData {
        internal Protocol.RbcFileHeaderSizes HeaderSize { get; private set; }
        internal Protocol.RbcFileTypes FileType { get; private set; }
        internal ushort FHID { get; private set; }
        internal ushort FVersion { get; private set; }

        internal RubiconFileDataWithHeader(ushort fID, uint dOffset,
            Protocol.RbcFileHeaderSizes headerSize, Protocol.RbcFileTypes fileType, ushort fHID, ushort fVersion,
            IEnumerable<byte> fData)
            : base(fID, dOffset, fData) {
            HeaderSize = headerSize;
            FileType = fileType;
            FHID = fHID;
            FVersion = fVersion;
        }

        internal static bool TryUnpack(PPKResponse responce, out RubiconFileDataWithHeader result, out bool isEOF) {
            RubiconCommonFileData parent;

            // isEOF is set by the base parse even when this method then returns false.
            if (!RubiconCommonFileData.TryUnpack(responce, out parent, out isEOF) ||
                parent.FileData.Count < 11) {
                result = null;
                return false;
            }

            var headerSize = parent.FileData[0];
            // The first payload byte is the header's own length. It must be at least 10, because
            // bytes 6–9 are read below, and it must fit inside the payload.
            if (headerSize < 10 || headerSize > parent.FileData.Count) {
                result = null;
                return false;
            }
            var header = parent.FileData.GetRange(0, headerSize).ToArray();
            result = new RubiconFileDataWithHeader(
                parent.FileID,
                parent.DataOffset,
                (Protocol.RbcFileHeaderSizes)headerSize,
                (Protocol.RbcFileTypes)header[1],
                BitConverter.ToUInt16(header, 6),
                BitConverter.ToUInt16(header, 8),
                parent.FileData.Skip(headerSize));
            return true;
        }
    }
}
