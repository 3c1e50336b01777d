/*
 * Exposes the devicesdk5 native library to C# through cdecl P/Invoke declarations, plus managed
 * wrappers for the calls that exchange buffers, arrays or strings. Calls begin with the handle
 * returned by dsdk_create, followed by a UInt32 id, and return an int that is 0 on success; the
 * other values line up with BSSDKErrors. Underscore-prefixed private structs mirror native memory
 * layouts. The public structs carry Lists, strings, byte arrays and DateTime, and the wrappers
 * convert between the two. Most wrappers allocate unmanaged memory with AllocHGlobal, call the
 * private extern of the same name, copy the results out, and free the memory in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace dralaria.driver.biosmart2.module.dsdk
{
    /// <summary>
    /// Holds only static members and nested types, so it is never instantiated; every call gets its
    /// state through the handle and id arguments.
    /// </summary>
    public class DeviceSDK
    {
        /// <summary>
        /// Byte size of the firmware version buffer and of the fixed firmware string inside
        /// DSDK_CONTROLLER; the two must agree with the native side.
        /// </summary>
        private const int DSDK_MAX_FIRMWARE_NAME_SIZE = 255;

        private const int DSDK_MAX_HOST_ADDR_SIZE = 16;

        /// <summary>
        /// A MAC address buffer holds 6 raw bytes, and dsdk_get_network_config_full copies exactly
        /// this many.
        /// </summary>
        private const int DSDK_MAC_ADDR_SIZE = 6;

        /// <summary>
        /// Fixed byte width of each name field in the native user structs; dsdk_add_user writes at
        /// most this many UTF-8 bytes into each one.
        /// </summary>
        private const int DSDK_USER_NAME_LENGTH = 64;

        /// <summary>
        /// Background modes for the mode argument of dsdk_set_background; DSDK_BGR_BUTTON_MODE (3)
        /// is a fourth mode beyond the three listed there.
        /// </summary>
        public const int DSDK_BGR_STANDARD = 0;

        public const int DSDK_BGR_ENTER = 1;

        public const int DSDK_BGR_EXIT = 2;

        public const int DSDK_BGR_BUTTON_MODE = 3;

        /// <summary>
        /// Element count of the arrays handed to the native side for system parameters and
        /// diagnostics; dsdk_get_io_config also starts its count from it.
        /// </summary>
        private const int DSDK_MAX_PARAMETES_COUNT = 255;

        /// <summary>
        /// Length of the DSDK_IO_EVENT array that dsdk_get_io_config hands to the native side.
        /// </summary>
        private const int DSDK_MAX_IO_EVENT_COUNT = 255;

        /// <summary>
        /// Number of card slots in the native user struct; the wrappers drop any cards past the
        /// tenth.
        /// </summary>
        private const int DSDK_MAX_USER_CARD_COUNT = 10;

        /// <summary>
        /// Reused as three sizes: the name field of _DSDK_WORK_MODEL, the entry capacity of the
        /// work model list buffer, and the byte size of the server address buffer.
        /// </summary>
        private const int DSDK_WORK_MODEL_NAME_SIZE = 256;

        /// <summary>
        /// Fixed template slot count inside _DSDK_USER_LOCAL_CHANGES; the marshalled struct always
        /// carries this many entries.
        /// </summary>
        private const int DSDK_MAX_LOCAL_CHANGES_TEMPLATES = 20;

        /// <summary>
        /// Finger id values sit in separate ranges: 0 for unknown, 100 and 101 for palms, 200 for
        /// the face.
        /// </summary>
        public const int DSDK_FINGER_UNKNOWN = 0;

        public const int DSDK_PALM_LEFT = 100;

        public const int DSDK_PALM_RIGHT = 101;

        public const int DSDK_FACE = 200;

        /// <summary>
        /// A native schedule is a fixed grid of 7 days by 5 intervals, giving 35 start/end pairs.
        /// </summary>
        public const int DSDK_SCHEDULE_DAY_INTERVALS = 5;

        public const int DSDK_SCHEDULE_DAYS = 7;

        /// <summary>
        /// Length of each state array inside DSDK_RELAY_STATE.
        /// </summary>
        public const int DSDK_RELAY_STATE_MAX = 6;

        /* Main functions */
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr dsdk_create();

        /// <summary>
        /// The handle is passed as out, so after the native release runs, the caller's variable
        /// holds whatever value the library writes back.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern void dsdk_release(out IntPtr handle);

        /// <summary>
        /// Returns an int type code for the device; DSDKTypes lists the known codes.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_get_type(IntPtr handle, uint id);

        /// <summary>
        /// Raw entry point: the caller supplies a DSDK_CONTROLLER buffer and a count, and the
        /// native side rewrites the count with the number of entries it filled.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_search_devices(IntPtr handle, IntPtr devices, ref int count);

        /// <summary>
        /// Gets up to 100 controllers in one native call and appends them to device_list, which is
        /// never cleared first. Example: if the native call sets c to 3, three structs are read,
        /// each one SizeOf(DSDK_CONTROLLER) bytes further into the buffer.
        /// </summary>
        public static int dsdk_search_devices(IntPtr handle, ref List<DSDK_CONTROLLER> device_list)
        {
            // Starts as the buffer capacity in entries, and after the call holds the number of
            // entries found.
            int c = 100;
            // One contiguous block sized for 100 marshalled DSDK_CONTROLLER structs, laid out the
            // way the native array expects.
            IntPtr devs = Marshal.AllocHGlobal(c * Marshal.SizeOf(typeof(DSDK_CONTROLLER)));
            int ret;
            try
            {
                ret = dsdk_search_devices(handle, devs, ref c);
                if (ret == 0)
                {
                    IntPtr pdev = devs;
                    // The loop reads as many entries as the native count says, stepping the
                    // pointer by the marshalled struct size rather than the managed one.
                    for (int i = 0; i < c; ++i)
                    {
                        DSDK_CONTROLLER dev = Marshal.PtrToStructure<DSDK_CONTROLLER>(pdev);
                        device_list.Add(dev);
                        pdev += Marshal.SizeOf(typeof(DSDK_CONTROLLER));
                    }
                }
            }
            finally
            {
                // Freed in finally so the block is released even if PtrToStructure throws.
                Marshal.FreeHGlobal(devs);
            }
            return ret;
        }

        /// <summary>
        /// Raw child search: fills a caller buffer with UInt32 values and rewrites count to the
        /// number written.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_search_child(IntPtr handle, UInt32 id, IntPtr devices, ref int count);

        /// <summary>
        /// Lists the UInt32 children reported under the device with the given id, for at most 100
        /// entries in a 400-byte buffer, and appends them to device_list. It prints the found count
        /// to the console on success.
        /// </summary>
        internal static int dsdk_search_child(IntPtr handle, UInt32 id, ref List<UInt32> device_list)
        {
            int c = 100;
            IntPtr devs = Marshal.AllocHGlobal(c * Marshal.SizeOf(typeof(UInt32)));
            int ret;
            try
            {
                ret = dsdk_search_child(handle, id, devs, ref c);
                if (ret == 0)
                {
                    Console.WriteLine("Found children device count: {0}", c);
                    IntPtr pdev = devs;
                    for (int i = 0; i < c; ++i)
                    {
                        // Each entry is a plain 4-byte unsigned value, read one by one and stepped
                        // by 4 bytes.
                        UInt32 dev = Marshal.PtrToStructure<UInt32>(pdev);
                        device_list.Add(dev);
                        pdev += Marshal.SizeOf(typeof(UInt32));
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(devs);
            }
            return ret;
        }

        /// <summary>
        /// Registers a device by type and serial and returns a UInt32 from the native side.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern UInt32 dsdk_add_device(IntPtr handle, int type, UInt32 serial);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_remove_device(IntPtr handle, uint id);

        /// <summary>
        /// The address string is marshalled as a zero-terminated ANSI string; the port and timeout
        /// are 16-bit unsigned values.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_connect(IntPtr handle, uint id, [MarshalAs(UnmanagedType.LPStr)] string addr, ushort port, ushort timeout);
        /// <summary>
        /// Sequential layout of two 16-bit timeouts, passed by reference to dsdk_connect_opt, so
        /// field order must match the native struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct DSDK_CONNECT_OPTIONS
        {
            public ushort connect_timeout;
            public ushort exchange_timeout;
        }
        /// <summary>
        /// Same as dsdk_connect, except the timeouts travel in DSDK_CONNECT_OPTIONS instead of a
        /// single timeout argument.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_connect_opt(IntPtr handle, uint id, [MarshalAs(UnmanagedType.LPStr)] string addr, ushort port, ref DSDK_CONNECT_OPTIONS connect_options);

        /// <summary>
        /// Single-call operations that take only the handle and device id and return the native
        /// status.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_disconnect(IntPtr handle, uint id);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_init_device(IntPtr handle, uint id);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_reset_device(IntPtr handle, uint id);

        /// <summary>
        /// Raw form: writes a zero-terminated version string into a caller buffer of
        /// DSDK_MAX_FIRMWARE_NAME_SIZE bytes.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_firmware_version(IntPtr handle, uint id, IntPtr version);

        /// <summary>
        /// Reads the firmware version into a 255-byte unmanaged buffer and decodes it as ASCII up
        /// to the first zero byte. On failure, version stays empty and the native code is returned.
        /// </summary>
        public static int dsdk_get_firmware_version(IntPtr handle, uint device_id, out string version)
        {
            IntPtr p_version = Marshal.AllocHGlobal(DSDK_MAX_FIRMWARE_NAME_SIZE);
            int ret = 0;
            // Assigned before the call so the out parameter always has a value, even when the
            // native call fails or throws.
            version = String.Empty;
            try
            {
                ret = dsdk_get_firmware_version(handle, device_id, p_version);
                if (ret == 0)
                {
                    byte[] arr = new byte[DSDK_MAX_FIRMWARE_NAME_SIZE];
                    Marshal.Copy(p_version, arr, 0, DSDK_MAX_FIRMWARE_NAME_SIZE);
                    version = stringFromASCIIBytes(arr);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(p_version);
            }
            return ret;
        }

        /// <summary>
        /// The serial is written straight into the out UInt32, with no buffer to manage.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_get_serial(IntPtr handle, uint id, out UInt32 serial);

        /// <summary>
        /// Raw form: the address goes into a 16-byte caller buffer and the port through an out
        /// parameter.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_network_config(IntPtr handle, uint id, IntPtr addr, out ushort port);

        /// <summary>
        /// Returns the device's IPv4 address as text and its port. The 16-byte buffer is decoded as
        /// ASCII up to its first zero byte, and address stays empty if the call fails.
        /// </summary>
        public static int dsdk_get_network_config(IntPtr handle, uint device_id, out string address, out ushort port)
        {
            IntPtr p_addr = Marshal.AllocHGlobal(DSDK_MAX_HOST_ADDR_SIZE);
            address = string.Empty;
            port = 0;
            int ret = 0;
            try
            {
                ret = dsdk_get_network_config(handle, device_id, p_addr, out port);
                if (ret == 0)
                {
                    byte[] arr = new byte[DSDK_MAX_HOST_ADDR_SIZE];
                    Marshal.Copy(p_addr, arr, 0, DSDK_MAX_HOST_ADDR_SIZE);
                    address = stringFromASCIIBytes(arr);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(p_addr);
            }
            return ret;
        }

        /// <summary>
        /// Raw form: three 16-byte text buffers for address, mask and gateway, and one 6-byte MAC
        /// buffer.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_network_config_full(IntPtr handle, uint id, IntPtr addr, out ushort port, IntPtr mask, IntPtr gate, IntPtr mac);

        /// <summary>
        /// Reads the address, port, mask, gateway and MAC in one native call. The MAC is also
        /// passed through stringFromASCIIBytes, so it comes back as up to 6 bytes decoded as ASCII,
        /// cut at the first zero.
        /// </summary>
        public static int dsdk_get_network_config_full(IntPtr handle, uint device_id, out string address, out ushort port, out string mask, out string gate, out string mac)
        {
            IntPtr p_addr = Marshal.AllocHGlobal(DSDK_MAX_HOST_ADDR_SIZE);
            IntPtr p_mask = Marshal.AllocHGlobal(DSDK_MAX_HOST_ADDR_SIZE);
            IntPtr p_gate = Marshal.AllocHGlobal(DSDK_MAX_HOST_ADDR_SIZE);
            IntPtr p_mac = Marshal.AllocHGlobal(DSDK_MAC_ADDR_SIZE);
            address = mask = gate = mac = string.Empty;
            port = 0;
            int ret = 0;
            try
            {
                ret = dsdk_get_network_config_full(handle, device_id, p_addr, out port, p_mask, p_gate, p_mac);
                if (ret == 0)
                {
                    // One 16-byte scratch array is reused for every field; each Copy overwrites
                    // all 16 bytes for the text fields.
                    byte[] arr = new byte[DSDK_MAX_HOST_ADDR_SIZE];
                    Marshal.Copy(p_addr, arr, 0, DSDK_MAX_HOST_ADDR_SIZE);
                    address = stringFromASCIIBytes(arr);
                    Marshal.Copy(p_mask, arr, 0, DSDK_MAX_HOST_ADDR_SIZE);
                    mask = stringFromASCIIBytes(arr);
                    Marshal.Copy(p_gate, arr, 0, DSDK_MAX_HOST_ADDR_SIZE);
                    gate = stringFromASCIIBytes(arr);
                    // Needed before the MAC copy, which fills only the first 6 bytes. Without it,
                    // bytes 6 to 15 from the gateway would remain, and if the MAC had no zero byte
                    // they would be decoded into the MAC string.
                    Array.Clear(arr, 0, arr.Length);
                    Marshal.Copy(p_mac, arr, 0, DSDK_MAC_ADDR_SIZE);
                    mac = stringFromASCIIBytes(arr);
                }
            }
            finally
            {
                // All four blocks are freed in finally whatever the native result.
                Marshal.FreeHGlobal(p_addr);
                Marshal.FreeHGlobal(p_mask);
                Marshal.FreeHGlobal(p_gate);
                Marshal.FreeHGlobal(p_mac);
            }
            return ret;
        }

        /// <summary>
        /// Writes the address and port; the strings are marshalled as ANSI, zero-terminated.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_set_network_config(IntPtr handle, uint id, [MarshalAs(UnmanagedType.LPStr)] string addr, ushort port);

        /// <summary>
        /// Full network setter; mask, gateway and MAC are each passed as ANSI strings.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_set_network_config_full(IntPtr handle, uint id, [MarshalAs(UnmanagedType.LPStr)] string addr, ushort port, [MarshalAs(UnmanagedType.LPStr)] string mask, [MarshalAs(UnmanagedType.LPStr)] string gate, [MarshalAs(UnmanagedType.LPStr)] string mac);

        /// <summary>
        /// The action is passed by reference as a sequential struct with nested reader, relay and
        /// input structs, so its field order is part of the native contract.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_add_device_action(IntPtr handle, uint id, ref DSDK_DEVICE_ACTION action);

        /// <summary>
        /// Removes an action by its action_id.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_remove_device_action(IntPtr handle, uint id, uint action_id);

        /// <summary>
        /// Raw form taking the private _DSDK_DATETIME layout by reference.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_set_time(IntPtr handle, uint id, ref _DSDK_DATETIME devtime);

        /// <summary>
        /// Copies the calendar fields of dt without any time zone conversion and drops fractions of
        /// a second. Example: 2024-03-05 14:07:09.800 becomes year 2024, month 3, day 5, hour 14,
        /// minute 7, second 9.
        /// </summary>
        public static int dsdk_set_time(IntPtr handle, uint device_id, DateTime dt)
        {
            _DSDK_DATETIME time = new _DSDK_DATETIME();
            time.year = (UInt16)dt.Year;
            time.month = (byte)dt.Month;
            time.day = (byte)dt.Day;
            time.hour = (byte)dt.Hour;
            time.minute = (byte)dt.Minute;
            time.second = (byte)dt.Second;
            return dsdk_set_time(handle, device_id, ref time);
        }

        /// <summary>
        /// Raw form: ref param is the first element of a caller array, which the native side fills,
        /// reporting the count through out.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_system_parameters(IntPtr handle, uint id, ref DSDK_SYS_PARAMETER param, out int count);

        /// <summary>
        /// Reads system parameters into a 255-element array pinned through ref p[0] and appends the
        /// first c entries to parameters. Because count is an out parameter, the 255 assigned
        /// before the call is not passed to the native side.
        /// </summary>
        public static int dsdk_get_system_parameters(IntPtr handle, uint id, ref List<DSDK_SYS_PARAMETER> parameters)
        {
            DSDK_SYS_PARAMETER[] p = new DSDK_SYS_PARAMETER[DSDK_MAX_PARAMETES_COUNT];
            int c = DSDK_MAX_PARAMETES_COUNT;
            int ret = dsdk_get_system_parameters(handle, id, ref p[0], out c);
            if (ret == 0)
            {
                for (int i = 0; i < c; ++i)
                    parameters.Add(p[i]);
            }
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_set_system_parameters(IntPtr handle, uint id, ref DSDK_SYS_PARAMETER param, int count);

        /// <summary>
        /// Sends all parameters in one call, passing the first element by reference and the array
        /// length as the count.
        /// </summary>
        public static int dsdk_set_system_parameters(IntPtr handle, uint id, List<DSDK_SYS_PARAMETER> parameters)
        {
            // An empty list returns 0 without calling native code; taking ref p[0] on an empty
            // array would throw IndexOutOfRangeException.
            if (parameters.Count == 0)
                return 0;
            DSDK_SYS_PARAMETER[] p = parameters.ToArray();
            return dsdk_set_system_parameters(handle, id, ref p[0], p.Length);
        }

        /// <summary>
        /// Diagnostics share the id/value pair layout of DSDK_SYS_PARAMETER on the native side.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_diagnostics(IntPtr handle, uint id, ref DSDK_SYS_PARAMETER param, out int count);

        /// <summary>
        /// Fetches diagnostics as raw id/value pairs, then casts each id to DSDKDiagnostics. Ids
        /// outside the enum stay as their numeric value in the enum field, and the value is copied
        /// unchanged.
        /// </summary>
        public static int dsdk_get_diagnostics(IntPtr handle, uint device_id, ref List<DSDK_DIAGNOSTIC_PARAMETER> diagnostics)
        {
            DSDK_SYS_PARAMETER[] p = new DSDK_SYS_PARAMETER[DSDK_MAX_PARAMETES_COUNT];
            int c = DSDK_MAX_PARAMETES_COUNT;
            int ret = dsdk_get_diagnostics(handle, device_id, ref p[0], out c);
            if (ret == 0)
            {
                for (int i = 0; i < c; ++i)
                {
                    DSDK_DIAGNOSTIC_PARAMETER d = new DSDK_DIAGNOSTIC_PARAMETER();
                    d.id = (DSDKDiagnostics)p[i].id;
                    d.value = p[i].value;
                    diagnostics.Add(d);
                }
            }
            return ret;
        }

        /// <summary>
        /// Raw form: ref events is the first element of a caller array, with the filled count
        /// returned through out.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_io_config(IntPtr handle, uint id, ref DSDK_IO_EVENT events, out int count);

        /// <summary>
        /// Reads I/O event rules into a 255-element array and appends the first c of them to
        /// events.
        /// </summary>
        public static int dsdk_get_io_config(IntPtr handle, uint id, ref List<DSDK_IO_EVENT> events)
        {
            DSDK_IO_EVENT[] p = new DSDK_IO_EVENT[DSDK_MAX_IO_EVENT_COUNT];
            int c = DSDK_MAX_PARAMETES_COUNT;
            int ret = dsdk_get_io_config(handle, id, ref p[0], out c);
            if (ret == 0)
            {
                for (int i = 0; i < c; ++i)
                    events.Add(p[i]);
            }
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_set_io_config(IntPtr handle, uint id, ref DSDK_IO_EVENT events, int count);

        /// <summary>
        /// Writes all I/O event rules in one call; the array's first element is passed by
        /// reference.
        /// </summary>
        public static int dsdk_set_io_config(IntPtr handle, uint id, List<DSDK_IO_EVENT> events)
        {
            // An empty list returns 0 without calling native code, because an empty array has no
            // element to pass by reference.
            if (events.Count == 0)
                return 0;
            DSDK_IO_EVENT[] p = events.ToArray();
            return dsdk_set_io_config(handle, id, ref p[0], p.Length);
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_update_firmware(IntPtr handle, uint id, IntPtr data, int size);

        /// <summary>
        /// Copies the whole firmware image into one unmanaged block of the same length, passes its
        /// pointer and byte count, and frees the block in finally.
        /// </summary>
        public static int dsdk_update_firmware(IntPtr handle, uint device_id, byte[] firmware)
        {
            IntPtr ptr = Marshal.AllocHGlobal(firmware.Length);
            Marshal.Copy(firmware, 0, ptr, firmware.Length);
            int res = 0;
            try
            {
                res = dsdk_update_firmware(handle, device_id, ptr, firmware.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return res;
        }

        /// <summary>
        /// Starts an update from a URL given as an ANSI string, leaving any download to the native
        /// side.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_update_firmware_url(IntPtr handle, uint device_id, [MarshalAs(UnmanagedType.LPStr)] string url);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_update_firmware_status(IntPtr handle, uint device_id, ref int state, ref int progress);

        /// <summary>
        /// Polls the update state and progress. Both locals start at 0 and are written into status
        /// whether or not the call succeeds; a state of 0 casts to DSDK_UFS_NONE.
        /// </summary>
        public static int dsdk_get_update_firmware_status(IntPtr handle, uint device_id, ref DSDK_FIRMWARE_UPDATE_STATUS status)
        {
            int state = 0, progress = 0;
            int ret = dsdk_get_update_firmware_status(handle, device_id, ref state, ref progress);
            status.state = (DSDKFirwareUpdateState)state;
            status.progress = progress;
            return ret;
        }

        /// <summary>
        /// Raw form: fills up to maxcount records starting at the referenced array element and
        /// reports how many through count.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_logs(IntPtr handle, uint id, int maxcount, ref _DSDK_LOG_RECORD logs, out int count);

        /// <summary>
        /// Reads up to maxcount log records and converts each one to DSDK_LOG_RECORD with a
        /// DateTime of kind Local, appending to logs.
        /// </summary>
        public static int dsdk_get_logs(IntPtr handle, uint device_id, int maxcount, ref List<DSDK_LOG_RECORD> logs)
        {
            // Rejects maxcount of zero or less with DSDK_ERR_INVALID_ARGUMENT, since the call
            // needs _logs[0] to exist.
            if (maxcount <= 0)
                return (int)BSSDKErrors.DSDK_ERR_INVALID_ARGUMENT;
            _DSDK_LOG_RECORD[] _logs = new _DSDK_LOG_RECORD[maxcount];
            int c = 0;
            int ret = dsdk_get_logs(handle, device_id, maxcount, ref _logs[0], out c);
            if (ret == 0)
            {
                for (int i = 0; i < c; ++i)
                {
                    DSDK_LOG_RECORD tempLog = new DSDK_LOG_RECORD();
                    tempLog.serial = _logs[i].serial;
                    tempLog.user = _logs[i].user;
                    tempLog.event_code = _logs[i].event_code;
                    try
                    {
                        // DateTime validates each field, so a record such as month 0 or 31 April
                        // throws here.
                        tempLog.date = new DateTime((int)_logs[i].year, _logs[i].month, _logs[i].day, _logs[i].hour, _logs[i].minute, _logs[i].second, DateTimeKind.Local);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        // A record with an impossible date is skipped entirely, so logs can gain
                        // fewer entries than the native count.
                        continue;
                    }
                    tempLog.temperature = _logs[i].temperature;
                    tempLog.card = _logs[i].card;
                    logs.Add(tempLog);
                }
            }
            return ret;
        }

        /// <summary>
        /// Same record buffer as dsdk_get_logs, plus a relay state struct filled by reference.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_log_cache(IntPtr handle, uint id, int maxcount, ref _DSDK_LOG_RECORD logs, out int count, ref DSDK_RELAY_STATE relays_state);
        /// <summary>
        /// Works like dsdk_get_logs, with the same maxcount check and the same skipping of records
        /// whose date is invalid. relays_state is passed by reference to the native call.
        /// </summary>
        public static int dsdk_get_log_cache(IntPtr handle, uint device_id, int maxcount, ref List<DSDK_LOG_RECORD> logs, ref DSDK_RELAY_STATE relays_state)
        {
            if (maxcount <= 0)
                return (int)BSSDKErrors.DSDK_ERR_INVALID_ARGUMENT;
            _DSDK_LOG_RECORD[] _logs = new _DSDK_LOG_RECORD[maxcount];
            int c = 0;
            int ret = dsdk_get_log_cache(handle, device_id, maxcount, ref _logs[0], out c, ref relays_state);
            if (ret == 0)
            {
                for (int i = 0; i < c; ++i)
                {
                    DSDK_LOG_RECORD tempLog = new DSDK_LOG_RECORD();
                    tempLog.serial = _logs[i].serial;
                    tempLog.user = _logs[i].user;
                    tempLog.event_code = _logs[i].event_code;
                    try
                    {
                        tempLog.date = new DateTime((int)_logs[i].year, _logs[i].month, _logs[i].day, _logs[i].hour, _logs[i].minute, _logs[i].second, DateTimeKind.Local);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        continue;
                    }
                    tempLog.temperature = _logs[i].temperature;
                    tempLog.card = _logs[i].card;
                    logs.Add(tempLog);
                }
            }
            return ret;
        }

        /// <summary>
        /// Native pair of 32-bit start and end minute values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_SCHEDULE_INTERVAL
        {
            public UInt32 start_minute;
            public UInt32 end_minute;
        };

        /// <summary>
        /// One day as a fixed block of 5 intervals; the array must be allocated at that length
        /// before marshalling.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_SCHEDULE_DAY
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_SCHEDULE_DAY_INTERVALS)]
            public _DSDK_SCHEDULE_INTERVAL[] intervals;
        };

        /// <summary>
        /// Schedule id followed by 7 fixed day blocks, 7 × 5 × 2 UInt32 values after the id.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_SCHEDULE_DATA
        {
            public UInt32 id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_SCHEDULE_DAYS)]
            public _DSDK_SCHEDULE_DAY[] days;
        };

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_schedule(IntPtr handle, uint id, ref _DSDK_SCHEDULE_DATA scheduledata);

        /// <summary>
        /// Converts the list-based schedule into the fixed 7 × 5 native grid and adds it. days and
        /// every day's intervals must be non-null, because their Count is read.
        /// </summary>
        public static int dsdk_add_schedule(IntPtr handle, uint id, DSDK_SCHEDULE_DATA schedule)
        {
            // More than 7 days, or more than 5 intervals in any day, returns
            // DSDK_ERR_INVALID_ARGUMENT before anything is sent.
            if (schedule.days.Count < 0 || schedule.days.Count > DSDK_SCHEDULE_DAYS)
                return (int)BSSDKErrors.DSDK_ERR_INVALID_ARGUMENT;
            foreach (DSDK_SCHEDULE_DAY day in schedule.days)
                if (day.intervals.Count < 0 || day.intervals.Count > DSDK_SCHEDULE_DAY_INTERVALS)
                    return (int)BSSDKErrors.DSDK_ERR_INVALID_ARGUMENT;

            _DSDK_SCHEDULE_DATA temp = new _DSDK_SCHEDULE_DATA();
            // Every day and interval array is allocated at its full SizeConst length, so the
            // marshaller gets fixed-size arrays; any slot not filled below stays zero.
            temp.days = new _DSDK_SCHEDULE_DAY[DSDK_SCHEDULE_DAYS];
            for (int i = 0; i < 7; ++i)
                temp.days[i].intervals = new _DSDK_SCHEDULE_INTERVAL[DSDK_SCHEDULE_DAY_INTERVALS];
            temp.id = schedule.id;
            // Copies the given intervals into the leading slots by position. Example: one day
            // holding the interval 480 to 1020 fills days[0].intervals[0] and leaves the other 34
            // pairs at 0.
            for (int i = 0; i < schedule.days.Count; ++i)
                for (int j = 0; j < schedule.days[i].intervals.Count; ++j)
                {
                    temp.days[i].intervals[j].start_minute = schedule.days[i].intervals[j].start_minute;
                    temp.days[i].intervals[j].end_minute = schedule.days[i].intervals[j].end_minute;
                }
            return dsdk_add_schedule(handle, id, ref temp);
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_remove_schedule(IntPtr handle, uint id, ref _DSDK_SCHEDULE_DATA scheduledata);

        /// <summary>
        /// Only the schedule id is filled in; the days array is left unset.
        /// </summary>
        public static int dsdk_remove_schedule(IntPtr handle, uint id, DSDK_SCHEDULE_DATA schedule)
        {
            _DSDK_SCHEDULE_DATA temp = new _DSDK_SCHEDULE_DATA();
            temp.id = schedule.id;
            return dsdk_remove_schedule(handle, id, ref temp);
        }

        /// <summary>
        /// Returns two counts through out parameters: users and biometric records.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_get_user_count(IntPtr handle, uint id, out UInt32 user_count, out UInt32 biometric_count);

        /// <summary>
        /// Four bindings of the same native entry point. Each array argument is either a pointer,
        /// so IntPtr.Zero can be passed when there is nothing to send, or a reference to a first
        /// element.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata, Int32 tcount, IntPtr templates, Int32 acount, IntPtr accesses);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata, Int32 tcount, ref _DSDK_USER_TEMPLATE templates, Int32 acount, IntPtr accesses);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata, Int32 tcount, IntPtr templates, Int32 acount, ref _DSDK_USER_ACCESS accesses);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata, Int32 tcount, ref _DSDK_USER_TEMPLATE templates, Int32 acount, ref _DSDK_USER_ACCESS accesses);

        /// <summary>
        /// Builds the fixed-layout native user record from DSDK_USER_DATA, copies templates and the
        /// photo into unmanaged memory, and calls the overload that fits which lists are empty.
        /// Every block it allocates is freed in the finally of the branch that runs.
        /// </summary>
        public static int dsdk_add_user(IntPtr handle, uint device_id, DSDK_USER_DATA user_data, List<DSDK_USER_TEMPLATE> templs, List<UInt32> accesses)
        {
            _DSDK_USER_DATA _user_data = new _DSDK_USER_DATA();
            _user_data.uid = user_data.uid;

            // The byte arrays are allocated at their exact SizeConst lengths and left zeroed, so
            // unused bytes act as terminators.
            _user_data.cards = new ulong[DSDK_MAX_USER_CARD_COUNT];
            _user_data.name = new byte[DSDK_USER_NAME_LENGTH];
            _user_data.midname = new byte[DSDK_USER_NAME_LENGTH];
            _user_data.surname = new byte[DSDK_USER_NAME_LENGTH];
            _user_data.pin = user_data.pin;
            _user_data.schedule = user_data.schedule;
            // The managed bool becomes a native int of 1 or 0.
            _user_data.locked = user_data.locked ? 1 : 0;
            // Taken from the templates list, which must be non-null along with accesses, since
            // both are counted.
            _user_data.template_count = (UInt32)templs.Count();
            _user_data.photo = IntPtr.Zero;
            _user_data.photo_size = 0;
            if (user_data.cards != null)
            {
                // Copies at most 10 cards; extra cards are ignored and unused slots stay 0.
                for (int i = 0; i < user_data.cards.Count() && i < DSDK_MAX_USER_CARD_COUNT; i++)
                    _user_data.cards[i] = user_data.cards[i];
            }
            if (user_data.photo != null && user_data.photo.Count() > 0)
            {
                // The photo is copied to an unmanaged block whose pointer and size travel in the
                // struct; with no photo the pointer stays zero and the size 0.
                _user_data.photo = Marshal.AllocHGlobal(user_data.photo.Count());
                _user_data.photo_size = user_data.photo.Count();
                Marshal.Copy(user_data.photo, 0, _user_data.photo, user_data.photo.Count());
            }
            if (user_data.first_name != null)
            {
                string check = user_data.first_name;
                // Names are first cut to 32 characters and then limited to 64 UTF-8 bytes.
                // Thirty-two 2-byte characters fill all 64 bytes with no zero byte left; 3-byte
                // characters are cut at byte 64, which can fall mid-character.
                if (check.Length > 32)
                    check = check.Substring(0, 32);
                byte[] tempArray = System.Text.Encoding.UTF8.GetBytes(check);
                System.Buffer.BlockCopy(tempArray, 0, _user_data.name, 0, Math.Min(tempArray.Length, DSDK_USER_NAME_LENGTH));
            }
            // middle_name goes into midname with the same 32-character, 64-byte limits.
            if (user_data.middle_name != null)
            {
                string check = user_data.middle_name;
                if (check.Length > 32)
                    check = check.Substring(0, 32);
                byte[] tempArray = System.Text.Encoding.UTF8.GetBytes(check);
                System.Buffer.BlockCopy(tempArray, 0, _user_data.midname, 0, Math.Min(tempArray.Length, DSDK_USER_NAME_LENGTH));
            }
            // second_name fills the native surname field with the same limits.
            if (user_data.second_name != null)
            {
                string check = user_data.second_name;
                if (check.Length > 32)
                    check = check.Substring(0, 32);
                byte[] tempArray = System.Text.Encoding.UTF8.GetBytes(check);
                System.Buffer.BlockCopy(tempArray, 0, _user_data.surname, 0, Math.Min(tempArray.Length, DSDK_USER_NAME_LENGTH));
            }
            int ret = 0;
            // Four branches because an empty array has no element to pass by reference. Each empty
            // list is sent as IntPtr.Zero with a count of 0, and each non-empty one as a reference
            // to its first element.
            if (templs.Count == 0 && accesses.Count == 0)
            {
                try
                {
                    ret = dsdk_add_user(handle, device_id, ref _user_data, 0, IntPtr.Zero, 0, IntPtr.Zero);
                }
                finally
                {
                    if (_user_data.photo != IntPtr.Zero) Marshal.FreeHGlobal(_user_data.photo);
                }
            }
            else if (accesses.Count == 0)
            {
                // Each template's bytes get their own unmanaged block. The pointer, byte length,
                // finger_id and format are placed in the native struct; quality and id are not
                // set.
                _DSDK_USER_TEMPLATE[] _templs = new _DSDK_USER_TEMPLATE[templs.Count()];
                for (int i = 0; i < templs.Count(); i++)
                {
                    _templs[i].data = Marshal.AllocHGlobal(templs[i].data.Length);
                    _templs[i].size = templs[i].data.Length;
                    _templs[i].finger_id = templs[i].finger_id;
                    _templs[i].format = templs[i].format;
                    Marshal.Copy(templs[i].data, 0, _templs[i].data, templs[i].data.Length);
                }
                try
                {
                    ret = dsdk_add_user(handle, device_id, ref _user_data, templs.Count(), ref _templs[0], 0, IntPtr.Zero);
                }
                finally
                {
                    // Releases every template block and the photo after the call, whether or not
                    // it succeeded.
                    for (int i = 0; i < templs.Count(); i++)
                        Marshal.FreeHGlobal(_templs[i].data);
                    if (_user_data.photo != IntPtr.Zero) Marshal.FreeHGlobal(_user_data.photo);
                }
            }
            else if (templs.Count == 0)
            {
                // Each access entry is a UInt32 serial wrapped in the one-field native struct.
                _DSDK_USER_ACCESS[] _accesses = new _DSDK_USER_ACCESS[accesses.Count];
                for (int i = 0; i < accesses.Count; i++)
                {
                    _accesses[i].serial = accesses[i];
                }
                try
                {
                    ret = dsdk_add_user(handle, device_id, ref _user_data, 0, IntPtr.Zero, accesses.Count, ref _accesses[0]);
                }
                finally
                {
                    if (_user_data.photo != IntPtr.Zero) Marshal.FreeHGlobal(_user_data.photo);
                }
            }
            else
            {
                // Both lists are non-empty here, so templates and accesses are each marshalled
                // through their first element.
                _DSDK_USER_TEMPLATE[] _templs = new _DSDK_USER_TEMPLATE[templs.Count()];
                for (int i = 0; i < templs.Count(); i++)
                {
                    _templs[i].data = Marshal.AllocHGlobal(templs[i].data.Length);
                    _templs[i].size = templs[i].data.Length;
                    _templs[i].finger_id = templs[i].finger_id;
                    _templs[i].format = templs[i].format;
                    Marshal.Copy(templs[i].data, 0, _templs[i].data, templs[i].data.Length);
                }
                _DSDK_USER_ACCESS[] _accesses = new _DSDK_USER_ACCESS[accesses.Count];
                for (int i = 0; i < accesses.Count; i++)
                {
                    _accesses[i].serial = accesses[i];
                }
                try
                {
                    ret = dsdk_add_user(handle, device_id, ref _user_data, templs.Count(), ref _templs[0], accesses.Count, ref _accesses[0]);
                }
                finally
                {
                    for (int i = 0; i < templs.Count(); i++)
                        Marshal.FreeHGlobal(_templs[i].data);
                    if (_user_data.photo != IntPtr.Zero) Marshal.FreeHGlobal(_user_data.photo);
                }
            }
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_remove_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata);

        /// <summary>
        /// Identifies the user only by uid and up to 10 cards; the names, photo and other fields of
        /// the native struct are left unset.
        /// </summary>
        public static int dsdk_remove_user(IntPtr handle, uint id, DSDK_USER_DATA user_data)
        {
            _DSDK_USER_DATA _user_data = new _DSDK_USER_DATA();
            _user_data.uid = user_data.uid;
            _user_data.cards = new ulong[DSDK_MAX_USER_CARD_COUNT];
            if (user_data.cards != null)
            {
                for (int i = 0; i < user_data.cards.Count() && i < DSDK_MAX_USER_CARD_COUNT; i++)
                    _user_data.cards[i] = user_data.cards[i];
            }
            return dsdk_remove_user(handle, id, ref _user_data);
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_block_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata);

        /// <summary>
        /// Blocks a user, identified the same way as in dsdk_remove_user: uid plus up to 10 cards.
        /// </summary>
        public static int dsdk_block_user(IntPtr handle, uint id, DSDK_USER_DATA user_data)
        {
            _DSDK_USER_DATA _user_data = new _DSDK_USER_DATA();
            _user_data.uid = user_data.uid;
            _user_data.cards = new ulong[DSDK_MAX_USER_CARD_COUNT];
            if (user_data.cards != null)
            {
                for (int i = 0; i < user_data.cards.Count() && i < DSDK_MAX_USER_CARD_COUNT; i++)
                    _user_data.cards[i] = user_data.cards[i];
            }
            return dsdk_block_user(handle, id, ref _user_data);
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_unblock_user(IntPtr handle, uint id, ref _DSDK_USER_DATA userdata);

        /// <summary>
        /// Unblocks a user, identified the same way as in dsdk_block_user.
        /// </summary>
        public static int dsdk_unblock_user(IntPtr handle, uint id, DSDK_USER_DATA user_data)
        {
            _DSDK_USER_DATA _user_data = new _DSDK_USER_DATA();
            _user_data.uid = user_data.uid;
            _user_data.cards = new ulong[DSDK_MAX_USER_CARD_COUNT];
            if (user_data.cards != null)
            {
                for (int i = 0; i < user_data.cards.Count() && i < DSDK_MAX_USER_CARD_COUNT; i++)
                    _user_data.cards[i] = user_data.cards[i];
            }
            return dsdk_unblock_user(handle, id, ref _user_data);
        }

        /// <summary>
        /// Direct relay commands for the given device id, with no arguments beyond the handle and
        /// id.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_open_relay(IntPtr handle, uint id);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_close_relay(IntPtr handle, uint id);

        /// <summary>
        /// Passes mode through as a plain int.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_set_pass_mode(IntPtr handle, uint id, int mode);

        // Set background image.
        // mode
        // DSDK_BGR_STANDARD 0
        // DSDK_BGR_ENTER 1 
        // DSDK_BGR_EXIT 2
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_set_background(IntPtr handle, uint id, int mode, IntPtr data, int size);

        /// <summary>
        /// Returns the scanned card number through a 64-bit out parameter.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_scan_card(IntPtr handle, uint id, out ulong card);

        /// <summary>
        /// Sends a 64-bit card number to the device.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_identify_card(IntPtr handle, uint id, ulong card);

        /// <summary>
        /// Raw form: fills count native template structs in a caller buffer and reports how many
        /// were read; the data pointers inside belong to the native side.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_scan_biometric(IntPtr handle, uint id, ref DSDK_SCAN_SETTINGS scan_settings, IntPtr templs, int count, out int readcount);

        /// <summary>
        /// Allocates slots for count templates, lets the device scan, and copies each template with
        /// a positive size into a managed DSDK_USER_TEMPLATE, including its quality. It then calls
        /// dsdk_free_biometric on the filled slots before the slot buffer itself is freed.
        /// </summary>
        public static int dsdk_scan_biometric(IntPtr handle, uint id, ref DSDK_SCAN_SETTINGS scan_settings, int count, ref List<DSDK_USER_TEMPLATE> templs)
        {
            IntPtr p_templs = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(_DSDK_USER_TEMPLATE)) * count);
            int readcount = 0, ret = 0;
            try
            {
                ret = dsdk_scan_biometric(handle, id, ref scan_settings, p_templs, count, out readcount);
                // A failure or zero reads returns at once; the finally block still frees the slot
                // buffer, and dsdk_free_biometric is not called on this path.
                if (ret != 0 || readcount == 0)
                    return ret;
                IntPtr t = p_templs;
                for (int i = 0; i < readcount; ++i)
                {
                    _DSDK_USER_TEMPLATE temp = Marshal.PtrToStructure<_DSDK_USER_TEMPLATE>(t);
                    if (temp.size > 0)
                    {
                        DSDK_USER_TEMPLATE templ = new DSDK_USER_TEMPLATE();
                        templ.finger_id = temp.finger_id;
                        templ.quality = temp.quality;
                        templ.format = temp.format;
                        templ.data = new byte[temp.size];
                        // The template bytes are copied out of native memory into a managed array
                        // before dsdk_free_biometric runs, because the data pointer is not used
                        // after that call.
                        Marshal.Copy(temp.data, templ.data, 0, temp.size);
                        templs.Add(templ);
                    }
                    // Steps by the marshalled struct size for every slot, including skipped empty
                    // ones.
                    t += Marshal.SizeOf(typeof(_DSDK_USER_TEMPLATE));

                }
                dsdk_free_biometric(p_templs, readcount);
            }
            finally
            {
                Marshal.FreeHGlobal(p_templs);
            }
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_free_biometric(IntPtr templs, int count);

        /// <summary>
        /// Raw form: fills the native change record, including pointers to template and photo
        /// memory that dsdk_free_user_local_changes releases.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_local_changes(IntPtr handle, uint device_id, ref _DSDK_USER_LOCAL_CHANGES changes);

        /// <summary>
        /// Reads one pending user change, copies every field into managed types, then frees the
        /// native record. A nonzero result returns early and leaves changes untouched.
        /// </summary>
        public static int dsdk_get_local_changes(IntPtr handle, uint device_id, ref DSDK_USER_LOCAL_CHANGES changes)
        {
            _DSDK_USER_LOCAL_CHANGES _changes = new _DSDK_USER_LOCAL_CHANGES();
            int ret = dsdk_get_local_changes(handle, device_id, ref _changes);
            if (ret != 0) return ret;
            changes.status = (DSDKLocalChangeStatus)_changes.status;
            changes.keep_templates = _changes.keep_templates != 0 ? true : false;
            changes.uid = _changes.uid;
            changes.pin = _changes.pin;
            changes.cards = new List<ulong>();
            // The native record holds a single card; it becomes a one-element list, or an empty
            // list when the card is 0.
            if (_changes.card != 0)
                changes.cards.Add(_changes.card);
            changes.first_name = stringFromUTF8Bytes(_changes.name);
            changes.second_name = stringFromUTF8Bytes(_changes.surname);
            changes.middle_name = stringFromUTF8Bytes(_changes.midname);
            changes.templates = new List<DSDK_USER_TEMPLATE>();
            // Copies template_count entries from the 20-slot fixed array, skipping any whose size
            // is 0.
            for (int i = 0; i < _changes.template_count; ++i)
                if (_changes.templates[i].size > 0)
                {
                    DSDK_USER_TEMPLATE temp = new DSDK_USER_TEMPLATE();
                    temp.finger_id = _changes.templates[i].finger_id;
                    temp.quality = _changes.templates[i].quality;
                    temp.format = _changes.templates[i].format;
                    temp.data = new byte[_changes.templates[i].size];
                    Marshal.Copy(_changes.templates[i].data, temp.data, 0, _changes.templates[i].size);
                    changes.templates.Add(temp);
                }

            if (_changes.photo_size > 0)
            {
                changes.photo = new byte[_changes.photo_size];
                Marshal.Copy(_changes.photo, changes.photo, 0, _changes.photo_size);
            }
            // Called only after the template and photo bytes have been copied, because it releases
            // the memory their pointers refer to.
            dsdk_free_user_local_changes(ref _changes);
            return ret;
        }

        /// <summary>
        /// Takes a uid and a 64-bit card, the same kind of values that dsdk_get_local_changes
        /// returns.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_reset_local_changes(IntPtr handle, uint device_id, UInt32 uid, ulong card);

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_local_changes_new_user(IntPtr handle, UInt32 device_id, UInt32 uid, ref _DSDK_USER_LOCAL_CHANGES changes);
        /// <summary>
        /// Same conversion as dsdk_get_local_changes, but the native call also takes a uid. The
        /// record is freed after copying, and a failure returns early.
        /// </summary>
        public static int dsdk_get_local_changes_new_user(IntPtr handle, uint device_id, UInt32 uid, ref DSDK_USER_LOCAL_CHANGES changes)
        {
            _DSDK_USER_LOCAL_CHANGES _changes = new _DSDK_USER_LOCAL_CHANGES();
            int ret = dsdk_get_local_changes_new_user(handle, device_id, uid, ref _changes);
            if (ret != 0) return ret;
            changes.status = (DSDKLocalChangeStatus)_changes.status;
            changes.keep_templates = _changes.keep_templates != 0 ? true : false;
            changes.uid = _changes.uid;
            changes.pin = _changes.pin;
            changes.cards = new List<ulong>();
            if (_changes.card != 0)
                changes.cards.Add(_changes.card);
            changes.first_name = stringFromUTF8Bytes(_changes.name);
            changes.second_name = stringFromUTF8Bytes(_changes.surname);
            changes.middle_name = stringFromUTF8Bytes(_changes.midname);
            changes.templates = new List<DSDK_USER_TEMPLATE>();
            for (int i = 0; i < _changes.template_count; ++i)
                if (_changes.templates[i].size > 0)
                {
                    DSDK_USER_TEMPLATE temp = new DSDK_USER_TEMPLATE();
                    temp.finger_id = _changes.templates[i].finger_id;
                    temp.quality = _changes.templates[i].quality;
                    temp.format = _changes.templates[i].format;
                    temp.data = new byte[_changes.templates[i].size];
                    Marshal.Copy(_changes.templates[i].data, temp.data, 0, _changes.templates[i].size);
                    changes.templates.Add(temp);
                }

            if (_changes.photo_size > 0)
            {
                changes.photo = new byte[_changes.photo_size];
                Marshal.Copy(_changes.photo, changes.photo, 0, _changes.photo_size);
            }
            dsdk_free_user_local_changes(ref _changes);
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_free_user_local_changes(ref _DSDK_USER_LOCAL_CHANGES changes);

        /// <summary>
        /// Raw form: the address is written into a caller buffer of stated length, and the bool is
        /// marshalled as a 4-byte value by default.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_identification_mode(IntPtr handle, uint id, out bool is_server_mode, IntPtr srv_address, int srv_address_length, out ushort srv_port);

        /// <summary>
        /// Reads the mode flag, the server address and the port. The 256-byte address buffer is
        /// copied and decoded as ASCII up to its first zero byte after the call, whatever the call
        /// returned.
        /// </summary>
        public static int dsdk_get_identification_mode(IntPtr handle, uint id, out bool is_server_mode, out string srv_address, out ushort srv_port)
        {
            srv_address = string.Empty;
            srv_port = 0;
            is_server_mode = false;
            IntPtr ptr = Marshal.AllocHGlobal(DSDK_WORK_MODEL_NAME_SIZE);
            int ret = 0;
            try
            {
                ret = dsdk_get_identification_mode(handle, id, out is_server_mode, ptr, DSDK_WORK_MODEL_NAME_SIZE, out srv_port);
                byte[] arr = new byte[DSDK_WORK_MODEL_NAME_SIZE];
                Marshal.Copy(ptr, arr, 0, DSDK_WORK_MODEL_NAME_SIZE);
                srv_address = stringFromASCIIBytes(arr);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return ret;
        }

        /// <summary>
        /// Public string overload: the address is sent as an ANSI string together with the port.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_set_identification_mode(IntPtr handle, uint id, [MarshalAs(UnmanagedType.LPStr)] string srv_address, ushort srv_port);

        /// <summary>
        /// Passes a null address pointer and port 0, which selects the private IntPtr overload
        /// below through overload resolution.
        /// </summary>
        public static int dsdk_set_local_identification_mode(IntPtr handle, uint id)
        {
            return dsdk_set_identification_mode(handle, id, IntPtr.Zero, 0);
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_set_identification_mode(IntPtr handle, uint id, IntPtr srv_address, ushort srv_port);

        /// <summary>
        /// Adds a child by type and an input number.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_add_child_device(IntPtr handle, uint id, int type, int input);

        /// <summary>
        /// Adds a child by type and a serial number.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_add_child_device_by_serial(IntPtr handle, uint id, int type, UInt32 serial);

        /// <summary>
        /// Raw form: fills a caller array of _DSDK_WORK_MODEL structs and rewrites count to the
        /// number written.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_get_work_models_list(IntPtr handle, uint devid, IntPtr wmodels, ref int count);

        /// <summary>
        /// Lists work models as id and UTF-8 name pairs, appended to list.
        /// </summary>
        public static int dsdk_get_work_models_list(IntPtr handle, uint devid, ref List<DSDK_WORK_MODEL> list)
        {
            // Room for 256 entries of 260 marshalled bytes each (a 4-byte id plus a 256-byte
            // name), 66,560 bytes in total.
            IntPtr p_wm = Marshal.AllocHGlobal(DSDK_WORK_MODEL_NAME_SIZE * Marshal.SizeOf(typeof(_DSDK_WORK_MODEL)));
            int ret = 0;
            try
            {
                int c = DSDK_WORK_MODEL_NAME_SIZE;
                ret = dsdk_get_work_models_list(handle, devid, p_wm, ref c);
                if (ret == 0)
                {
                    IntPtr str = p_wm;
                    // Math.Min caps the walk at 256 even if the native count comes back larger.
                    for (int i = 0; i < Math.Min(c, DSDK_WORK_MODEL_NAME_SIZE); ++i)
                    {
                        _DSDK_WORK_MODEL wm = Marshal.PtrToStructure<_DSDK_WORK_MODEL>(str);
                        DSDK_WORK_MODEL work_model = new DSDK_WORK_MODEL();
                        work_model.id = wm.id;
                        work_model.name = stringFromUTF8Bytes(wm.name);
                        list.Add(work_model);
                        str += Marshal.SizeOf(typeof(_DSDK_WORK_MODEL));
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(p_wm);
            }
            return ret;
        }

        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        private static extern int dsdk_add_work_model(IntPtr handle, uint devid, uint wmid, IntPtr data, nuint size);

        /// <summary>
        /// Copies data into one unmanaged block and passes its length as a native-sized unsigned
        /// integer, freeing the block afterwards.
        /// </summary>
        public static int dsdk_add_work_model(IntPtr handle, uint devid, uint wmid, byte[] data)
        {
            IntPtr ptr = Marshal.AllocHGlobal(data.Length);
            Marshal.Copy(data, 0, ptr, data.Length);
            int res = 0;
            try
            {
                res = dsdk_add_work_model(handle, devid, wmid, ptr, (UIntPtr)data.Length);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
            return res;
        }

        /// <summary>
        /// Removes a work model by its id.
        /// </summary>
        [DllImport("devicesdk5", CallingConvention = CallingConvention.Cdecl)]
        public static extern int dsdk_remove_work_model(IntPtr handle, uint devid, uint wmid);

        /// <summary>
        /// Decodes an ASCII buffer up to its first zero byte, or the whole array if there is none;
        /// non-ASCII bytes become '?'. Example: bytes 0x31, 0x2E, 0x32, 0 give "1.2", and a leading
        /// zero gives an empty string.
        /// </summary>
        private static string stringFromASCIIBytes(byte[] arr)
        {
            int index = Array.IndexOf(arr, (byte)0, 0);
            if (index != -1)
            {
                if (index <= 0)
                    return string.Empty;
                return Encoding.ASCII.GetString(arr, 0, index);
            }
            return Encoding.ASCII.GetString(arr);
        }

        /// <summary>
        /// Same zero-terminated cut as stringFromASCIIBytes, but decodes UTF-8, so multibyte names
        /// survive; a zero at index 0 returns an empty string.
        /// </summary>
        private static string stringFromUTF8Bytes(byte[] arr)
        {
            int index = Array.IndexOf(arr, (byte)0, 0);
            if (index != -1)
            {
                if (index <= 0)
                    return string.Empty;
                return Encoding.UTF8.GetString(arr, 0, index);
            }
            return Encoding.UTF8.GetString(arr);
        }

        /// <summary>
        /// Native date and time fields: a 16-bit year followed by five single bytes, in this order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_DATETIME
        {
            public ushort year;
            public byte month;
            public byte day;
            public byte hour;
            public byte minute;
            public byte second;
        }

        /// <summary>
        /// Native log record layout. Field order and widths must match the library exactly, because
        /// records are read as a contiguous array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_LOG_RECORD
        {
            public uint serial;
            public uint user;
            public ushort event_code;
            public ushort year;
            public byte month;
            public byte day;
            public byte hour;
            public byte minute;
            public byte second;
            public double temperature;
            public ulong card;
        }

        /// <summary>
        /// One-field wrapper so access serials form a native struct array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_USER_ACCESS
        {
            public uint serial;
        }

        /// <summary>
        /// Native user record. Every ByValArray field must be set to an array of its SizeConst
        /// length before marshalling, and photo points to memory owned by the caller of the native
        /// function.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_USER_DATA
        {
            public uint uid;
            public uint card;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_MAX_USER_CARD_COUNT)]
            public ulong[] cards;
            public uint pin;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] midname;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] surname;
            public uint schedule;
            public uint template_count;
            public int locked;
            public int photo_size;
            public IntPtr photo;
        }

        /// <summary>
        /// Native template: a byte count followed by a pointer to the bytes, plus finger, format,
        /// id and quality ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_USER_TEMPLATE
        {
            public int size;
            public IntPtr data;
            public int finger_id;
            public int format;
            public int id;
            public int quality;
        }

        /// <summary>
        /// Native change record with one card, fixed name fields, up to 20 template slots and a
        /// photo pointer, all released through dsdk_free_user_local_changes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_USER_LOCAL_CHANGES
        {
            public int status;
            public int keep_templates;
            public UInt32 uid;
            public ulong card;
            public UInt32 pin;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] name;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] midname;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_USER_NAME_LENGTH)]
            public byte[] surname;
            public int template_count;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_MAX_LOCAL_CHANGES_TEMPLATES)]
            public _DSDK_USER_TEMPLATE[] templates;
            public int photo_size;
            public IntPtr photo;
        }

        /// <summary>
        /// Native work model entry: a 32-bit id and a 256-byte UTF-8 name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct _DSDK_WORK_MODEL
        {
            public uint id;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_WORK_MODEL_NAME_SIZE)]
            public byte[] name;
        }

        /// <summary>
        /// Read directly from the native search buffer. The enum travels as an int and the two
        /// strings as fixed 255-byte and 16-byte inline character arrays.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct DSDK_CONTROLLER
        {
            public DSDKTypes type;
            public UInt32 serial;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DSDK_MAX_FIRMWARE_NAME_SIZE)]
            public string firmware;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DSDK_MAX_HOST_ADDR_SIZE)]
            public string addr;
            public ushort port;
        }

        /// <summary>
        /// Values run from IOE_UNKNOWN = 0 to IOE_DOOR_WAS_NOT_CLOSED = 23 by position, so
        /// inserting or reordering names shifts every later value.
        /// </summary>
        public enum IOEvent : int
        {
            IOE_UNKNOWN = 0, IOE_HACK_CASE, IOE_POWER_SUPPLY_FAILED, IOE_FIRE_ALARM, IOE_BATTERY_LOW, IOE_IDENTIFICATION_SUCCESSED, IOE_IDENTIFICATION_FAILED, IOE_WAIT_FINGERPRINT, IOE_HACK_DOOR, IOE_USER_BLOCKED, IOE_USER_BLOCKED_SCHEDULE, IOE_USER_ANTI_PASSBACK, IOE_SYSTEM_START,
            IOE_WAIT_WIEGAND, IOE_IDENT_PROCESSING, IOE_WAIT_FINGER_WIEGAND, IOE_USER_BLOCKED_HOLIDAY, IOE_FREE_EXIT, IOE_IN_BUTTON, IOE_OUT_BUTTON, IOE_ALCO_TEST_SUCCESS, IOE_ALCO_TEST_FAILED, IOE_EXIT_BUTTON, IOE_DOOR_WAS_NOT_CLOSED
        };

        /// <summary>
        /// Implicit values from IOO_UNKNOWN = 0 to IOO_RELAY_BUR_2 = 11; order decides each code.
        /// </summary>
        public enum IOOut : int
        {
            IOO_UNKNOWN = 0, IOO_RELAY_1, IOO_RELAY_2, IOO_LED_RED, IOO_LED_GREEN, IOO_LED_BLUE, IOO_SPEAKER, IOO_WIEGAND_1, IOO_WIEGAND_2, IOO_OPTORELAY, IOO_RELAY_BUR_1, IOO_RELAY_BUR_2
        };

        /// <summary>
        /// Target of the id cast in dsdk_get_diagnostics; values run 0 to 9 by position.
        /// </summary>
        public enum DSDKDiagnostics : int
        {
            DSDK_DIAGNOSTICS_KEYBOARD_STATE = 0, DSDK_DIAGNOSTICS_ETHERNET_CTRL_STATE, DSDK_DIAGNOSTICS_BIOMETRIC_READER_STATE, DSDK_DIAGNOSTICS_FRAM_STATE, DSDK_DIAGNOSTICS_FLASH_STATE, DSDK_DIAGNOSTICS_SDRAM_STATE, DSDK_DIAGNOSTICS_LINK_STATE,
            DSDK_DIAGNOSTICS_IDENT_SERVER_CONNECTION, DSDK_DIAGNOSTICS_STUDIO_CONNECTION, DSDK_DIAGNOSTICS_IP_CONFLICT
        };

        /// <summary>
        /// Codes 0 to 4 in order: none, failed, started, finished, updating; the int state from
        /// dsdk_get_update_firmware_status is cast to this.
        /// </summary>
        public enum DSDKFirwareUpdateState
        {
            DSDK_UFS_NONE = 0, DSDK_UFS_FAILED, DSDK_UFS_STARTED, DSDK_UFS_FINISHED, DSDK_UFS_UPDATING
        };

        /// <summary>
        /// Explicit codes carried by DSDK_CONTROLLER.type; values 100 to 106 and 200 stand apart
        /// from the 1 to 13 range.
        /// </summary>
        public enum DSDKTypes
        {
            DSDK_Type_Invalid = 0,
            DSDK_Type_Biosmart_WTC2 = 1,
            DSDK_Type_Biosmart_4 = 2,
            DSDK_Type_Biosmart_PVWTC = 3,
            DSDK_Type_Biosmart_5M = 4,
            DSDK_Type_Biosmart_PVWTC2 = 5,
            DSDK_Type_Biosmart_UniPass2 = 6,
            DSDK_Type_Biosmart_ProxE = 7,
            DSDK_Type_Biosmart_Quasar = 8,
            DSDK_Type_Biosmart_IS = 9,
            DSDK_Type_Biosmart_UniPass_Pro = 10,
            DSDK_Type_Biosmart_Quasar_7 = 11,
            DSDK_Type_Biosmart_KeyPass = 12,
            DSDK_Type_Biosmart_UniPass_Pro_2 = 13,
            DSDK_Type_Biosmart_Mini = 100,
            DSDK_Type_Biosmart_RFID = 101,
            DSDK_Type_Biosmart_PVWM = 102,
            DSDK_Type_Biosmart_PJ = 103,
            DSDK_Type_Biosmart_OSDP = 104,
            DSDK_Type_Biosmart_PJ_2 = 105,
            DSDK_Type_Biosmart_RM_21 = 106,
            DSDK_Type_Biosmart_Root = 200
        };

        /// <summary>
        /// Values stored in the format field of DSDK_USER_TEMPLATE; the codes are explicit and not
        /// contiguous.
        /// </summary>
        public enum DSDKTemplateFormat
        {
            DSDK_TF_UNKNOWN = 0,
            DSDK_TF_PB_PVS = 2,
            DSDK_TF_PB_PVS3 = 3,
            DSDK_TF_FACE = 13,
            DSDK_TF_3DiVi = 400,
            DSDK_TF_FINGER = 2001,
            DSDK_TF_Image = 5000
        }

        /// <summary>
        /// Native result codes. 0 is success, and the wrappers return DSDK_ERR_INVALID_ARGUMENT (4)
        /// themselves for bad counts.
        /// </summary>
        public enum BSSDKErrors
        {
            DSDK_ERR_OK = 0,
            DSDK_ERR_TIMEOUT = 1,
            DSDK_ERR_NOT_OPENED = 2,
            DSDK_ERR_COMMAND_ERROR = 3,
            DSDK_ERR_INVALID_ARGUMENT = 4,
            DSDK_ERR_UNKNOWN_ERROR = 5,
            DSDK_ERR_TRY_AGAIN = 6,
            DSDK_ERR_NOT_FOUND = 7,
            DSDK_ERR_NOT_CONNECTED = 8,
            DSDK_ERR_INVALID_PACKET = 9,
            DSDK_ERR_TOO_BIG = 10,
            DSDK_ERR_UNSUPPORTED = 11,
            DSDK_ERR_MEM = 12,
            DSDK_ERR_CONNECTION_ERROR = 13,
            DSDK_ERR_BUSY = 14,
            DSDK_ERR_LICENCE = 15,
            DSDK_ERR_CHILD_NOT_FOUND = 16,
            DSDK_ERR_EXISTS = 17,
            DSDK_ERR_AUTH = 18,
            DSDK_ERR_RESOURCE_BUSY = 19,
        }

        /// <summary>
        /// Relay part of a device action: relay serial, relay number and open time.
        /// </summary>
        public struct DSDK_DEVICE_ACTION_RELAY
        {
            public UInt32 serial;
            public int number;
            public int open_time;
        };

        /// <summary>
        /// The bool has no MarshalAs attribute, so it marshals as a 4-byte value by default.
        /// </summary>
        public struct DSDK_DEVICE_ACTION_INPUT
        {
            public UInt32 serial;
            public int number;
            public bool wait_pass;
        };

        public struct DSDK_DEVICE_ACTION_READER
        {
            public UInt32 serial;
        };

        /// <summary>
        /// Passed by reference to dsdk_add_device_action, so this nested field order forms one
        /// sequential native layout.
        /// </summary>
        public struct DSDK_DEVICE_ACTION
        {
            public UInt32 action_id;
            public DSDK_DEVICE_ACTION_READER reader;
            public DSDK_DEVICE_ACTION_RELAY relay;
            public DSDK_DEVICE_ACTION_INPUT input;
        };

        /// <summary>
        /// Raw id and value pair used for both system parameters and diagnostics.
        /// </summary>
        public struct DSDK_SYS_PARAMETER
        {
            public UInt32 id;
            public UInt32 value;
        }

        /// <summary>
        /// Managed diagnostic pair whose id is already cast to DSDKDiagnostics.
        /// </summary>
        public struct DSDK_DIAGNOSTIC_PARAMETER
        {
            public DSDKDiagnostics id;
            public UInt32 value;
        }

        /// <summary>
        /// Marshalled as an array element, so the layout of one 32-bit and five 16-bit fields must
        /// stay in this order.
        /// </summary>
        public struct DSDK_IO_EVENT
        {
            public UInt32 device;
            public ushort out_code;
            public ushort event_code;
            public ushort start_value;
            public ushort period;
            public ushort count;
        }

        /// <summary>
        /// Filled by dsdk_get_update_firmware_status from two ints.
        /// </summary>
        public struct DSDK_FIRMWARE_UPDATE_STATUS
        {
            public DSDKFirwareUpdateState state;
            public int progress;
        }

        /// <summary>
        /// Managed log entry; the six native date fields are replaced by one Local DateTime.
        /// </summary>
        public struct DSDK_LOG_RECORD
        {
            public UInt32 serial;
            public UInt32 user;
            public ushort event_code;
            public DateTime date;
            public Double temperature;
            public ulong card;
        }

        /// <summary>
        /// Values 0 to 2 used for the door state and every element of the state arrays in
        /// DSDK_RELAY_STATE.
        /// </summary>
        public enum DSDKRelayState
        {
            DSDK_RelayState_Unknown = 0,
            DSDK_RelayState_Closed = 1,
            DSDK_RelayState_Opened = 2
        }

        /// <summary>
        /// Passed by reference to dsdk_get_log_cache; each array field has a fixed marshalled
        /// length of 6.
        /// </summary>
        public struct DSDK_RELAY_STATE
        {
            public DSDKRelayState door;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_RELAY_STATE_MAX)]
            public DSDKRelayState[] relays;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_RELAY_STATE_MAX)]
            public DSDKRelayState[] out_state;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = DSDK_RELAY_STATE_MAX)]
            public DSDKRelayState[] in_state;
            public DSDKPassMode freepass;
        }

        public struct DSDK_SCHEDULE_INTERVAL
        {
            public UInt32 start_minute;
            public UInt32 end_minute;
        };

        /// <summary>
        /// Managed day holding at most 5 intervals, enforced by dsdk_add_schedule.
        /// </summary>
        public struct DSDK_SCHEDULE_DAY
        {
            public List<DSDK_SCHEDULE_INTERVAL> intervals;
        };

        /// <summary>
        /// Managed schedule holding at most 7 days, mapped by position onto the native grid.
        /// </summary>
        public struct DSDK_SCHEDULE_DATA
        {
            public UInt32 id;
            public List<DSDK_SCHEDULE_DAY> days;
        };

        /// <summary>
        /// Managed template; data holds the raw bytes, which the wrappers copy to or from native
        /// memory.
        /// </summary>
        public struct DSDK_USER_TEMPLATE
        {
            public byte[] data;
            public int finger_id;
            public int quality;
            public int format;
        }

        /// <summary>
        /// Input to the user wrappers; the lists and strings may be null, and null cards, names or
        /// photo are left zeroed in the native record.
        /// </summary>
        public struct DSDK_USER_DATA
        {
            public UInt32 uid;
            public List<ulong> cards;
            public UInt32 pin;
            public string first_name, second_name, middle_name;
            public UInt32 schedule;
            public bool locked;
            public byte[] photo;
        }

        /// <summary>
        /// Output of the local-change wrappers; cards holds zero or one entry.
        /// </summary>
        public struct DSDK_USER_LOCAL_CHANGES
        {
            public DSDKLocalChangeStatus status;
            public bool keep_templates;
            public UInt32 uid;
            public List<ulong> cards;
            public UInt32 pin;
            public string first_name, second_name, middle_name;
            public List<DSDK_USER_TEMPLATE> templates;
            public byte[] photo;
        }

        /// <summary>
        /// Managed work model with the name already decoded from UTF-8.
        /// </summary>
        public struct DSDK_WORK_MODEL
        {
            public UInt32 id;
            public string name;
        }

        /// <summary>
        /// Passed by reference to dsdk_scan_biometric; two ints in sequential order.
        /// </summary>
        public struct DSDK_SCAN_SETTINGS
        {
            public int finger_id;
            public int required_quality;

        }

        /// <summary>
        /// Type of the freepass field in DSDK_RELAY_STATE; values 0 to 2.
        /// </summary>
        public enum DSDKPassMode
        {
            DSDK_PASSMODE_NORMAL = 0,
            DSDK_PASSMODE_FREE = 1,
            DSDK_PASSMODE_BLOCKED = 2
        }

        /// <summary>
        /// Target of the status cast in the local-change wrappers; values 0 to 3.
        /// </summary>
        public enum DSDKLocalChangeStatus
        {
            DSDK_CHANGES_NONE = 0,
            DSDK_CHANGES_READ = 1,
            DSDK_CHANGES_ERROR = 2,
            DSDK_CHANGES_NEW = 3
        }
    }
}
