/*
 * Builds an IPort asynchronously for the device that a signature identifies.
 */
using System.Threading.Tasks;

namespace Brivimex.NC.Port {

public interface IPortFactory {

	Task<IPort> Create(DeviceSignature signature);

}

}
