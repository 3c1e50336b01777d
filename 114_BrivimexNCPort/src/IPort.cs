/*
 * Contract for a device port: connect, disconnect and send commands made of a byte code and an
 * optional payload, while reporting state changes and received events through async handlers.
 */
using System;
using System.Threading.Tasks;

namespace Brivimex.NC.Port {

	
public interface IPort : IDisposable {
	
	AsyncEventHandler<PortState> ConnectRequested { get; set; }
	
	
	AsyncEventHandler<PortEvent> EventReceived { get; set; }


	AsyncEventHandler<ChangedValue<PortState>> StateChanged { get; set; }
	

	DeviceSignature DeviceSignature { get; }

	PortState State { get; }
	
	
	Task Connect();

	Task Disconnect();
	

	Task<bool> CommandSend(byte code, byte[] data = null);

}
	
	
}
