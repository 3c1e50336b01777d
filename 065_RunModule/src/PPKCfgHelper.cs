/*
 * Reads a device's configuration as numbered files over an IPPKTransport and writes it back. Both
 * directions begin by enumerating the file list starting at ID 4112. Read fetches the fixed
 * settings files, falling back to defaults for absent ones, and then walks the ID ranges for SUs,
 * areas and scripts. Write deletes files for SUs and areas no longer in the PPKCfg, rebuilds each
 * binary layout, and sends it through writeFile. Every step awaits the previous one. The first
 * failure returns null or false, and files already written or deleted stay as they are.
 */
using static RunModule.Protocol;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static RunModule.Utils;

namespace RunModule
{
    internal static class PPKCfgHelper
    {
        /// <summary>
        /// Holds one record from the enumeration reply: four little-endian ushorts taken in the
        /// order ID, version, size, CRC.
        /// </summary>
        internal class FileEnumInfo
        {
            internal ushort FileID { get; private set; }
            internal ushort FileVersion { get; private set; }
            internal ushort FileSize { get; private set; }
            internal ushort Crc { get; private set; }

            internal FileEnumInfo(ushort fileID, ushort fileVersion, ushort fileSize, ushort crc)
            {
                FileID = fileID;
                FileVersion = fileVersion;
                FileSize = fileSize;
                Crc = crc;
            }
        }

        /// <summary>
        /// Result of readFile. Data is set only when Status is Success; NotFound and Failed leave
        /// it null.
        /// </summary>
        private sealed class ReadFileResults
        {
            internal readonly FileReadStatus Status;
            internal readonly List<byte> Data;

            internal ReadFileResults(FileReadStatus status, List<byte> data = null)
            {
                Status = status;
                Data = data;
            }
        }

        /// <summary>
        /// NotFound lets callers skip a file that vanished, while Failed means a transport or
        /// format error that aborts the whole operation.
        /// </summary>
        enum FileReadStatus
        {
            Success,
            NotFound,
            Failed
        }
        
        /// <summary>
        /// Reads a file in FILE_CHUNK-sized pieces until the device reports end of file, and
        /// concatenates the payloads. A null response, or one that cannot be unpacked, gives
        /// Failed. A FILENOTFOUND return code gives NotFound.
        /// </summary>
        private static async Task<ReadFileResults> readFile(ushort ppkSerial, IPPKTransport transport, ushort fileID)
        {
            // Byte offset of the next chunk to request. It grows by FILE_CHUNK per round, so the
            // third request asks for offset 2*FILE_CHUNK.
            uint offset = 0;
            bool eof;
            List<byte> data = new List<byte>();

            do
            {
                PPKResponse ppkResponse = await transport.DoCommandSync(GetReadFileRequest(ppkSerial, fileID, FILE_CHUNK, offset), false);
                if (ppkResponse == null)
                {
                    return new ReadFileResults(FileReadStatus.Failed);
                }
                // This check runs on every chunk, not only the first, so the file can be reported
                // missing at any point.
                if (ppkResponse.ReturnCode == ReturnCodes.FILENOTFOUND)
                {
                    return new ReadFileResults(FileReadStatus.NotFound);    
                }
                // Only the first chunk's reply carries the file header, so it is unpacked with the
                // header-aware type; later chunks use the common data layout.
                if(offset == 0)
                {
                    RubiconFileDataWithHeader fileData;
                    if(!RubiconFileDataWithHeader.TryUnpack(ppkResponse, out fileData, out eof))
                    {
                        return new ReadFileResults(FileReadStatus.Failed);
                    }
                    data.AddRange(fileData.FileData);
                }
                else
                {
                    RubiconCommonFileData fileData;
                    if(!RubiconCommonFileData.TryUnpack(ppkResponse, out fileData, out eof))
                    {
                        return new ReadFileResults(FileReadStatus.Failed);
                    }
                    data.AddRange(fileData.FileData);
                }
                
                offset += FILE_CHUNK;
            }
            while (!eof);

            return new ReadFileResults(FileReadStatus.Success, data);
        }

