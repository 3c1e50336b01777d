/*
 * Models a BioSmart device or one of its parts (controller, reader, input, output, relay), built
 * either from a live SDK client or from a stored IUnit. The static Create methods choose the
 * concrete subclass by client type or by the unit's InternalType string, and throw
 * NotImplementedException for any other type. The unit path reads the same base values that
 * ToIxrarenSettings writes, so saving and reloading keeps address, port, serials, type, state and
 * the sync flag.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.biosmart2.module.api.models.base_models;
using dralaria.driver.biosmart2.module.api.models.implements;
using dralaria.driver.biosmart2.module.dsdk;
using dralaria.driver.biosmart2.module.sdk.models;
using dralaria.driver.biosmart2.module.sdk.models.base_models;
using dralaria.driver.biosmart2.module.extensions;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.biosmart2.module.api
{
    /// <summary>
    /// Base model for a terminal, reader, input, output or relay, built either from a live SDK
    /// client or from stored unit settings, and written back to settings by ToIxrarenSettings.
    /// </summary>
    public abstract class BaseBioSmartObject
    {
        public DeviceSDK.DSDKTypes DsdkType { get; set; }
        /// <summary>
        /// Null means no parent; settings store this as -1.
        /// </summary>
        public uint? SerialNumberOfParent { get; set; }
        public uint SerialNumber { get; set; }
        public string Address { get; set; } = string.Empty;
        public ushort Port { get; set; }
        
        public int State {get; set;}
        public bool SyncTimeOnStart {get; private set;}
        
        /// <summary>
        /// Keyed by parameter id. The client constructor takes it from the SDK client, and the unit
        /// constructor takes it from the subclass hook.
        /// </summary>
        public Dictionary<int, int> SysParamsMap { get; private set; }

        /// <summary>
        /// Subclass hooks: the first rebuilds the id-keyed map from unit settings during
        /// construction, and the second supplies the name-to-id entries that ToIxrarenSettings
        /// appends.
        /// </summary>
        protected abstract Dictionary<int, int> getSysParamsMapByParamId(IUnit unit);
        protected abstract Dictionary<string, int> getSysParamsMapByPropertyName();
        
        public abstract string InternalType {get;}
        public abstract string LocalizationNameKey {get;}
        
        /// <summary>
        /// State stays 0 and SyncTimeOnStart stays false on this path, because only settings set
        /// them.
        /// </summary>
        protected BaseBioSmartObject(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent)
        {
            Port = sdkClient.Port;
            SerialNumber = sdkClient.Serial;
            Address = sdkClient.Address;
            SysParamsMap = sdkClient.getSysParamsAsMapByParamId();
            DsdkType = sdkClient.Type;
            SerialNumberOfParent = serialNumberOfParent;
        }
        
        /// <summary>
        /// Both calls run from the base constructor before any derived constructor body, so
        /// overrides must not rely on fields that the subclass sets in its own constructor.
        /// </summary>
        protected BaseBioSmartObject(IUnit unit)
        {
            readPropertyFromSettings(unit);
            
            SysParamsMap = getSysParamsMapByParamId(unit);
        }

        /// <summary>
        /// Arms are tested top to bottom, so if one client type derives from another, the more
        /// derived one must come first. An RFID client yields a BioSmartProxeReader both here and
        /// in CreateReader.
        /// </summary>
        public static BaseBioSmartObject Create(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent)
        {
            return sdkClient switch
            {
                BioSmart4SdkClient biosmart4Client => new BioSmart4(biosmart4Client, serialNumberOfParent),
                BioSmartMiniSdkClient miniClient => new BioSmartMiniReader(miniClient, serialNumberOfParent),
                BioSmartProxeSdkClient proxeClient => new BioSmartProxe(proxeClient, serialNumberOfParent),
                BioSmartRfidSdkClient rfidClient => new BioSmartProxeReader(rfidClient, serialNumberOfParent),
                BioSmartUnipass2SdkClient unpass2Client => new BioSmartUnipass2(unpass2Client, serialNumberOfParent),
                BioSmartPvwmSdkClient pvwmClient => new BioSmartPvwmReader(pvwmClient, serialNumberOfParent),
                _ => throw new NotImplementedException($"Create BioSmartObject not implemented for InternalType = {sdkClient.Type}")
            };
        }
        
        /// <summary>
        /// The stored InternalType must match one of these strings exactly, including case.
        /// </summary>
        public static BaseBioSmartObject Create(IUnit unit)
        {
            return unit.InternalType switch
            {
                "AX_BIOSMART" => new BioSmartRoot(unit),
                "AX_BIOSMART_4" => new BioSmart4(unit),
                "AX_BIOSMART_4_READER" => new BioSmart4Reader(unit),
                "AX_BIOSMART_MINI" => new BioSmartMiniReader(unit),
                "AX_BIOSMART_PROXE" => new BioSmartProxe(unit),
                "AX_BIOSMART_PROXE_READER" => new BioSmartProxeReader(unit),
                "AX_BIOSMART_UNIPASS2" => new BioSmartUnipass2(unit),
                "AX_BIOSMART_PROXE_RELAY" => new BioSmartProxeRelay(unit),
                "AX_BIOSMART_PROXE_INPUT" => new BioSmartProxeInput(unit),
                "AX_BIOSMART4_IO_OUTPUT" => new BioSmart4Output(unit),
                "AX_BIOSMART_PROXE_IO_OUTPUT" => new BioSmartProxeOutput(unit),
                "AX_BIOSMART_UNIPASS2_PVWM" => new BioSmartPvwmReader(unit),
                "AX_BIOSMART_UNIPASS2_INPUT" => new BioSmartUnipass2Input(unit),
                "AX_BIOSMART_UNIPASS2_IO_OUTPUT" => new BioSmartUnipass2Output(unit),
                _ => throw new NotImplementedException("Create BioSmartObject not implemented for InternalType = " + unit.InternalType)
            };
        }
        
        /// <summary>
        /// The client's own serial becomes the child's parent serial, so the child points back at
        /// the device it came from. The index is passed on unchanged.
        /// </summary>
        public static BaseBioSmartInput CreateInput(BaseBioSmartSdkClient sdkClient, int index)
        {
            return sdkClient switch
            {
                BioSmartProxeSdkClient proxeClient => new BioSmartProxeInput(proxeClient, index, sdkClient.Serial),
                BioSmartUnipass2SdkClient unpass2Client => new BioSmartUnipass2Input(unpass2Client, index, sdkClient.Serial),
                _ => throw new NotImplementedException($"Create Input not implemented for InternalType = {sdkClient.Type}")
            };
        }
        
        public static BaseBioSmartOutput CreateOutput(BaseBioSmartSdkClient sdkClient, DeviceSDK.IOOut output, int index)
        {
            return sdkClient switch
            {
                BioSmart4SdkClient biosmart4Client => new BioSmart4Output(biosmart4Client, output, index, sdkClient.Serial),
                BioSmartProxeSdkClient proxeClient => new BioSmartProxeOutput(proxeClient, output, index, sdkClient.Serial),
                BioSmartUnipass2SdkClient unpass2Client => new BioSmartUnipass2Output(unpass2Client, output, index, sdkClient.Serial),
                _ => throw new NotImplementedException($"Create Output not implemented for InternalType = {sdkClient.Type}")
            };
        }
        
        /// <summary>
        /// Only Proxe clients have relays; every other client type throws.
        /// </summary>
        public static BaseBioSmartRelay CreateRelay(BaseBioSmartSdkClient sdkClient, int index)
        {
            if (sdkClient is BioSmartProxeSdkClient proxeClient)
            {
                return new BioSmartProxeRelay(proxeClient, index, sdkClient.Serial);
            }

            throw new NotImplementedException($"Create Relay not implemented for InternalType = {sdkClient.Type}");
        }
        
        public static BaseBioSmartReader CreateReader(BaseBioSmartSdkClient sdkClient, uint? serialNumberOfParent)
        {
            return sdkClient switch
            {
                BioSmart4SdkClient biosmart4Client => new BioSmart4Reader(biosmart4Client, serialNumberOfParent),
                BioSmartPvwmSdkClient pvwmClient => new BioSmartPvwmReader(pvwmClient, serialNumberOfParent),
                BioSmartRfidSdkClient rfidClient => new BioSmartProxeReader(rfidClient, serialNumberOfParent),
                _ => throw new NotImplementedException($"Create Reader not implemented for InternalType = {sdkClient.Type}")
            };
        }
        
        /// <summary>
        /// Identity is serial number plus InternalType, so address, port and state are ignored, and
        /// two objects with equal serials but different types stay distinct. GetHashCode uses the
        /// same two fields, so changing SerialNumber on an object already used as a set member or
        /// dictionary key makes it unfindable.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj == null) return false;

            return obj is BaseBioSmartObject other
                   && SerialNumber == other.SerialNumber
                   && InternalType == other.InternalType;
        }
        
        public override int GetHashCode()
        {
            return HashCode.Combine(SerialNumber, InternalType);
        }
        
        protected virtual void readPropertyFromSettings(IUnit unit)
        {
            // Numbers are stored as ints and narrowed here, for example a stored port of 8080
            // becomes ushort 8080.
            Address = unit.Settings.Get<string>("param_ip");
            Port = (ushort)unit.Settings.Get<int>("param_port");
            SerialNumber = (uint)unit.Settings.Get<int>("param_serial");
            DsdkType = (DeviceSDK.DSDKTypes)unit.Settings.Get<int>("param_dsdk_type");
            State = unit.Settings.Get<int>("param_state");
            // -1 is the no-parent sentinel: a stored 5 gives parent serial 5, and a stored -1
            // gives null.
            SerialNumberOfParent = unit.Settings.Get<int>("param_serial_of_parent") != -1 ? (uint)unit.Settings.Get<int>("param_serial_of_parent") : null;
            // Only exactly 1 turns sync on; 0, 2 or any other value leaves it off.
            SyncTimeOnStart = unit.Settings.Get<int>("param_sync_time_on_start") == 1;
        }

        public virtual Dictionary<string, object> ToIxrarenSettings()
        {
            // Keys and encodings mirror readPropertyFromSettings: numbers are widened to int, a
            // null parent is written as -1 and the flag as 1 or 0.
            var settings = new Dictionary<string, object>()
            {
                ["param_ip"] = Address,
                ["param_port"] = (int)Port,
                ["param_serial"] = (int)SerialNumber,
                ["param_serial_of_parent"] = SerialNumberOfParent == null ? -1 : (int)SerialNumberOfParent,
                ["param_dsdk_type"] = (int)DsdkType,
                ["param_state"] = State,
                ["param_sync_time_on_start"] = SyncTimeOnStart ? 1 : 0,
            };
            
            // Indexer assignment lets a subclass entry overwrite a base key of the same name,
            // where Add would throw.
            var sysParams = getSysParamsMapByPropertyName();
            foreach (var (propertyName, sysParamId) in sysParams)
            {
                settings[propertyName] = sysParamId;
            }

            return settings;
        }
    }
}
