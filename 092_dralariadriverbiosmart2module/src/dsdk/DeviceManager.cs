/*
 * Wraps the native device SDK. DeviceManager owns one library handle, which it creates in its
 * constructor and releases on Dispose or finalization. Through that handle it registers terminals,
 * searches for them and reads their types. Search turns each controller record into a DeviceInfo,
 * which formats it as model name, address, port and serial. Every call except construction and
 * release passes the handle, so the manager must not be released yet.
 */
using System.Collections.Generic;

namespace dralaria.driver.biosmart2.module.dsdk
{
    using Device = DeviceSDK.DSDK_CONTROLLER;

	public class DeviceInfo
    {
        public DeviceSDK.DSDK_CONTROLLER Device { get; private set; }

        public DeviceInfo(Device controller)
        {
            Device = controller;
        }
        public override string ToString()
        {
            // Produces "model addr:port sn:serial", with the model name coming from TypeToString.
            return string.Format("{0} {1}:{2} sn:{3}", TypeToString(Device.type), Device.addr, Device.port, Device.serial);
        }

        /// <summary>
        /// Maps an SDK type to its display name. Any value without a case, including a number cast
        /// from the SDK that matches no named member, shows as "Unknown".
        /// </summary>
        private object TypeToString(DeviceSDK.DSDKTypes type)
        {
            switch (type)
            {
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_4: return "Biosmart 4";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_5M: return "Biosmart 5M";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_IS: return "Biosmart IS";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Mini: return "Biosmart Mini";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_ProxE: return "Biosmart ProxE";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PVWM: return "Biosmart PV-WM";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PVWTC: return "Biosmart PV-WTC (Obsolete)";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PVWTC2: return "Biosmart PV-WTC2";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Quasar: return "Biosmart Quasar";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_RFID: return "Biosmart RFID";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass2: return "Biosmart UniPass2";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_WTC2: return "Biosmart WTC2";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass_Pro: return "Biosmart UniPass Pro";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_PJ: return "Biosmart PalmJet";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_Quasar_7: return "Biosmart Quasar 7";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_UniPass_Pro_2: return "Biosmart UniPass Pro 2";
                case DeviceSDK.DSDKTypes.DSDK_Type_Biosmart_KeyPass: return "Biosmart KeyPass";

                default: return "Unknown";
            }
        }
    }

    public class DeviceManager : IDisposable
    {
        /// <summary>
        /// Zero means no handle is held. uninit checks this value and resets it to zero.
        /// </summary>
        nint _hLib = 0;
        public nint HLib { get => _hLib; set => _hLib = value; }

        public DeviceManager()
        {
            HLib = DeviceSDK.dsdk_create();
        }

        /// <summary>
        /// Returns the SDK's value for the added device unchanged. The serial is passed as 0 when
        /// the caller omits it.
        /// </summary>
        public uint AddDevice(DeviceSDK.DSDKTypes type, uint serial = 0)
        {
            return DeviceSDK.dsdk_add_device(HLib, (int)type, serial);
        }

        public int LastError { get; private set; }

        /// <summary>
        /// Appends to the caller's list without clearing it. On a nonzero SDK code it stores that
        /// code in LastError, returns false and leaves the list untouched.
        /// </summary>
        public bool Search(ref List<DeviceInfo> foundDevices)
        {
            var devices = new List<Device>();

            LastError = DeviceSDK.dsdk_search_devices(HLib, ref devices);
            if(LastError != 0) return false;
            foreach (var deviceInfo in devices) { foundDevices.Add(new DeviceInfo(deviceInfo)); }

            return true;
        }

        public DeviceSDK.DSDKTypes GetDeviceType(uint hdev)
        {
            // The SDK's raw integer is cast straight to the enum, so unrecognised values pass
            // through and DeviceInfo displays them as "Unknown".
            return (DeviceSDK.DSDKTypes)DeviceSDK.dsdk_get_type(HLib, hdev);
        }
        ~DeviceManager() => uninit();

        /// <summary>
        /// Dispose and the finalizer both call this. Because the handle is reset to zero, a second
        /// call skips the release: Dispose followed by finalization logs twice but releases the
        /// handle once.
        /// </summary>
        private void uninit()
        {
            Console.WriteLine(string.Format("DeviceManager uninit {0}", _hLib));

            if (_hLib != System.IntPtr.Zero) DeviceSDK.dsdk_release(out _hLib);
            _hLib = System.IntPtr.Zero;
        }

        public void Dispose() => uninit();
    }
}