        /// <summary>
        /// Pages through the device's file list starting at filesFrom. Each reply is a ushort
        /// record count followed by 8-byte records. Return code 0 means more pages follow;
        /// ENDOFOBJECTLIST means this is the last page. It returns null on a null reply, a
        /// malformed payload, or any other return code.
        /// </summary>
        internal static async Task<List<FileEnumInfo>> ReadFilesEnumerateInfo(ushort ppkSerial, ushort filesFrom, IPPKTransport transport)
        {
            List<FileEnumInfo> fileInfoList = new List<FileEnumInfo>();
            ushort enumFrom = filesFrom;
            while (true)
            {
                PPKResponse ppkResponse = await transport.DoCommandSync(Utils.GetEnumFilesRequest(ppkSerial, enumFrom), false);
                if(ppkResponse == null)
                {
                    return null;
                }

                // Any return code other than success or end-of-list leaves the loop, and the
                // method then returns null.
                if (ppkResponse.ReturnCode != Protocol.ReturnCodes.ENDOFOBJECTLIST && (ushort)ppkResponse.ReturnCode != 0)
                {
                    break;
                }

                if (ppkResponse.Data.Count < 2)
                {
                    return null;
                }

                ushort recordsCount = BitConverter.ToUInt16(ppkResponse.Data.Take(2).ToArray());
                // The payload length must match the count exactly. For example, 3 records need 2 +
                // 3*8 = 26 bytes.
                if (ppkResponse.Data.Count - 2 != recordsCount * 8)
                {
                    return null;
                }
                byte[] ppkFilesInfo = ppkResponse.Data.Skip(2).ToArray();
                for (ushort i = 0; i < recordsCount; ++i)
                {
                    // Record i occupies bytes i*8 to i*8+7 of the payload after the count: ID,
                    // version, size, CRC.
                    fileInfoList.Add(new FileEnumInfo(BitConverter.ToUInt16(ppkFilesInfo, i * 8),
                        BitConverter.ToUInt16(ppkFilesInfo, i * 8 + 2),
                        BitConverter.ToUInt16(ppkFilesInfo, i * 8 + 4),
                        BitConverter.ToUInt16(ppkFilesInfo, i * 8 + 6)));
                }
                if (ppkResponse.ReturnCode == Protocol.ReturnCodes.ENDOFOBJECTLIST)
                {
                    return fileInfoList;
                }
                // The next page starts just after the last ID received so far, so no record is
                // requested twice.
                enumFrom = (ushort)(fileInfoList.Last().FileID + 1);
            }
            return null;
        }

        /// <summary>
        /// Parses each area file. Layout: ushort offset of the node table, a name-length byte, the
        /// name in code page 1251, then the area config (16 bytes are kept). At the node table sits
        /// a ushort node count, followed by one ushort offset per node. Files that disappeared
        /// since enumeration are skipped. Any read failure or out-of-range offset makes the whole
        /// result null.
        /// </summary>
        private static async Task<List<AreaCfg>> readAreas(ushort ppkSerial, IPPKTransport transport, List<FileEnumInfo> areafilesInfo)
        {
            List<AreaCfg> areas = new List<AreaCfg>();
            foreach(FileEnumInfo areaFile in areafilesInfo)
            {
                ReadFileResults readAreaResult = await readFile(ppkSerial, transport, areaFile.FileID);

                // A missing file is not an error here; the area is simply left out.
                if(readAreaResult.Status == FileReadStatus.NotFound)
                {
                    continue;
                }

                if (readAreaResult.Status == FileReadStatus.Failed)
                {
                    return null;
                }
                
                byte[] dataBytes = readAreaResult.Data.ToArray();
                if (dataBytes.Length < 3)
                {
                    return null;
                }
                // This offset is absolute within the file data and is bounds-checked before the
                // count is read from it.
                ushort nodesOffset = BitConverter.ToUInt16(dataBytes, 0);
                byte nameLength = dataBytes[2];
                if (3 + nameLength > dataBytes.Length)
                {
                    return null;
                }
                // Code page 1251 is the same encoding Write uses for names, so names round-trip.
                string areaName = Encoding.GetEncoding(1251).GetString(dataBytes, 3, nameLength);

                int configOffset = 3 + nameLength;
                
                if (nodesOffset + 2 > dataBytes.Length)
                {
                    return null;
                }
                ushort nodesCount = BitConverter.ToUInt16(dataBytes, nodesOffset);
                if (nodesOffset + 2 + nodesCount * 2 > dataBytes.Length)
                {
                    return null;
                }
                List<AreaNodeCfg> nodes = new List<AreaNodeCfg>();
                // Each table entry is an absolute offset of one node record. Entry n sits at
                // nodesOffset + 2 + n*2.
                foreach(ushort nodeOffset in Enumerable.Range(0, nodesCount).Select(n => BitConverter.ToUInt16(dataBytes, nodesOffset + 2 + n * 2)))
                {
                    if (nodeOffset >= dataBytes.Length)
                    {
                        return null;
                    }
                    // A node record starts with a name-length byte. The SNID and use-case fields
                    // follow, addressed relative to elementBaseOffset = nodeOffset + name length.
                    byte nodeElementNameLength = dataBytes[nodeOffset];
                    if (nodeOffset + nodeElementNameLength + 9 > dataBytes.Length)
                    {
                        return null;
                    }
                    string nodeElementName = nodeElementNameLength == 0 ? string.Empty : Encoding.GetEncoding(1251).GetString(dataBytes, nodeOffset + 1, nodeElementNameLength);
                    ushort elementBaseOffset = (ushort)(nodeOffset + nodeElementNameLength);
                    // The use-case type byte at +7 decides whether 4 parameter bytes follow at +9;
                    // type 0x60 carries none.
                    ushort usedCaseParametersLength = (ushort)((dataBytes[elementBaseOffset + 7] == 0x60) ? 0 : 4);
                    if (elementBaseOffset + 9 + usedCaseParametersLength > dataBytes.Length)
                    {
                        return null;
                    }
                    // The ushort at +5 is passed as SNID.Create's second argument, alongside the
                    // uint at +1.
                    SNID snid = SNID.Create(BitConverter.ToUInt32(dataBytes, elementBaseOffset + 1), BitConverter.ToUInt16(dataBytes, elementBaseOffset + 5));
                    // A node whose SNID cannot be created is dropped silently rather than failing
                    // the area.
                    if (snid == null) { continue; }
                    nodes.Add(new AreaNodeCfg(snid, dataBytes[elementBaseOffset + 7], nodeElementName, readAreaResult.Data.GetRange(elementBaseOffset + 9, usedCaseParametersLength)));
                }

                // The config slice starts right after the name and is capped at 16 bytes.
                areas.Add(new AreaCfg(areaFile.FileID, areaName, nodes, readAreaResult.Data.Skip(configOffset).Take(16)));
            }
            return areas;
        }

