/*
 * P/Invoke bindings to the native libftd2xx library, plus managed helpers layered over them. The
 * helpers pair each FT_OpenEx overload with its matching open flag, decode FT_GetDeviceInfo output
 * into VID, PID and strings, and read EEPROM contents either through an already open handle or by
 * opening and closing a device by location id. FT_GetLocationIDBySerialFromEEPROM uses these
 * pieces to find a device. It saves the driver's VID/PID setting, enumerates devices, reads the
 * serial from the EEPROM of each 232R, and restores the setting in a finally block. Most helpers
 * return FT_STATUS, while the search passes intermediate statuses to ThrowIfError.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Brivimex.FTDI
{
    using Brivimex.FTDI.Exceptions;

    public static class FTD2XX
    {
        /// <summary>
        /// Public lock object shared by callers. No member in this class takes it, so callers that
        /// need driver calls serialized must lock it themselves.
        /// </summary>
        public static readonly object Sync = new Object();

        /// <summary>
        /// The runtime loads this library at the first call of any extern below. If it cannot be
        /// found, that call throws DllNotFoundException, which IsAvailable relies on.
        /// </summary>
        private const string FTDI_LIBRARY = "libftd2xx.so";

        /// <summary>
        /// Builds the driver's device list and reports how many entries it holds. It must run
        /// before FT_GetDeviceInfoList, which fills a caller array of that size.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_CreateDeviceInfoList(out uint numdevs);

        /// <summary>
        /// The array is marshalled in and out, so the driver's entries are copied back into the
        /// managed nodes. lpdwNumDevs carries the array size in and the count out.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetDeviceInfoList([In][Out] [MarshalAs(UnmanagedType.LPArray)] FT_DEVICE_LIST_INFO_NODE[] pDest, ref uint lpdwNumDevs);

        /// <summary>
        /// serialnumber and description are caller-allocated buffers that the driver writes into.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetDeviceInfoDetail(uint index, ref uint flags, ref FT_DEVICE chiptype, ref uint id, ref uint locid, byte[] serialnumber, byte[] description, ref IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Open(uint index, ref IntPtr ftHandle);

        /// <summary>
        /// Three FT_OpenEx overloads share one native entry point. dwFlags tells the driver how to
        /// read the first argument: as a location id, a serial byte string or an ANSI description.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_OpenEx(uint locationID, uint dwFlags, ref IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_OpenEx(byte[] serialNumber, uint dwFlags, ref IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern FT_STATUS FT_OpenEx(string description, uint dwFlags, ref IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Close(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Read(IntPtr ftHandle, Byte[] lpBuffer, uint dwBytesToRead, ref uint lpdwBytesReturned);

        /// <summary>
        /// This overload passes the address of a single managed byte, with the count returned
        /// through an out parameter instead of a ref.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Read(IntPtr ftHandle, ref Byte lpBuffer, uint dwBytesToRead, out uint lpdwBytesReturned);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Write(IntPtr ftHandle, Byte[] lpBuffer, uint dwBytesToWrite, ref uint lpdwBytesWritten);

        /// <summary>
        /// This is the write counterpart of the ref-byte read overload: it passes the address of
        /// one byte and returns the written count through an out parameter.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Write(IntPtr ftHandle, ref Byte lpBuffer, uint dwBytesToWrite, out uint lpdwBytesWritten);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetQueueStatus(IntPtr ftHandle, ref uint lpdwAmountInRxQueue);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetModemStatus(IntPtr ftHandle, ref uint lpdwModemStatus);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetStatus(IntPtr ftHandle, ref uint lpdwAmountInRxQueue, ref uint lpdwAmountInTxQueue, ref uint lpdwEventStatus);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetBaudRate(IntPtr ftHandle, uint dwBaudRate);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetDataCharacteristics(IntPtr ftHandle, byte uWordLength, byte uStopBits, byte uParity);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetFlowControl(IntPtr ftHandle, ushort usFlowControl, byte uXon, byte uXoff);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetDtr(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_ClrDtr(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetRts(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_ClrRts(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_ResetDevice(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_ResetPort(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_CyclePort(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Rescan();

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Reload(ushort wVID, ushort wPID);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_Purge(IntPtr ftHandle, uint dwMask);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetTimeouts(IntPtr ftHandle, uint dwReadTimeout, uint dwWriteTimeout);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetBreakOn(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetBreakOff(IntPtr ftHandle);

        /// <summary>
        /// This is the raw form. The managed overload of the same name below supplies 16- and
        /// 64-byte buffers and passes IntPtr.Zero for pvDummy.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetDeviceInfo(IntPtr ftHandle, ref FT_DEVICE pftType, ref uint lpdwID, byte[] pcSerialNumber, byte[] pcDescription, IntPtr pvDummy);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetResetPipeRetryCount(IntPtr ftHandle, uint dwCount);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_StopInTask(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_RestartInTask(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetDriverVersion(IntPtr ftHandle, ref uint lpdwDriverVersion);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetLibraryVersion(ref uint lpdwLibraryVersion);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetDeadmanTimeout(IntPtr ftHandle, uint dwDeadmanTimeout);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetChars(IntPtr ftHandle, byte uEventCh, byte uEventChEn, byte uErrorCh, byte uErrorChEn);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetEventNotification(IntPtr ftHandle, uint dwEventMask, SafeHandle hEvent);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetComPortNumber(IntPtr ftHandle, ref int dwComPortNumber);

        /// <summary>
        /// eepromData points to unmanaged memory of eepromDataSize bytes, and the four byte arrays
        /// receive the string fields.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EEPROM_Read(IntPtr ftHandle, IntPtr eepromData, uint eepromDataSize, byte[] manufacturer, byte[] manufacturerID, byte[] description, byte[] serialnumber);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EEPROM_Program(IntPtr ftHandle, IntPtr eepromData, uint eepromDataSize, byte[] manufacturer, byte[] manufacturerID, byte[] description, byte[] serialnumber);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetLatencyTimer(IntPtr ftHandle, byte ucLatency);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetLatencyTimer(IntPtr ftHandle, ref byte ucLatency);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetBitMode(IntPtr ftHandle, byte ucMask, byte ucMode);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetBitMode(IntPtr ftHandle, ref byte ucMode);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetUSBParameters(IntPtr ftHandle, uint dwInTransferSize, uint dwOutTransferSize);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_ReadEE(IntPtr ftHandle, uint dwWordOffset, ref UInt16 lpwValue);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_WriteEE(IntPtr ftHandle, uint dwWordOffset, UInt16 wValue);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EraseEE(IntPtr ftHandle);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_UASize(IntPtr ftHandle, ref uint dwSize);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_UARead(IntPtr ftHandle, byte[] pucData, int dwDataLen, ref uint lpdwDataRead);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_UAWrite(IntPtr ftHandle, byte[] pucData, int dwDataLen);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_Read(IntPtr ftHandle, FT_PROGRAM_DATA pData);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_Program(IntPtr ftHandle, FT_PROGRAM_DATA pData);

        /// <summary>
        /// The structure is passed by ref so the driver's values come back into the managed copy.
        /// FT_EEPROM_Read(IntPtr, ...) below calls this with fixed-size buffers.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_ReadEx(IntPtr ftHandle, ref FT_PROGRAM_DATA eepromData, byte[] manufacturer, byte[] manufacturerID, byte[] description, byte[] serialnumber);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_EE_ProgramEx(IntPtr ftHandle, ref FT_PROGRAM_DATA eepromData, byte[] manufacturer, byte[] manufacturerID, byte[] description, byte[] serialnumber);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_VendorCmdGet(IntPtr ftHandle, ushort request, byte[] buf, ushort len);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_VendorCmdSet(IntPtr ftHandle, ushort request, byte[] buf, ushort len);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_VendorCmdSetX(IntPtr ftHandle, ushort request, byte[] buf, ushort len);

        /// <summary>
        /// This changes which VID/PID the driver looks for when enumerating.
        /// FT_GetLocationIDBySerialFromEEPROM saves the previous pair with FT_GetVIDPID and
        /// restores it afterwards.
        /// </summary>
        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_SetVIDPID(ushort vid, ushort pid);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetVIDPID(ref ushort vid, ref ushort pid);

        [DllImport(FTDI_LIBRARY, CallingConvention = CallingConvention.StdCall)]
        public static extern FT_STATUS FT_GetDeviceLocId(IntPtr ftHandle, ref uint locId);

        /// <summary>
        /// Probes the library by calling a cheap export. The returned status is ignored, so true
        /// means only that the library loaded. Only DllNotFoundException is caught, so other
        /// exceptions, such as a missing entry point, propagate to the caller.
        /// </summary>
        public static bool IsAvailable {
            get {
                try {
                    uint libraryVersion = 0;
                    FT_GetLibraryVersion(ref libraryVersion);
                    return true;
                }
                catch (DllNotFoundException) {
                    return false;
                }
            }
        }

        /// <summary>
        /// The flag FT_OPEN_BY_LOCATION tells FT_OpenEx to treat its argument as a location id.
        /// </summary>
        public static FT_STATUS FT_OpenByLocation(uint locationID, ref IntPtr ftHandle) => FT_OpenEx(locationID, FT_OPEN.FT_OPEN_BY_LOCATION, ref ftHandle);

        /// <summary>
        /// The flag FT_OPEN_BY_SERIAL_NUMBER means open by serial number; the byte array is passed to the driver as
        /// a C string.
        /// </summary>
        public static FT_STATUS FT_OpenBySerial(byte[] serialNumber, ref IntPtr ftHandle) => FT_OpenEx(serialNumber, FT_OPEN.FT_OPEN_BY_SERIAL_NUMBER, ref ftHandle);

        /// <summary>
        /// The flag FT_OPEN_BY_DESCRIPTION means open by description, which is marshalled as an ANSI string.
        /// </summary>
        public static FT_STATUS FT_OpenByDescription(string description, ref IntPtr ftHandle) => FT_OpenEx(description, FT_OPEN.FT_OPEN_BY_DESCRIPTION, ref ftHandle);

        /// <summary>
        /// Every out parameter is set before the native call, so callers get defined values
        /// (UNKNOWN, 0, null) when the status is not FT_OK. deviceType must be assigned first
        /// because it is passed on as a ref argument.
        /// </summary>
        public static FT_STATUS FT_GetDeviceInfo(IntPtr handle, out FT_DEVICE deviceType, out ushort vid, out ushort pid, out byte[] serialNumber, out string description) {
            deviceType = FT_DEVICE.FT_DEVICE_UNKNOWN;
            vid = 0;
            pid = 0;
            serialNumber = null;
            description = null;

            // The driver packs VID and PID into one 32-bit id. The serial and description buffers
            // have fixed capacities of 16 and 64 bytes.
            uint _deviceID = 0;
            byte[] _serialNumber = new byte[16];
            byte[] _description = new byte[64];
            FT_STATUS status = FT_GetDeviceInfo(handle,
                ref deviceType,
                ref _deviceID,
                _serialNumber,
                _description,
                IntPtr.Zero);

            // On failure the defaults set above are returned, and no buffer is exposed.
            if (status != FT_STATUS.FT_OK) return status;

            // HiWord and LoWord split the packed 32-bit id into the vid and pid values.
            vid = System.Xtensions.HiWord(_deviceID);
            pid = System.Xtensions.LoWord(_deviceID);
            // The serial is handed back as the raw 16-byte buffer, including any zero padding
            // after the string.
            serialNumber = _serialNumber;
            // The description is cut at the first zero byte before decoding. For example, a
            // 64-byte buffer holding "ABC" followed by zeros yields the 3-byte string "ABC". A
            // buffer with no zero is decoded in full.
            description = System.Xtensions.ToUTF8String(_description.TakeWhile(x => x != 0).ToArray());

            return status;
        }

        /// <summary>
        /// Reads the EEPROM through an already open handle and leaves the handle open. All four
        /// buffers are newly allocated here with sizes 32, 16, 64 and 16, so the out arrays are
        /// non-null whatever status the driver returns.
        /// </summary>
        public static FT_STATUS FT_EEPROM_Read(IntPtr handle, out FT_PROGRAM_DATA eepromData, out byte[] manufacturer, out byte[] manufacturerID, out byte[] description, out byte[] serial) {
            // Signature2 is preset in the structure before it is handed to the driver by ref.
            eepromData = new FT_PROGRAM_DATA { Signature2 = 0xffffffff };
            manufacturer = new byte[32];
            manufacturerID = new byte[16];
            description = new byte[64];
            serial = new byte[16];
            return FT_EE_ReadEx(handle, ref eepromData, manufacturer, manufacturerID, description, serial);
        }

        /// <summary>
        /// Opens the device by location id, reads it through the handle overload, and closes it
        /// again. The initial values assigned here survive only when opening fails; otherwise the
        /// handle overload replaces all of them.
        /// </summary>
        public static FT_STATUS FT_EEPROM_Read(uint locationID, out FT_PROGRAM_DATA eepromData, out byte[] manufacturer, out byte[] manufacturerID, out byte[] description, out byte[] serial) {
            eepromData = new FT_PROGRAM_DATA();
            manufacturer = new byte[32];
            manufacturerID = new byte[16];
            description = new byte[64];
            serial = new byte[16];

            IntPtr ftHandle = IntPtr.Zero;
            FT_STATUS status = FT_OpenByLocation(locationID, ref ftHandle);
            // If opening fails, no handle was obtained, so the method returns without calling
            // FT_Close.
            if (status != FT_STATUS.FT_OK) return status;
            status = FT_EEPROM_Read(ftHandle, out eepromData, out manufacturer, out manufacturerID, out description, out serial);
            // The handle is closed whether or not the read succeeded. The close status is ignored,
            // and the read status is what the caller receives.
            FT_Close(ftHandle);

            return status;
        }

        /// <summary>
        /// Discards every EEPROM field except the serial. The serial is the untrimmed 16-byte
        /// buffer, so it may end in zero bytes.
        /// </summary>
        public static FT_STATUS FT_GetSerialFromEEPROM(IntPtr handle, out byte[] serialFromEEPROM) {
            FT_PROGRAM_DATA eepromData;
            byte[] manufacturer;
            byte[] manufacturerID;
            byte[] description;
            return FT_EEPROM_Read(handle, out eepromData, out manufacturer, out manufacturerID, out description, out serialFromEEPROM);
        }

        /// <summary>
        /// Same as the handle overload, but it opens and closes the device by location id for the
        /// single read.
        /// </summary>
        public static FT_STATUS FT_GetSerialFromEEPROM(uint locationID, out byte[] serialFromEEPROM) {
            FT_PROGRAM_DATA eepromData;
            byte[] manufacturer;
            byte[] manufacturerID;
            byte[] description;
            return FT_EEPROM_Read(locationID, out eepromData, out manufacturer, out manufacturerID, out description, out serialFromEEPROM);
        }

        /// <summary>
        /// Finds the location id of the first 232R whose EEPROM serial starts with
        /// serialFromEEPROM. locationID stays 0 unless a match is found.
        /// </summary>
        public static FT_STATUS FT_GetLocationIDBySerialFromEEPROM(UInt16 VID, UInt16 PID, byte[] serialFromEEPROM, out uint locationID) {
            locationID = 0;

            ushort defaultVID = 0, defaultPID = 0;
            // The current VID/PID pair is saved before anything changes, so a throw here leaves
            // the driver setting untouched.
            FT_GetVIDPID(ref defaultVID, ref defaultPID).ThrowIfError();

            try {
                // This call sits inside the try, so the saved pair is restored even if setting the
                // new pair throws.
                FT_SetVIDPID(VID, PID).ThrowIfError();

                uint numOfDevices;
                FT_CreateDeviceInfoList(out numOfDevices).ThrowIfError();
                // With no devices the method returns FT_DEVICE_NOT_FOUND early, and the finally
                // block still restores the saved VID/PID.
                if (numOfDevices == 0) return FT_STATUS.FT_DEVICE_NOT_FOUND;
                FT_DEVICE_LIST_INFO_NODE[] ftdiDeviceList = new FT_DEVICE_LIST_INFO_NODE[numOfDevices];
                // The array is sized from the count just reported. Any device that appears between
                // the two calls is not in this array.
                FT_GetDeviceInfoList(ftdiDeviceList, ref numOfDevices).ThrowIfError();
                // Only FT_DEVICE_232R entries are examined. Devices of any other type are skipped
                // without being opened.
                var devices = ftdiDeviceList.Where(ftdiDeviceInformation => ftdiDeviceInformation.Type == FT_DEVICE.FT_DEVICE_232R);
                foreach (FT_DEVICE_LIST_INFO_NODE d in devices) {
                    byte[] SerialFromEEPROM;
                    // Each candidate is opened by location, read and closed in turn. A failing
                    // status throws out of the loop, which ends the search rather than moving on
                    // to the next device.
                    FT_GetSerialFromEEPROM(d.LocId, out SerialFromEEPROM).ThrowIfError();
                    // This is a prefix comparison over the first serialFromEEPROM.Length bytes of
                    // the 16-byte EEPROM buffer. For example, a 4-byte "AB12" matches a stored
                    // "AB12" followed by zeros, and also a stored "AB123". A sought array longer
                    // than 16 bytes makes Slice throw.
                    if (SerialFromEEPROM.AsSpan().Slice(0, serialFromEEPROM.Length).SequenceEqual(serialFromEEPROM)) {
                        locationID = d.LocId;
                        return FT_STATUS.FT_OK;
                    }
                }
            }
            finally {
                // Restores the saved pair on every exit path, including the early returns and any
                // exceptions. The status of this call is ignored.
                FT_SetVIDPID(defaultVID, defaultPID);
            }

            // This is reached only when the list held devices but no 232R serial matched.
            return FT_STATUS.FT_DEVICE_NOT_FOUND;
        }
    }
}
