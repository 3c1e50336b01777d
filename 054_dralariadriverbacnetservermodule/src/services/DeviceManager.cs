/*
 * Keeps an in-memory view of the BACnet device and its binary inputs, keyed by instance number,
 * and lists them as BACnet object ids. Initialize must run first to fill the table; later state
 * changes replace the stored records and never add instances.
 */
using dralaria.driver.bacnet_server.module.consts;
using dralaria.driver.bacnet_server.module.models;
using Microsoft.Extensions.Logging;
using System.IO.BACnet;

namespace dralaria.driver.bacnet_server.module.services;

public class DeviceManager(Microsoft.Extensions.Logging.ILogger<DeviceManager> logger)
{
  private readonly Microsoft.Extensions.Logging.ILogger _logger = logger;
  private readonly Dictionary<uint, BinaryInputState> _binaryInputs = [];

  public uint DeviceId;
  public string DeviceName;
  public int Count;

  /// <summary>
  /// Rebuilds the table with instances 1 through count, all offline. A count of zero or less leaves
  /// it empty, and a blank name falls back to the default device name.
  /// </summary>
  public void Initialize(uint deviceId, string deviceName, int count)
  {
    DeviceId = deviceId;
    DeviceName = string.IsNullOrWhiteSpace(deviceName) ? "BACnet DEVICE OBJECT" : deviceName.Trim();
    Count = count;

    _binaryInputs.Clear();
    for (uint i = 1; i <= count; i++)
    {
      _binaryInputs[i] = new BinaryInputState(i, $"BINARY INPUT{i}", false);
    }

    _logger.LogTrace(DriverConst.LOG_ID, "Device manager initialized for device {deviceId}", DeviceId);
  }

  public bool TryGetBinaryInput(uint instance, out BinaryInputState binaryInput) =>
      _binaryInputs.TryGetValue(instance, out binaryInput);

  /// <summary>
  /// The device object always comes first, followed by one binary input per stored instance, so a
  /// count of 3 returns four ids.
  /// </summary>
  public List<BacnetObjectId> GetObjectList()
  {
    List<BacnetObjectId> result =
    [
        new(BacnetObjectTypes.OBJECT_DEVICE, DeviceId)
    ];

    foreach (uint instance in _binaryInputs.Keys)
    {
      result.Add(new(BacnetObjectTypes.OBJECT_BINARY_INPUT, instance));
    }

    _logger.LogDebug("GetObjectList: returning {Count} objects (Device + {BinaryInputs} binary inputs)",
        result.Count, _binaryInputs.Count);

    return result;
  }

  /// <summary>
  /// An unknown instance is ignored without logging, and a known one is replaced by a copy with
  /// only IsOnline changed.
  /// </summary>
  public void SetBinaryInputState(uint instance, bool isOnline)
  {
    if (_binaryInputs.TryGetValue(instance, out BinaryInputState bi))
    {
      _binaryInputs[instance] =
          bi with
          {
            IsOnline = isOnline
          };

      _logger.LogDebug("Binary input {Instance} set to {State}", instance, isOnline ? "ONLINE" : "OFFLINE");
    }
  }
}