        /// <summary>
        /// Reads one SU file. The first 4 bytes form the SNID together with the file ID, and the
        /// SNID's NetType selects which derived config type parses the rest. It returns null on
        /// read failure, on fewer than 4 bytes, or on an invalid SNID.
        /// </summary>
        internal static async Task<SUCfg> ReadSuData(ushort ppkSerial, IPPKTransport transport, ushort fileId)
        {
            ReadFileResults readResults = await readFile(ppkSerial, transport, fileId);
            if ((readResults.Status != FileReadStatus.Success) || (readResults.Data.Count < 4))
            {
                return null;
            }

            // The file ID is used as the SNID's second component, so SU file IDs and SNID NetIDs
            // stay linked. Write relies on this when it names SU files by NetID.
            SNID suSNID = SNID.Create(BitConverter.ToUInt32(readResults.Data.GetRange(0, 4).ToArray(), 0), fileId);

            if (null == suSNID)
            {
                return null;
            }

            if(suSNID.NetType == NetDevTypes.KA2)
            {
                if (string.Join(" ", readResults.Data.Select(b => { return b.ToString("X2"); })) == string.Empty)
                {
                    return null;
                }
                if (readResults.Data.Count < 16)
                {
                    return null;
                }
                // A KA2 file needs at least 16 bytes. Bytes 5 and 6 go to the constructor
                // separately, and bytes 4 to 11 are kept as the raw config.
                SUCfgWithLines suCfg = new SUCfgWithLines(suSNID, readResults.Data[5], readResults.Data[6], readResults.Data.Skip(4).Take(8));
                // Bytes 14-15 hold the offset of the second train-line table; 0 means there is no
                // second line.
                ushort line2Offset = BitConverter.ToUInt16(readResults.Data.GetRange(14, 2).ToArray(), 0);

                // The first train-line table always starts at byte 16. updackTrainLine reads
                // offsets relative to the list it is given.
                suCfg.TrainLine1 = updackTrainLine(readResults.Data.Skip(16).ToList());
                if (line2Offset == 0)
                {
                    suCfg.TrainLine2 = new List<TrainCfg>();
                }
                else
                {
                    suCfg.TrainLine2 = updackTrainLine(readResults.Data.Skip(line2Offset).ToList());
                }
                return suCfg;
            }
            // RK devices keep 3 config bytes at offset 4; from offset 7 come 4-byte records per
            // Ladoga address.
            if(suSNID.NetType == NetDevTypes.RK)
            {
                return new LadogaCfg(suSNID, readResults.Data.Skip(4).Take(3))
                    { Devices = updackLadogaLine(readResults.Data.Skip(7).ToList()) };
            }
            // Any other NetType keeps everything after the SNID as opaque config data.
            return new SUCfg(suSNID, readResults.Data.Skip(4));
        }

        /// <summary>
        /// Parses a script file. Layout: flags at 0, name length at 1, ushort EvCode at 2, ushort
        /// instruction count at 6, and instructions from 8. The name occupies the last nameLength
        /// bytes of the file.
        /// </summary>
        internal static async Task<ScriptCfg> ReadScriptData(ushort ppkSerial, IPPKTransport transport, ushort fileId)
        {
            ReadFileResults readResults = await readFile(ppkSerial, transport, fileId);
            if ((readResults.Status != FileReadStatus.Success) || (readResults.Data.Count < 8))
            {
                return null;
            }

            string scriptName = string.Empty;

            // The name length is only checked against the file length, because the name is read
            // from the end of the data.
            byte nameLength = readResults.Data[1];
            if (nameLength > readResults.Data.Count)
            {
                return null;
            }
            if (nameLength > 0)
            {
                scriptName = Encoding.GetEncoding(1251).GetString(readResults.Data.GetRange(readResults.Data.Count - nameLength, nameLength).ToArray());
            }

            // The instruction block must fit. For example, a count of 2 needs at least 8 +
            // 2*INSTRUCTION_SIZE bytes.
            ushort instructionsCount = BitConverter.ToUInt16(readResults.Data.GetRange(6, 2).ToArray(), 0);
            if (8 + instructionsCount * ScriptCfg.INSTRUCTION_SIZE > readResults.Data.Count)
            {
                return null;
            }
            // Instructions are kept as Base64 text; Write decodes them back with
            // Convert.FromBase64String.
            string instructions = Convert.ToBase64String(readResults.Data.GetRange(8, instructionsCount * ScriptCfg.INSTRUCTION_SIZE).ToArray());

            return new ScriptCfg(fileId, readResults.Data[0], scriptName, BitConverter.ToUInt16(readResults.Data.GetRange(2, 2).ToArray(), 0), instructions);
        }

