// Stand-in for the BACnet library's device storage (see BACnet.csproj): the type a module keeps a field of; no
// module of this project serves objects from it.
namespace System.IO.BACnet.Storage;

public class DeviceStorage
{
}
