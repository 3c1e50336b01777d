/*
 * Builds and decodes the byte-level pieces of the panel protocol, and maps the panel's device
 * codes to the module's object types. CalcCrc computes the frame checksum, and CalcHandshakeData
 * builds the login bytes. Read and write file requests share the 8-byte header from fileHeader,
 * and GetWriteFileRequests splits a whole file into a list of CREATE_FILE requests ordered by
 * offset. The version, net id and status decoders turn answer words into text or enum lists. Four
 * static tables tie loop, network, radio and use-case codes to a core type name and a class; each
 * table lookup method returns false and null outputs for a code not in its table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using static RunModule.Protocol;

namespace RunModule
{
    /// <summary>
    /// Protocol helpers of the panel driver: the frame checksum, the file requests, the login
    /// data, the decoding of net ids and statuses, and the tables that tie the panel's device
    /// types to the module's tree types.
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// The panel counts its clock and event times in seconds from this moment.
        /// </summary>
        internal static readonly DateTime RUBICON_START_TIME = new DateTime(2000, 1, 1);

        /// <summary>
        /// Entries asked for in one GET_STATUS request: 12 bytes each, so the frame stays under 255
        /// bytes.
        /// </summary>
        internal static readonly int PPK_NEW_STATUSES_MAXIMUM = 20;

        /// <summary>
        /// The data bytes one file request carries after its 8-byte header.
        /// </summary>
        internal const int FILE_CHUNK = 240;

        /// <summary>
        /// CRC-16 (polynomial 0xA001, reflected, start 0xFFFF) over the frame bytes.
        /// </summary>
        internal static ushort CalcCrc(IEnumerable<byte> data)
        {
            // The register starts at all ones, so empty data returns 0xFFFF rather than 0.
            ushort crc = 0xFFFF;
            // Each byte is folded into the low byte of the register and then shifted out one bit
            // at a time, least significant bit first.
            foreach (var b in data)
            {
                // XOR touches only the low 8 bits; the high byte carries over from earlier rounds.
                crc ^= b;
                // Eight shifts per byte: when the bit falling out is 1, the shifted register is
                // XORed with the polynomial, otherwise it is just shifted.
                for (var i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            // Callers decide the byte order in which the 16-bit result goes into the frame.
            return crc;
        }

        /// <summary>
        /// The login of the SYNC request: the PIN, then the session number, both 4 bytes.
        /// </summary>
        internal static byte[] CalcHandshakeData(uint pin, uint session)
        {
            // BitConverter writes in the machine's byte order, which is little-endian on common
            // platforms: pin 1 and session 2 give 01 00 00 00 02 00 00 00.
            return BitConverter.GetBytes(pin).Concat(BitConverter.GetBytes(session)).ToArray();
        }

        /// <summary>
        /// Compares the named parameters of two messages and is true only when every one matches;
        /// an empty names list gives true.
        /// </summary>
        internal static bool IsAllParamEqual(Msg first, Msg second, params string[] names)
        {
            // The null-conditional makes a null message read as null for each parameter, so two
            // null messages compare equal, and a null one differs from a message whose parameter
            // has a value.
            return names.All(n => first?.GetParam(n) == second?.GetParam(n));
        }

        /// <summary>
        /// The version answer: hardware type, firmware version (major in the high word), build
        /// time and hardware revision; the panel type is the hardware type.
        /// </summary>
        internal static string TranslatePPKInfo(uint hardware, uint firmware, uint build, ushort revision, uint time, out PPKTypes ppkType)
        {
            // A hardware code not defined in PPKTypes becomes PPKTypes.Unknown instead of an
            // unnamed enum value, so the text and the out value stay meaningful.
            ppkType = Enum.IsDefined(typeof(PPKTypes), (int)hardware) ? (PPKTypes)hardware : PPKTypes.Unknown;
            // The build and clock fields are seconds from RUBICON_START_TIME; for example,
            // firmware 0x00020005 prints as version 2.5 and time 86400 prints as 02.01.00
            // 00:00:00.
            return string.Format("{0}, ПО {1}.{2} ({3:dd.MM.yy}), ред. {4}, время {5:dd.MM.yy HH:mm:ss}", ppkType,
                firmware >> 16, firmware & 0xFFFF, RUBICON_START_TIME.AddSeconds(build), revision, RUBICON_START_TIME.AddSeconds(time));
        }

        /// <summary>
        /// The number in eight bytes, one digit a half byte, the first in the high half, padded with
        /// A digits as the TI block reads it back; for example "12345" gives 12 34 5A AA AA AA AA AA.
        /// Digits past the sixteenth are dropped.
        /// </summary>
        internal static List<byte> GetPhoneNumberBytes(string number)
        {
            // Non-digit characters such as '+', spaces or dashes are skipped before the limit, so
            // "+7 (12)" keeps 7, 1 and 2. An empty number becomes sixteen 'A's, that is eight 0xAA
            // bytes.
            var digits = new string(number.Where(char.IsAsciiDigit).Take(16).ToArray()).PadRight(16, 'A');
            // Each pair of characters is parsed as hexadecimal; digits and 'A' are valid hex, so
            // the parse cannot fail, and "12" becomes the byte 0x12.
            return Enumerable.Range(0, 8).Select(i => Convert.ToByte(digits.Substring(i * 2, 2), 16)).ToList();
        }

        #region Files
        /// <summary>
        /// The 8-byte header of file requests and answers: file id, a zero byte, the data length and
        /// the offset in the file.
        /// </summary>
        static List<byte> fileHeader(ushort fileId, byte length, uint offset)
        {
            // File id (2 bytes), the zero byte and the length byte fill the first 4 bytes. The id
            // goes in the machine byte order, like the offset.
            var header = new List<byte>(BitConverter.GetBytes(fileId)) { 0, length };
            // The 4-byte offset completes the 8 bytes; fileId 0x0102, length 240 and offset 480
            // give 02 01 00 F0 E0 01 00 00 on a little-endian machine.
            header.AddRange(BitConverter.GetBytes(offset));
            // Write requests append the chunk data to this list, so a new list is built for each
            // call.
            return header;
        }

        /// <summary>
        /// length is a byte, so one read asks for at most 255 bytes; the writer uses FILE_CHUNK for
        /// its chunks.
        /// </summary>
        internal static PPKRequest GetReadFileRequest(ushort ppkSerial, ushort fileId, byte length, uint offset)
        {
            return new PPKRequest(ppkSerial, Commands.READ_FILE, fileHeader(fileId, length, offset));
        }

        /// <summary>
        /// The listing starts at fromFileId, so a caller can page through the files by passing the
        /// next id after the last one received.
        /// </summary>
        internal static PPKRequest GetEnumFilesRequest(ushort ppkSerial, ushort fromFileId)
        {
            return new PPKRequest(ppkSerial, Commands.FILE_LIST, BitConverter.GetBytes(fromFileId));
        }

        /// <summary>
        /// The body is only the 2-byte file id, with no 8-byte header.
        /// </summary>
        internal static PPKRequest GetDeleteFileRequest(ushort ppkSerial, ushort fileId)
        {
            return new PPKRequest(ppkSerial, Commands.REMOVE_FILE, BitConverter.GetBytes(fileId));
        }

        /// <summary>
        /// The file is its header (size, type, data length, header id and version, padded to the
        /// header size) and the data, sent in chunks; the chunk at offset 0 creates the file anew.
        /// </summary>
        internal static List<PPKRequest> GetWriteFileRequests(ushort ppkSerial, RbcFileHeaderSizes headerSize, RbcFileTypes fileType, ushort fileId, ushort fileHid, ushort fileVersion, List<byte> data)
        {
            // The file header starts with its own size, so the panel can find where the data
            // begins.
            var file = new List<byte> { (byte)headerSize, (byte)fileType };
            // The data length counts only the data, not this header.
            file.AddRange(BitConverter.GetBytes((uint)data.Count));
            file.AddRange(BitConverter.GetBytes(fileHid));
            file.AddRange(BitConverter.GetBytes(fileVersion));
            // Pads with zeros up to headerSize. The fields so far take 10 bytes, so a 16-byte
            // header size adds 6 zeros.
            file.AddRepeated((byte)headerSize - file.Count, (byte)0);
            // Header and data form one byte stream; the chunk offsets below count from the
            // header's first byte.
            file.AddRange(data);

            var requests = new List<PPKRequest>();
            // For a 16-byte header and 500 data bytes the file is 516 bytes, giving chunks at
            // offsets 0, 240 and 480 with lengths 240, 240 and 36.
            for (var offset = 0; offset < file.Count; offset += FILE_CHUNK)
            {
                // Take returns fewer bytes on the last chunk, and that real count goes into the
                // header.
                var chunk = file.Skip(offset).Take(FILE_CHUNK).ToList();
                // The count is at most FILE_CHUNK (240), so the cast to byte keeps its value.
                var body = fileHeader(fileId, (byte)chunk.Count, (uint)offset);
                body.AddRange(chunk);
                requests.Add(new PPKRequest(ppkSerial, Commands.CREATE_FILE, body));
            }
            // The list is in ascending offset order, and its first request is at offset 0, which
            // creates the file anew. Sending the list in order writes the whole file.
            return requests;
        }

        /// <summary>
        /// Settings a panel without the file has: general (40 bytes), loop (8) and network (100).
        /// </summary>
        internal static class DefaultFiles
        {
            /// <summary>
            /// The arrays are zero-filled and shared by every user of this class, so writing into
            /// one changes it for all later uses.
            /// </summary>
            internal static readonly byte[] PPKCommonData = new byte[40];
            internal static readonly byte[] AUTrainData = new byte[8];
            internal static readonly byte[] PPKEthernetData = new byte[100];
        }
        #endregion

        #region Net ids and statuses
        /// <summary>
        /// Net ids: 0x3nnn scripts, 0x4nnn areas, 0x5nnn net devices (0xFFFF the panel itself),
        /// 0xAnnn and 0xBnnn devices of loops A and B, 0xFnnn radio devices; below 0x3000 the high
        /// byte is the system object type and the low byte its number.
        /// </summary>
        internal static bool TryGetNetIDParams(ushort netID, out SystemSNIDTypes systemType, out ushort innerIndex)
        {
            // The low 12 bits are the index for every prefix from 0x3 upward; for example, 0x4012
            // is area index 0x012 (18).
            innerIndex = (ushort)(netID & 0x0FFF);
            // The top 4 bits select the object family.
            switch (netID >> 12)
            {
                case 0x3: systemType = SystemSNIDTypes.SCRIPT; return true;
                case 0x4: systemType = SystemSNIDTypes.AREAS; return true;
                case 0x5: systemType = SystemSNIDTypes.NDS; return true;
                case 0xA:
                // Both loop prefixes map to the same type, so the loop letter is dropped; 0xA005
                // and 0xB005 both give index 5.
                case 0xB: systemType = SystemSNIDTypes.ADDR_DEVICES_P2; return true;
                case 0xF:
                    // Only the panel's own net id in the 0xF range counts as a net device; every
                    // other 0xFnnn id is a radio device.
                    systemType = netID == RubiconSUBase.PPK_NET_ID ? SystemSNIDTypes.NDS : SystemSNIDTypes.RIELTA_WIRELESS;
                    return true;
                // Below 0x3000 the split changes to high byte and low byte; 0x0203 gives system
                // type 2 and index 3, with success only if type 2 is defined.
                case < 0x3:
                    systemType = (SystemSNIDTypes)(netID >> 8);
                    innerIndex = (ushort)(netID & 0xFF);
                    return Enum.IsDefined(systemType);
                // Prefixes 0x6 to 0x9 and 0xC to 0xE are not valid. The out values are still set,
                // because the language requires it, but callers should go by the false result.
                default:
                    systemType = SystemSNIDTypes.AREAS;
                    return false;
            }
        }

        /// <summary>
        /// An element's status word holds one bit for each status it has (bit n is status n); a
        /// word with none is NORM.
        /// </summary>
        internal static List<ShortStatuses> GetShortStatuses(ushort status)
        {
            // Only bits 0 to 14 are tested; for example, 0x0005 gives statuses 0 and 2, in
            // ascending bit order.
            var statuses = Enumerable.Range(0, 15).Where(n => (status & (1 << n)) != 0).Select(n => (ShortStatuses)n).ToList();
            // An empty list is never returned: a zero word, or one with only bit 15 set, yields
            // NORM.
            if (statuses.Count == 0)
                statuses.Add(ShortStatuses.NORM);
            return statuses;
        }

        internal static string GetStatusString(List<ShortStatuses> statuses)
        {
            // Joins the enum names with commas, for example "NORM".
            return string.Join(", ", statuses);
        }

        /// <summary>
        /// An area's status word holds its main status in the low byte. Read on request (isForce),
        /// a RESTORE is the area's NORM.
        /// </summary>
        internal static List<AreaStatuses> GetAreaStatuses(ushort status, bool isForce)
        {
            // The high byte is ignored; 0x0103 gives the area status with value 3.
            var area = (AreaStatuses)(status & 0xFF);
            // Undefined codes fall back to NORM, so the result always holds exactly one defined
            // status.
            if (!Enum.IsDefined(area) || (isForce && area == AreaStatuses.RESTORE))
                area = AreaStatuses.NORM;
            return new List<AreaStatuses> { area };
        }
        #endregion

        #region Device types
        /// <summary>
        /// Loop devices by type: the name after "AXRBC_PPK_AU_" or "AXRBC_KA2_AU_", the panel's class
        /// and the SU's class.
        /// </summary>
        static readonly Dictionary<AUTypes, (string Name, Type PPK, Type KA2, CreateConfigParamsDelegate Params)> auTypes = new()
        {
            [AUTypes.A2DPI] = ("A2DPI", typeof(RubiconPPKAUA2DPI), typeof(RubiconKA2AUA2DPI), RubiconPPKAUA2DPI.CreateConfigParams),
            [AUTypes.ADPI] = ("A2DPI_M", typeof(RubiconPPKAUA2DPIM), typeof(RubiconKA2AUA2DPIM), RubiconPPKAUA2DPIM.CreateConfigParams),
            [AUTypes.AVI] = ("AVI", typeof(RubiconPPKAUAVI), typeof(RubiconKA2AUAVI), RubiconPPKAUAVI.CreateConfigParams),
            [AUTypes.AMK] = ("AMK", typeof(RubiconPPKAUAMK), typeof(RubiconKA2AUAMK), RubiconPPKAUAMK.CreateConfigParams),
            [AUTypes.AOPI] = ("AOPI", typeof(RubiconPPKAUAOPI), typeof(RubiconKA2AUAOPI), RubiconPPKAUAOPI.CreateConfigParams),
            [AUTypes.AR1] = ("AR1", typeof(RubiconPPKAUAR1), typeof(RubiconKA2AUAR1), RubiconPPKAUAR1.CreateConfigParams),
            [AUTypes.AR5] = ("AR5", typeof(RubiconPPKAUAR5), typeof(RubiconKA2AUAR5), RubiconPPKAUAR5.CreateConfigParams),
            [AUTypes.ARMINI] = ("ARMINI", typeof(RubiconPPKAUARMINI), typeof(RubiconKA2AUARMINI), RubiconPPKAUARMINI.CreateConfigParams),
            [AUTypes.ATI] = ("ATI", typeof(RubiconPPKAUATI), typeof(RubiconKA2AUATI), RubiconPPKAUATI.CreateConfigParams),
            [AUTypes.A2RPI] = ("IR", typeof(RubiconPPKAUIR), typeof(RubiconKA2AUIR), RubiconPPKAUIR.CreateConfigParams),
            [AUTypes.IRS] = ("IRS", typeof(RubiconPPKAUIRS), typeof(RubiconKA2AUIRS), RubiconPPKAUIRS.CreateConfigParams),
            [AUTypes.ISM1] = ("ISM1", typeof(RubiconPPKAUISM1), typeof(RubiconKA2AUISM1), RubiconPPKAUISM1.CreateConfigParams),
            [AUTypes.ISM2] = ("ISM2", typeof(RubiconPPKAUISM2), typeof(RubiconKA2AUISM2), RubiconPPKAUISM2.CreateConfigParams),
            [AUTypes.A2ISM2] = ("ISM22", typeof(RubiconPPKAUISM22), typeof(RubiconKA2AUISM22), RubiconPPKAUISM22.CreateConfigParams),
            [AUTypes.ISM220] = ("ISM220", typeof(RubiconPPKAUISM220), typeof(RubiconKA2AUISM220), RubiconPPKAUISM220.CreateConfigParams),
            [AUTypes.ISM4] = ("ISM4", typeof(RubiconPPKAUISM4), typeof(RubiconKA2AUISM4), RubiconPPKAUISM4.CreateConfigParams),
            [AUTypes.ISM5] = ("ISM5", typeof(RubiconPPKAUISM5), typeof(RubiconKA2AUISM5), RubiconPPKAUISM5.CreateConfigParams),
            [AUTypes.MKZ] = ("MKZ", typeof(RubiconPPKAUMKZ), typeof(RubiconKA2AUMKZ), RubiconPPKAUMKZ.CreateConfigParams),
            [AUTypes.MPT] = ("MPT", typeof(RubiconPPKAUMPT), typeof(RubiconKA2AUMPT), RubiconPPKAUMPT.CreateConfigParams),
            [AUTypes.OSZ] = ("OSZ", typeof(RubiconPPKAUOSZ), typeof(RubiconKA2AUOSZ), RubiconPPKAUOSZ.CreateConfigParams),
        };

        /// <summary>
        /// Looks up a loop device type and returns the core type name and class for either the
        /// panel (isPPK) or the SU side; for example, isPPK with AVI gives "AXRBC_PPK_AU_AVI" and
        /// class name "RubiconPPKAUAVI".
        /// </summary>
        internal static bool TryGetTrainData(bool isPPK, AUTypes auType, out string coreType, out Type objType, out CreateConfigParamsDelegate prmCreator, out string auClass)
        {
            var found = auTypes.TryGetValue(auType, out var au);
            // The prefix is picked by isPPK, and the suffix is the table's name, which can differ
            // from the enum name; ADPI becomes "A2DPI_M".
            coreType = found ? (isPPK ? "AXRBC_PPK_AU_" : "AXRBC_KA2_AU_") + au.Name : null;
            objType = found ? (isPPK ? au.PPK : au.KA2) : null;
            // Both sides get the panel class's parameter creator. On a miss, au is the default
            // tuple, so this is null.
            prmCreator = au.Params;
            // The class name comes from the chosen type and is null when the type was not found.
            auClass = objType?.Name;
            return found;
        }

        internal static bool TryGetTrainCoreType(bool isPPK, AUTypes auType, out string coreType)
        {
            // Discards everything but the core type name, so both methods return the same names.
            return TryGetTrainData(isPPK, auType, out coreType, out _, out _, out _);
        }

        /// <summary>
        /// The network device table maps each device type to its core type, class and parameter
        /// creator; RK maps to a Ladoga type and class rather than an SU one.
        /// </summary>
        static readonly Dictionary<NetDevTypes, (string CoreType, Type Type, CreateConfigParamsDelegate Params)> suTypes = new()
        {
            [NetDevTypes.KA2] = ("AXRBC_SU_KA2", typeof(RubiconSUKA2), RubiconSUKA2.CreateConfigParams),
            [NetDevTypes.KD2] = ("AXRBC_SU_KD2", typeof(RubiconSUKD2), RubiconSUKD2.CreateConfigParams),
            [NetDevTypes.BIS] = ("AXRBC_SU_BIS", typeof(RubiconSUBIS), RubiconSUBIS.CreateConfigParams),
            [NetDevTypes.BIS_01] = ("AXRBC_SU_BIS01", typeof(RubiconSUBIS01), RubiconSUBIS01.CreateConfigParams),
            [NetDevTypes.PPD01] = ("AXRBC_SU_PPD01", typeof(RubiconSUPPD01), RubiconSUPPD01.CreateConfigParams),
            [NetDevTypes.PPO01] = ("AXRBC_SU_PPO01", typeof(RubiconSUPPO01), RubiconSUPPO01.CreateConfigParams),
            [NetDevTypes.PUO3] = ("AXRBC_SU_PUO03", typeof(RubiconSUPUO03), RubiconSUPUO03.CreateConfigParams),
            [NetDevTypes.PUO3R] = ("AXRBC_SU_PUO03R", typeof(RubiconSUPUO03R), RubiconSUPUO03R.CreateConfigParams),
            [NetDevTypes.SKIU01] = ("AXRBC_SU_SKIU01", typeof(RubiconSUSKIU01), RubiconSUSKIU01.CreateConfigParams),
            [NetDevTypes.SKIU02] = ("AXRBC_SU_SKIU02", typeof(RubiconSUSKIU02), RubiconSUSKIU02.CreateConfigParams),
            [NetDevTypes.SKIU06] = ("AXRBC_SU_SKIU06", typeof(RubiconSUSKIU06), RubiconSUSKIU06.CreateConfigParams),
            [NetDevTypes.SKSHS01] = ("AXRBC_SU_SKSHS01", typeof(RubiconSUSKSHS01), RubiconSUSKSHS01.CreateConfigParams),
            [NetDevTypes.SKSHS02] = ("AXRBC_SU_SKSHS02", typeof(RubiconSUSKSHS02), RubiconSUSKSHS02.CreateConfigParams),
            [NetDevTypes.SKSHS04] = ("AXRBC_SU_SKSHS04", typeof(RubiconSUSKSHS04), RubiconSUSKSHS04.CreateConfigParams),
            [NetDevTypes.SKSHS16] = ("AXRBC_SU_SKSHS16", typeof(RubiconSUSKSHS16), RubiconSUSKSHS16.CreateConfigParams),
            [NetDevTypes.SKUP] = ("AXRBC_SU_SKUP01", typeof(RubiconSUSKUP01), RubiconSUSKUP01.CreateConfigParams),
            [NetDevTypes.IBP12] = ("AXRBC_SU_IBP12", typeof(RubiconSUIBP12), RubiconSUIBP12.CreateConfigParams),
            [NetDevTypes.TI] = ("AXRBC_SU_TI", typeof(RubiconSUTI), RubiconSUTI.CreateConfigParams),
            [NetDevTypes.RK] = ("AXRBC_LADOGA_RK", typeof(LadogaRK), LadogaRK.CreateConfigParams),
        };

        internal static bool TryGetSUData(NetDevTypes suType, out string coreType, out Type cfbType, out CreateConfigParamsDelegate prmCreator)
        {
            // TryGetValue leaves su as the default tuple on a miss.
            var found = suTypes.TryGetValue(suType, out var su);
            (coreType, cfbType, prmCreator) = su;
            return found;
        }

        /// <summary>
        /// The radio device table maps each type to the suffix after "AXRBC_LADOGA_" and the module
        /// class.
        /// </summary>
        static readonly Dictionary<LadogaDevTypes, (string Name, Type Type)> ladogaTypes = new()
        {
            [LadogaDevTypes.PD_RK] = ("PD", typeof(LadogaPD)),
            [LadogaDevTypes.MK_RK] = ("MK", typeof(LadogaMK)),
            [LadogaDevTypes.MK1_RK] = ("MK1", typeof(LadogaMK1)),
            [LadogaDevTypes.IPR_RK] = ("IPR", typeof(LadogaIPR)),
            [LadogaDevTypes.FOTON12_RK] = ("FOTON_12", typeof(LadogaFoton12)),
            [LadogaDevTypes.FOTON19_RK] = ("FOTON_19", typeof(LadogaFoton19)),
            [LadogaDevTypes.FOTON_SH2_RK] = ("FOTON_SH2", typeof(LadogaFotonSH2)),
            [LadogaDevTypes.FOTON12B_RK] = ("FOTON_12B", typeof(LadogaFoton12B)),
            [LadogaDevTypes.GLASS_3_RK] = ("GLASS_3", typeof(LadogaGlass3)),
            [LadogaDevTypes.KTC_RK] = ("KTC", typeof(LadogaKTC)),
            [LadogaDevTypes.PIRON8_RK] = ("PIRON8", typeof(LadogaPiron8)),
            [LadogaDevTypes.PIRON8B_RK] = ("PIRON8B", typeof(LadogaPiron8B)),
            [LadogaDevTypes.STZ_RK] = ("STZ", typeof(LadogaSTZ)),
            [LadogaDevTypes.GRAN_RK] = ("GRAN", typeof(LadogaGran)),
            [LadogaDevTypes.TRUBACH_RK] = ("TRUBACH", typeof(LadogaTrubach)),
            [LadogaDevTypes.TRUBACH_T_RK] = ("TRUBACH_T", typeof(LadogaTrubachT)),
            [LadogaDevTypes.ZVON_RK] = ("ZVON", typeof(LadogaZvon)),
            [LadogaDevTypes.BKV_RK] = ("BKV", typeof(LadogaBKV)),
            [LadogaDevTypes.BRV_RK] = ("BRV", typeof(LadogaBRV)),
            [LadogaDevTypes.KTC1_RK] = ("KTC1", typeof(LadogaKTC1)),
            [LadogaDevTypes.MK2_RK] = ("MK2", typeof(LadogaMK2)),
            [LadogaDevTypes.MK3_RK] = ("MK3", typeof(LadogaMK3)),
            [LadogaDevTypes.PIRON_S2_RK] = ("PIRON_S2", typeof(LadogaPironS2)),
            [LadogaDevTypes.PIRON4_RK] = ("PIRON4", typeof(LadogaPiron4)),
            [LadogaDevTypes.PIRON5_RK] = ("PIRON5", typeof(LadogaPiron5)),
            [LadogaDevTypes.STZ1_RK] = ("STZ1", typeof(LadogaSTZ1)),
            [LadogaDevTypes.MK4_RK] = ("MK4", typeof(LadogaMK4)),
        };

        internal static bool TryGetLadogaTrainData(LadogaDevTypes ladogaType, out string coreType, out Type objType, out string objClass)
        {
            var found = ladogaTypes.TryGetValue(ladogaType, out var device);
            // For example, PD_RK gives "AXRBC_LADOGA_PD".
            coreType = found ? "AXRBC_LADOGA_" + device.Name : null;
            // On a miss, device is the default tuple, so objType and objClass become null.
            objType = device.Type;
            objClass = objType?.Name;
            return found;
        }

        /// <summary>
        /// The use-case table holds full core type names; some are shortened, like "AXRBC_TCO_AP"
        /// for ACCESS_POINT.
        /// </summary>
        static readonly Dictionary<TCUsecases, (string, Type)> tcoTypes = new()
        {
            [TCUsecases.FAILURE_OUTPUT] = ("AXRBC_TCO_FAILURE_OUTPUT", typeof(RubiconTCOFailureOutput)),
            [TCUsecases.TECHNO_INPUT] = ("AXRBC_TCO_TECHNO_INPUT", typeof(RubiconTCOTechnoInput)),
            [TCUsecases.RESET_INPUT] = ("AXRBC_TCO_RESET_INPUT", typeof(RubiconTCOResetInput)),
            [TCUsecases.FIRE] = ("AXRBC_TCO_FIRE", typeof(RubiconTCOFire)),
            [TCUsecases.MANUAL_FIRE] = ("AXRBC_TCO_MANUAL_FIRE", typeof(RubiconTCOManualFire)),
            [TCUsecases.FIRE1_OUTPUT] = ("AXRBC_TCO_FIRE1_OUTPUT", typeof(RubiconTCOFire1Output)),
            [TCUsecases.FIRE2_OUTPUT] = ("AXRBC_TCO_FIRE2_OUTPUT", typeof(RubiconTCOFire2Output)),
            [TCUsecases.ALARM_INPUT] = ("AXRBC_TCO_ALARM_INPUT", typeof(RubiconTCOAlarmInput)),
            [TCUsecases.BUTTON_ARM] = ("AXRBC_TCO_BUTTON_ARM", typeof(RubiconTCOButtonArm)),
            [TCUsecases.BUTTON_DISARM] = ("AXRBC_TCO_BUTTON_DISARM", typeof(RubiconTCOButtonDisarm)),
            [TCUsecases.ALARM_OUTPUT] = ("AXRBC_TCO_ALARM_OUTPUT", typeof(RubiconTCOAlarmOutput)),
            [TCUsecases.ARM_OUTPUT] = ("AXRBC_TCO_ARM_OUTPUT", typeof(RubiconTCOArmOutput)),
            [TCUsecases.DUTY_CONTROL_INPUT] = ("AXRBC_TCO_DUTY_C_INPUT", typeof(RubiconTCODutyCInput)),
            [TCUsecases.EXTINGUISH_OUTPUT] = ("AXRBC_TCO_EXTINGUISH_OUTPUT", typeof(RubiconTCOExtinguishOutput)),
            [TCUsecases.EVACUATION_OUTPUT] = ("AXRBC_TCO_EVACUATION_OUTPUT", typeof(RubiconTCOEvacuationOutput)),
            [TCUsecases.DIRECTION] = ("AXRBC_TCO_DIRECTION", typeof(RubiconTCODirection)),
            [TCUsecases.REMOTE_CONTROL_INPUT] = ("AXRBC_TCO_RC_INPUT", typeof(RubiconTCORCInput)),
            [TCUsecases.LAUNCH_ENDS_INPUT] = ("AXRBC_TCO_LAUNCH_E_INPUT", typeof(RubiconTCOLaunchEInput)),
            [TCUsecases.LAUNCH_CANCELED_INPUT] = ("AXRBC_TCO_LAUNCH_C_INPUT", typeof(RubiconTCOLaunchCInput)),
            [TCUsecases.FAILURE_INPUT] = ("AXRBC_TCO_FAILURE_INPUT", typeof(RubiconTCOFailureInput)),
            [TCUsecases.ANNUNCIATOR] = ("AXRBC_TCO_ANNUNCIATOR", typeof(RubiconTCOAnnunciator)),
            [TCUsecases.AREA_LINK] = ("AXRBC_TCO_AREA_LINK", typeof(RubiconTCOAreaLink)),
            [TCUsecases.READER] = ("AXRBC_TCO_READER", typeof(RubiconTCOReader)),
            [TCUsecases.ACCESS_POINT] = ("AXRBC_TCO_AP", typeof(RubiconTCOAccessPoint)),
            [TCUsecases.UNIVERSAL_OUTPUT] = ("AXRBC_TCO_UNIVERSAL_OUTPUT", typeof(RubiconTCOUniversalOutput)),
        };

        internal static bool TryGetTCOUsecaseData(TCUsecases usecase, out Tuple<string, Type> data)
        {
            // ToTuple turns the value tuple into a reference Tuple, so null can mark a missing use
            // case.
            data = tcoTypes.TryGetValue(usecase, out var tco) ? tco.ToTuple() : null;
            // The result follows only from whether the lookup filled data.
            return data != null;
        }
        #endregion
    }
}