        /// <summary>
        /// Decodes a train-line image. The first 512 bytes are 256 ushort offsets, one per address,
        /// and 0 means the address is empty. Each offset points to a uint whose top byte is the
        /// AUTypes value and whose low 24 bits are the serial, followed by a type-specific number
        /// of config bytes.
        /// </summary>
        private static List<TrainCfg> updackTrainLine(List<byte> trainsData)
        {
            List<TrainCfg> trainLine = new List<TrainCfg>();
            byte[] trainsBytes = trainsData.ToArray();
            // Address i's offset sits at bytes i*2 and i*2+1. The loop stops early when the table
            // is shorter than 256 entries.
            for (ushort i = 0; i <= 255; ++i)
            {
                if (i * 2 + 2 > trainsBytes.Length) { break; }
                ushort trainOffset = BitConverter.ToUInt16(trainsBytes, i * 2);
                if ((0 == trainOffset) ||
                    (trainOffset > Math.Abs(trainsBytes.Length - 4))) { continue; }
                uint trainData = BitConverter.ToUInt32(trainsBytes, trainOffset);
                // Example: trainData 0x05123456 gives type byte 0x05, and the serial passed on is
                // trainData & 0xFFFFFF = 0x123456.
                byte trainTypeByte = (byte)((trainData >> 24) & 0xFF);
                if (!Enum.IsDefined(typeof(AUTypes), trainTypeByte)) { continue; }
                int trainCfgLength;
                // The config length per type must match what Write emits from TrainCfg.ConfigData;
                // an unlisted type skips the entry.
                switch ((AUTypes)trainTypeByte)
                {
                    case AUTypes.MKZ: trainCfgLength = 1; break;
                    case AUTypes.AVI: trainCfgLength = 1; break;
                    case AUTypes.ADPI: trainCfgLength = 0; break;
                    case AUTypes.ISM1: trainCfgLength = 6; break;
                    case AUTypes.AR1: trainCfgLength = 1; break;
                    case AUTypes.ISM4: trainCfgLength = 7; break;
                    case AUTypes.ISM5: trainCfgLength = 10; break;
                    case AUTypes.AMK: trainCfgLength = 1; break;
                    case AUTypes.ISM2: trainCfgLength = 6; break;
                    case AUTypes.ATI: trainCfgLength = 1; break;
                    case AUTypes.AOPI: trainCfgLength = 2; break;
                    case AUTypes.ISM220: trainCfgLength = 3; break;
                    case AUTypes.OSZ: trainCfgLength = 0; break;
                    case AUTypes.MPT: trainCfgLength = 4; break;
                    case AUTypes.A2RPI: trainCfgLength = 1; break;
                    case AUTypes.A2DPI: trainCfgLength = 1; break;
                    case AUTypes.ARMINI: trainCfgLength = 1; break;
                    case AUTypes.IRS: trainCfgLength = 1; break;
                    case AUTypes.A2ISM2: trainCfgLength = 4; break;
                    case AUTypes.AR5: trainCfgLength = 4; break;
                    
                    default: continue;
                }
                // An entry whose config runs past the data is skipped rather than truncated.
                if (trainOffset + 4 + trainCfgLength > trainsData.Count) { continue; }
                trainLine.Add(new TrainCfg((byte)i,
                    (AUTypes)trainTypeByte,
                    trainData & 0xFFFFFF,
                    trainsData.GetRange(trainOffset + 4, trainCfgLength)));
            }
            return trainLine;
        }

        /// <summary>
        /// Decodes RK device records, 4 bytes per address slot: a ushort at 0, then device data
        /// from byte 2. The device type is the low 5 bits of byte 2. Slot i becomes device address
        /// i+1, so slot 0 is address 1.
        /// </summary>
        private static List<LadogaTrainCfg> updackLadogaLine(List<byte> trainsData)
        {
            List<LadogaTrainCfg> ladogaTrainLine = new List<LadogaTrainCfg>();
            byte[] trainsBytes = trainsData.ToArray();

            for (byte i = 0; i < LadogaChildBase.RK_ADDR_MAX; ++i)
            {
                int configOffset = i * 4;
                if (configOffset + 3 > trainsBytes.Length) { break; }
                // Masking with 0x1F keeps the type bits only. Type 0 and undefined values mean an
                // empty slot.
                byte ladogaDeviveType = (byte)(trainsBytes[configOffset + 2] & 0x1F);
                if ((ladogaDeviveType == 0) || (false == Enum.IsDefined(typeof(LadogaDevTypes), ladogaDeviveType))) { continue; }

                // The 3 bytes taken start at the type byte; Take yields fewer if the data ends
                // sooner.
                ladogaTrainLine.Add(new LadogaTrainCfg((byte)(i + 1), 
                    (LadogaDevTypes)ladogaDeviveType, 
                    BitConverter.ToUInt16(trainsBytes, configOffset), 
                    trainsBytes.Skip(configOffset + 2).Take(3)));
            }
            return ladogaTrainLine;
        }

        /// <summary>
        /// Train lines live in files 4609 (first) and 4610 (second). A file shorter than the
        /// 512-byte offset table counts as a failure.
        /// </summary>
        private static async Task<List<TrainCfg>> readTrainLine(ushort ppkSerial, IPPKTransport transport, bool isFirstLine)
        {
            ReadFileResults readTrainLinesResult = await readFile(
                ppkSerial, 
                transport, 
                (ushort)(isFirstLine ? 4609 : 4610));

            if ((readTrainLinesResult.Status != FileReadStatus.Success) || (readTrainLinesResult.Data.Count < 512))
            {
                return null;
            }

            return updackTrainLine(readTrainLinesResult.Data);
        }

        //===============================================================================================================================
        internal static async Task<PPKCfg> Read(ushort ppkSerial, IPPKTransport transport, Action<string> feedbackDelegate, PPKTypes ppkType)
        {
            // feedbackDelegate is called synchronously for progress messages and must not be null.
            feedbackDelegate("Начало чтения конфигурации.");

            // Enumerate config and read general config
            List<PPKCfgHelper.FileEnumInfo> fileInfoList = await PPKCfgHelper.ReadFilesEnumerateInfo(ppkSerial, 4112, transport);
            if (fileInfoList == null)
            {
                feedbackDelegate("Не удалось получить список файлов.");
                return null;
            }

            List<byte> ppkCommonData;
            // Each fixed settings file that is absent from the enumeration is replaced by its
            // built-in default instead of failing the read.
            if (null == (fileInfoList.FirstOrDefault(f => f.FileID == 4112)))
            {
                ppkCommonData = new List<byte>(DefaultFiles.PPKCommonData);
            }
            else
            {
                ReadFileResults ppkCommonDataResult = await PPKCfgHelper.readFile(ppkSerial, transport, 4112);
                // The common settings file must be exactly 40 bytes; the auto-train file checked
                // next must be 8, and the Ethernet file must be 100.
                if ((ppkCommonDataResult.Status != FileReadStatus.Success) || (ppkCommonDataResult.Data.Count != 40))
                {
                    feedbackDelegate("Не удалось получить общие настройки ППК.");
                    return null;
                }
                ppkCommonData = ppkCommonDataResult.Data;
            }

            List<byte> auTrainData;
            if (null == (fileInfoList.FirstOrDefault(f => f.FileID == 4352)))
            {
                auTrainData = new List<byte>(DefaultFiles.AUTrainData);
            }
            else
            {
                ReadFileResults auTrainDataResult = await PPKCfgHelper.readFile(ppkSerial, transport, 4352);
                if ((auTrainDataResult.Status != FileReadStatus.Success) || (auTrainDataResult.Data.Count != 8))
                {
                    feedbackDelegate("Не удалось получить настройки адресного шлейфа.");
                    return null;
                }
                auTrainData = auTrainDataResult.Data;
            }
            
            
            List<byte> ppkEthData;
            if (null == (fileInfoList.FirstOrDefault(f => f.FileID == 5632)))
            {
                ppkEthData = new List<byte>(DefaultFiles.PPKEthernetData);
            }
            else
            {
                ReadFileResults ppkEthResult = await PPKCfgHelper.readFile(ppkSerial, transport, 5632);
                if ((ppkEthResult.Status != FileReadStatus.Success) || (ppkEthResult.Data.Count != 100))
                {
                    feedbackDelegate("Не удалось получить сетевые настройки.");
                    return null;
                }
                ppkEthData = ppkEthResult.Data;
            }

            // The first two bytes of file 4352 become the arguments that Write later writes back
            // as cfg.Topology and cfg.Booster.
            PPKCfg cfg = new PPKCfg(ppkSerial, auTrainData[0], auTrainData[1], ppkCommonData, ppkEthData);

            // Read Train lines
            if(null != (fileInfoList.FirstOrDefault(f => f.FileID == 4609)))
            {
                // A train-line file is only read when enumeration listed it; otherwise the PPKCfg
                // keeps its own initial value.
                List<TrainCfg> trainLine1 = await PPKCfgHelper.readTrainLine(ppkSerial, transport, true);
                if (trainLine1 == null)
                {
                    feedbackDelegate("Не удалось получить конфигурацию первого адресного шлейфа.");
                    return null;
                }
                cfg.TrainLine1 = trainLine1;
            }
            if (null != (fileInfoList.FirstOrDefault(f => f.FileID == 4610)))
            {
                List<TrainCfg> trainLine2 = await PPKCfgHelper.readTrainLine(ppkSerial, transport, false);
                if (trainLine2 == null)
                {
                    feedbackDelegate("Не удалось получить конфигурацию второго адресного шлейфа.");
                    return null;
                }
                cfg.TrainLine2 = trainLine2;
            }

            // Read SUs
            List<PPKCfgHelper.FileEnumInfo> suFilesQuery = fileInfoList.Where(fi => (fi.FileID > 20480) && (fi.FileID <= 24575)).ToList();
            // SU files are IDs 20481 to 24575. One unreadable SU aborts the whole read, and its ID
            // is reported in hex.
            feedbackDelegate("Чтение данных сетевых устройств");
            foreach (PPKCfgHelper.FileEnumInfo suFile in suFilesQuery)
            {
                SUCfg su = await PPKCfgHelper.ReadSuData(ppkSerial, transport, suFile.FileID);
                if (su == null)
                {
                    feedbackDelegate(string.Format("Не удалось получить конфигурацию СУ {0:X4}.", suFile.FileID));
                    return null;
                }
                cfg.SUs.Add(su);
            }

            // Read Areas
            List<PPKCfgHelper.FileEnumInfo> areafilesQuery = fileInfoList.Where(fi => (fi.FileID > 16384) &&
                                                                (fi.FileID <= 20479)).ToList();
            // Area files are IDs 16385 to 20479. readAreas reports no message of its own on
            // failure.
            feedbackDelegate("Чтение данных областей и ТС");
            List<AreaCfg> areas = await readAreas(ppkSerial, transport, areafilesQuery);
            if (areas == null)
            {
                return null;
            }
            cfg.Areas = areas;

            // Read scripts
            List<PPKCfgHelper.FileEnumInfo> scriptsQuery = fileInfoList.Where(fi => (fi.FileID > 12288) && (fi.FileID <= 14335)).ToList();
            // Script files are IDs 12289 to 14335.
            feedbackDelegate("Чтение данных скриптов");
            foreach (PPKCfgHelper.FileEnumInfo scriptFile in scriptsQuery)
            {
                ScriptCfg script = await PPKCfgHelper.ReadScriptData(ppkSerial, transport, scriptFile.FileID);
                if (script == null)
                {
                    feedbackDelegate(string.Format("Не удалось получить конфигурацию скрипта {0:X4}.", scriptFile.FileID));
                    return null;
                }
                cfg.Scripts.Add(script);
            }

            return cfg;
        }

        //===============================================================================================================================
        private static async Task<bool> writeFile(ushort ppkSerial, IPPKTransport transport, RbcFileHeaderSizes fHdrSize, RbcFileTypes fType, ushort fId, ushort fHid, ushort fVersion, List<byte> data)
        {
            // GetWriteFileRequests splits the header and data into several requests. They are sent
            // in order, and the first null reply or non-zero return code stops the write with
            // false.
            List<PPKRequest> req = GetWriteFileRequests(ppkSerial, fHdrSize, fType, fId, fHid, fVersion, data);
            foreach (PPKRequest request in req)
            {
                PPKResponse ppkResponse = await transport.DoCommandSync(request, false);
                if (ppkResponse == null || (ushort)ppkResponse.ReturnCode != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes a train line in the same format updackTrainLine reads. An empty or null line
        /// causes the existing file to be deleted, and nothing happens if no file exists.
        /// </summary>
        private static async Task<bool> writePPKTrain(ushort ppkSerial, List<PPKCfgHelper.FileEnumInfo> fileInfoList, bool isFirstTrain, List<TrainCfg> trains, IPPKTransport transport)
        {
            ushort trainFId = (ushort)(isFirstTrain ? 4609 : 4610);
            // null and an empty list are treated the same.
            bool isTrainLinePresent = (trains != null) && trains.Count > 0;
            bool isFileExists = null != (fileInfoList.FirstOrDefault(fi => fi.FileID == trainFId));

            if (isTrainLinePresent)
            {
                List<byte> trainLineConfig = new List<byte>();
                List<byte> trainConfigsList = new List<byte>();

                // Builds the 256-entry offset table. Address 0 and unused addresses get 0,
                // matching the reader's "empty" test.
                for (ushort address = 0; address <= 255; address++)
                {
                    TrainCfg train = trains.FirstOrDefault(au => au.Number == address);
                    if ((address == 0) || (null == train))
                    {
                        trainLineConfig.AddRange(Enumerable.Repeat((byte)0, 2));
                        continue;
                    }
                    // Offsets count from the file start, past the 512-byte table. For example, the
                    // first train gets 512; if it has 1 config byte, the next gets 512 + 4 + 1 =
                    // 517.
                    trainLineConfig.AddRange(BitConverter.GetBytes((ushort)(trainConfigsList.Count + 512)));

                    // Packs the type into the top byte and the low 24 bits of the serial below it.
                    // This is the inverse of the split in updackTrainLine.
                    uint trainData = (uint)(((byte)train.TrainType) << 24) | (train.Serial & 0xFFFFFF);
                    trainConfigsList.AddRange(BitConverter.GetBytes(trainData));
                    trainConfigsList.AddRange(train.ConfigData);
                }
                trainLineConfig.AddRange(trainConfigsList);
                // Three 0xFF bytes terminate the image after the last train record.
                trainLineConfig.AddRange(Enumerable.Repeat((byte)0xFF, 3));
                if (!await writeFile(ppkSerial, transport, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, trainFId, 0xFFFF, 2, trainLineConfig))
                {
                    return false;
                }
            }
            else if (isFileExists)
            {
                // Deletion only happens when the file appeared in the enumeration taken at the
                // start of Write.
                PPKResponse pkkResponse = await transport.DoCommandSync(GetDeleteFileRequest(ppkSerial, trainFId), false);
                if (pkkResponse == null || (ushort)pkkResponse.ReturnCode != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes the configuration in a fixed order: train lines, common settings, SU deletions
        /// and files, the SU line file, area deletions and files, scripts, then the auto-train and
        /// Ethernet files depending on ppkType. Deletions compare against the file list enumerated
        /// before any write.
        /// </summary>
        internal static async Task<bool> Write(ushort ppkSerial, PPKCfg cfg, Action<string> feedbackDelegate, PPKTypes ppkType, IPPKTransport transport)
        {
            feedbackDelegate("Начало записи конфигурации");

            // A failed enumeration aborts before anything is written.
            List<PPKCfgHelper.FileEnumInfo> fileInfoList = await PPKCfgHelper.ReadFilesEnumerateInfo(ppkSerial, 4112, transport);
            if (fileInfoList == null) { return false; }
            
            if (!await writePPKTrain(ppkSerial, fileInfoList, true, cfg.TrainLine1, transport)
                || !await writePPKTrain(ppkSerial, fileInfoList, false, cfg.TrainLine2, transport))
            {
                return false;
            }

            // The common settings are written unconditionally, as file 4112.
            if (!await writeFile(ppkSerial, transport,
                    RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN,
                    4112, 0xFFFF, 2,
                    cfg.ConfigData))
            {
                return false;
            }

            // Remove unused SUs
            ReadFileResults suLineReadResult = await PPKCfgHelper.readFile(ppkSerial, transport, 6144);
            List<byte> suLineData;
            // File 6144 is the SU line. Its existing 8-byte header is kept, with only bytes 2-3
            // replaced by the SU count plus one. A missing file gets a default header; a failed
            // read aborts.
            switch (suLineReadResult.Status)
            {
                case FileReadStatus.Success:
                    suLineData = suLineReadResult.Data.Take(8).ToList();
                    if (suLineData.Count < 4)
                    {
                        return false;
                    }
                    // Swaps in the new count in place. For example, with 3 SUs the bytes at 2-3
                    // become 04 00.
                    suLineData.RemoveRange(2, 2);
                    suLineData.InsertRange(2, BitConverter.GetBytes((ushort)(cfg.SUs.Count + 1)));
                    break;
                case FileReadStatus.NotFound:
                    suLineData = new List<byte>();
                    suLineData.AddRange(BitConverter.GetBytes((ushort)19200));
                    suLineData.AddRange(BitConverter.GetBytes((ushort)(cfg.SUs.Count + 1)));
                    suLineData.AddRange(BitConverter.GetBytes((ushort)100));
                    suLineData.Add(0);
                    suLineData.Add(0);
                    break;
                default:
                    return false;
            }

            // An SU file in the 20481 to 24575 range is deleted when no configured SU has a
            // matching NetID, because ReadSuData ties each file ID to its SU's NetID.
            IEnumerable<PPKCfgHelper.FileEnumInfo> filesToRemove = fileInfoList.Where(fi => (fi.FileID > 20480) && (fi.FileID <= 24575) && (null == (cfg.SUs.FirstOrDefault(su => su.SuSNID.NetID == fi.FileID))));
            foreach (PPKCfgHelper.FileEnumInfo fileInfo in filesToRemove)
            {
                PPKResponse pkkResponse = await transport.DoCommandSync(GetDeleteFileRequest(ppkSerial, fileInfo.FileID), false);
                if (pkkResponse == null || (ushort)pkkResponse.ReturnCode != 0)
                {
                    return false;
                }
            }

            // Save SUs cfg
            feedbackDelegate("Конфигурация сетевых устройств");
            foreach (SUCfg su in cfg.SUs)
            {
                // The file starts with the SNID bytes, then the SU config, matching what
                // ReadSuData splits off at offset 4.
                List<byte> suData = new List<byte>(su.SuSNID.GetBytes(false));
                suData.AddRange(su.ConfigData);

                // Files for PUO3, KA2 and PUO3R devices are written with version 2; all other SUs
                // use version 1.
                if (!await writeFile(ppkSerial, transport,
                    RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_DATA,
                    su.SuSNID.NetID, 20480, 
                    (su.SuSNID.NetType == NetDevTypes.PUO3 || su.SuSNID.NetType == NetDevTypes.KA2 || su.SuSNID.NetType == NetDevTypes.PUO3R) ? ((ushort)2) : ((ushort)1),
                    suData))
                {
                    return false;
                }
            }

            // Save SU line
            cfg.SUs.ForEach((su => suLineData.AddRange(su.SuSNID.GetBytes(false))));
            // The SU line lists each SU's SNID in cfg.SUs order and ends with a marker SNID built
            // from 0xF0000000.
            suLineData.AddRange(SNID.Create(0xF0000000u, 0).GetBytes(false));

            feedbackDelegate("Обновление линии rs485");
            if (!await writeFile(ppkSerial, transport,
                RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN,
                6144, 0xFFFF, 2,
                suLineData))
            {
                return false;
            }

            // Remove unused areas
            filesToRemove = fileInfoList.Where(fi => (fi.FileID > 16384) &&
                                                     (fi.FileID < 20479) &&
                                                     (null == (cfg.Areas.FirstOrDefault(area => area.NetID == fi.FileID))));

            // Areas whose ID has no matching AreaCfg.NetID are deleted; the range test here stops
            // below 20479.
            foreach (PPKCfgHelper.FileEnumInfo fileInfo in filesToRemove)
            {
                PPKResponse ppkResult = await transport.DoCommandSync(GetDeleteFileRequest(ppkSerial, fileInfo.FileID), false);
                if (ppkResult == null || (ushort)ppkResult.ReturnCode != 0)
                {
                    return false;
                }

            }

            // Save areas config
            feedbackDelegate("Конфигурация областей");
            // Rebuilds the layout readAreas parses. The ushort at 0 gives the offset of the node
            // count, then come the name length, name, config, node count, node offset table, and
            // node records.
            foreach (AreaCfg area in cfg.Areas)
            {
                List<byte> areaData = new List<byte>(Encoding.GetEncoding(1251).GetBytes(area.PPKName));
                areaData.Insert(0, (byte)(areaData.Count));
                areaData.AddRange(area.ConfigData);
                // At this point areaData holds the name length, name and config. Adding 2 for the
                // ushort being inserted gives where the node count starts. For example, a 4-byte
                // name plus 16 config bytes gives 21, so 23 is written.
                areaData.InsertRange(0, BitConverter.GetBytes((ushort)(areaData.Count + 2)));
                areaData.AddRange(BitConverter.GetBytes((ushort)area.Nodes.Count));

                List<byte> areaNodesData = new List<byte>();
                // Node records start after the offset table, so their base is the current length
                // plus 2 bytes per node.
                UInt16 nodesOffset = (ushort)(areaData.Count + (area.Nodes.Count * 2));
                foreach (AreaNodeCfg node in area.Nodes)
                {
                    areaData.AddRange(BitConverter.GetBytes((ushort)(nodesOffset + areaNodesData.Count)));
                    // Each node record starts with a name length of 0, so node names are not
                    // written back.
                    areaNodesData.Add(0);
                    areaNodesData.AddRange(node.NodeSNID.GetBytes(true));
                    areaNodesData.AddRange(BitConverter.GetBytes((ushort)node.UseCaseType));
                    areaNodesData.AddRange(node.UseCaseData);
                }
                areaData.AddRange(areaNodesData);
                if (!await writeFile(ppkSerial, transport,
                    RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_DATA,
                    area.NetID, 16384, 3,
                    areaData))
                {
                    return false;
                }
            }

            // Save scripts configs
            feedbackDelegate("Конфигурация скриптов");
            foreach (ScriptCfg script in cfg.Scripts)
            {
                // Byte 1 is a placeholder for the name length, filled in once the name is trimmed.
                // Bytes 4-5 are written as zero.
                List<byte> scriptData = new List<byte>(new byte[] { script.CfgFlags, 0x0 });
                scriptData.AddRange(BitConverter.GetBytes(script.EvCode));
                scriptData.AddRepeated(2, (byte)0);

                byte[] instructionsData = Convert.FromBase64String(script.InstructionsData);
                ushort instructionsCount = (ushort)(instructionsData.Length / ScriptCfg.INSTRUCTION_SIZE);
                // Base64 data that is not a whole number of instructions is replaced by an empty
                // instruction block rather than a partial one.
                if (instructionsData.Length % ScriptCfg.INSTRUCTION_SIZE != 0)
                {
                    instructionsCount = 0;
                    instructionsData = new byte[0];
                }

                scriptData.AddRange(BitConverter.GetBytes(instructionsCount));
                scriptData.AddRange(instructionsData);

                // The length has to fit the single length byte, so names longer than 255
                // characters are cut to 255.
                string scriptName = script.PPKName;
                if (scriptName.Length > 255)
                {
                    scriptName = scriptName.Substring(0, 255);
                }
                // The name goes last, where ReadScriptData looks for it from the end of the file.
                scriptData[1] = (byte)(scriptName.Length);
                scriptData.AddRange(Encoding.GetEncoding(1251).GetBytes(scriptName));

                if (!await writeFile(ppkSerial, transport,
                    RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN,
                    script.NetID, 0xFFFF, 3,
                    scriptData))
                {
                    return false;
                }
            }

            // File 4352 is not written for PPK_T. It holds Topology and Booster followed by six
            // zero bytes, matching the 8-byte size Read expects.
            if (ppkType != PPKTypes.PPK_T && !await writeFile(ppkSerial, transport, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, 4352, 0xFFFF, 1, new List<byte>()
                    {
                        cfg.Topology, cfg.Booster, 0, 0, 0, 0, 0, 0
                    }))
            {
                return false;
            }

            // The Ethernet settings file 5632 is written only for PPK_E, PPK_E_9 and PPK_M.
            switch (ppkType)
            {
                case PPKTypes.PPK_E:
                case PPKTypes.PPK_E_9:
                case PPKTypes.PPK_M:
                    if (!await writeFile(ppkSerial, transport,
                        RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN,
                        5632, 0xFFFF, 1,
                        cfg.EthernetData))
                    {
                        return false;
                    }
                    break;
                default:
                    break;
            }

            return true;
        }
    }
}
