/*
 * Carries device-level packets over a StrelecConnection. Each request is wrapped by
 * DevicePacket.ToPacket and pushed with SEND_PACKET_SPI, and the answer is then polled with
 * GET_PACKET_SPI until a matching DevicePacket arrives. Connect must come first: it opens the
 * link, sends a group-addressed FIND_CONTROLLER and stores the replying node address in
 * DeviceAddress. _time records when the last exchange ended, so that consecutive calls are spaced
 * at least TIME ms apart. Busy or empty device buffers are retried with TIME_WAIT pauses, and any
 * other transport error is logged and rethrown.
 */
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Communication.Strelec;
using RunModule.talnemex_run.Communication.Utils;
using System;
using System.Threading;

namespace RunModule.talnemex_run.Communication.Device
{
    internal class DeviceConnection
    {
        /// <summary>
        /// Retry limit for both loops in SendAndRecive. A loop gives up once its miss counter
        /// exceeds 70, that is after 71 misses, which at TIME_WAIT = 20 ms is roughly 1.4 s plus
        /// transport time.
        /// </summary>
        const int COUNT_ERRORS = 70;
        const int TIME_WAIT = 20;
        /// <summary>
        /// Minimum spacing in ms between the end of one exchange (or of Connect) and the start of
        /// the next.
        /// </summary>
        const int TIME = 200;

        StrelecConnection _strelecConnection;
        /// <summary>
        /// Environment.TickCount taken when the last exchange finished, whether it succeeded or
        /// threw; it stays 0 until Connect.
        /// </summary>
        int _time;

        internal DeviceNodeAddress DeviceAddress { get; set; }

        public DeviceConnection(StrelecConnection strelecConnection)
        {
            _strelecConnection = strelecConnection;
            _time = 0;
            DeviceAddress = new DeviceNodeAddress(0, 0);
        }

        /// <summary>
        /// subnode selects the group address used for discovery. A reply whose address is not a
        /// node address throws InvalidPacket and leaves DeviceAddress unchanged.
        /// </summary>
        public void Connect(byte subnode)
		{
            _strelecConnection.Connect();
            // Stamping _time here makes the first FIND_CONTROLLER request wait the full TIME ms
            // after the link opens.
            _time = Environment.TickCount;

            var req = new DevicePacket();
            req.Command = Protocol.KSGCommand.FIND_CONTROLLER;
            req.Address = new DeviceGroupAddress(subnode, false);
            // Group requests accept any reply address in SendAndRecive, which lets the controller
            // answer with its own node address.
            var res = SendAndRecive(req);
            if (res.Address.Type != DeviceAbstractAddress.Types.Node)
            {
				CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "Connect", "InvalidPacket");
				throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
            }

            DeviceAddress = res.Address.AsNodeAddress;
			CSharpRunUtils.Logging.Info("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "Connect", "Success");
		}

        public void Disconnect()
		{
            _strelecConnection.Disconnect();
            // Resetting to node 0/0 restores the constructor's state.
            DeviceAddress = new DeviceNodeAddress(0, 0);
			CSharpRunUtils.Logging.Info("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "Disconnect", "Success");
        }

		public DevicePacket SendAndRecive(DevicePacket packet)
        {
            // Example: if the previous exchange ended 50 ms ago, delay is 50 and the thread sleeps
            // 150 ms; if 200 ms or more have passed, there is no sleep.
            var delay = Environment.TickCount - _time;
            if (delay < TIME)
            {
                Thread.Sleep(TIME - delay);
            }

			CSharpRunUtils.Logging.Verbose(() => { return $"{nameof(DeviceConnection)} : {_strelecConnection.ConnectionName} : {"Send"} : {"Packet"} : {packet}"; });

			var req = packet.ToPacket();
            Packet res = null;
            int err_count = 0;
            // Phase one hands the request to the transport. Only the OverflowBuffer protocol error
            // is retried; every other StrelecConnectionException is rethrown after stamping _time.
            while (res == null)
            {
                try
                {
                    res = _strelecConnection.SendAndRecive(req);
                }
                catch (StrelecConnectionException ex)
                {
                    if (ex.Error != StrelecConnectionException.Errors.ProtocolError
                        || ex.ProtocolError != StrelecConnectionException.ProtocolErrors.OverflowBuffer)
                    {
                        _time = Environment.TickCount;
						CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", ex.Message);
						throw;
                    }

                    err_count++;
                    if (err_count > COUNT_ERRORS)
                    {
                        _time = Environment.TickCount;
						CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", "SendTimeout");
						throw new DeviceConnectionException(DeviceConnectionException.Errors.SendTimeout);
                    }
                }

                // This pause also runs once after a successful send, before polling starts.
                Thread.Sleep(TIME_WAIT);
            }

            // Phase two polls for the reply with a bare GET_PACKET_SPI command that carries no
            // data.
            req = new Packet();
            req.Command = Protocol.Command.GET_PACKET_SPI;

            res = null;
            err_count = 0;
            // Each miss below increments err_count: NoPacketsBuffer, empty data, flag bit 4 clear,
            // an unparsable packet, or a packet from another address. After 71 misses, control
            // falls through to ReciveTimeout.
            while (err_count <= COUNT_ERRORS)
            {
                Thread.Sleep(TIME_WAIT);
                try
                {
                    res = _strelecConnection.SendAndRecive(req);
                }
                catch (StrelecConnectionException ex)
                {
                    if (ex.Error != StrelecConnectionException.Errors.ProtocolError
                        || ex.ProtocolError != StrelecConnectionException.ProtocolErrors.NoPacketsBuffer)
                    {
                        _time = Environment.TickCount;
						CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", ex.Message);
						throw;
                    }

                    err_count++;
                    continue;
                }

                if (res.Data.Count < 1)
                {
                    err_count++;
                    continue;
                }

                // Byte 0 of the polled reply is a status byte that is read bit by bit.
                var ds = new DataExecuter(res.Data[0]);

                // Bit 7 clear means the device reported an error. Its low seven bits become the
                // code carried by DeviceConnectionException; for example 0x10 gives 16, which
                // Message maps to SendErrorDevice.
                if (!ds.GetBool(0, 7))
                {
                    _time = Environment.TickCount;
                    var errCode = ds.GetByte(0, 6, 7);
					CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3} {4}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", "ProtocolError", errCode);
					throw new DeviceConnectionException(DeviceConnectionException.Errors.ProtocolError, errCode);
                }

                ds.GetByte(0, 1, 2);
                // Bit 4 clear is treated as no packet ready yet, and the loop polls again.
                if (!ds.GetBool(0, 4))
                {
                    err_count++;
                    continue;
                }

                // FromPacket returns null for short or flagged packets; these count as misses
                // rather than errors.
                var devPack = DevicePacket.FromPacket(res);
                if (devPack == null)
                {
                    err_count++;
                    continue;
                }

                // A request sent to a group address takes the first valid reply, whatever address
                // it carries.
                if (packet.Address.Type == DeviceAbstractAddress.Types.Group)
                {
                    _time = Environment.TickCount;
					CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3} : {4}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "Recive", "Packet", devPack);
					CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", "Success");
					return devPack;
                }

                // For node, tag and neuron-id requests, replies whose address does not Equals the
                // request address are discarded as misses, so only an answer from the addressed
                // device is returned.
                if (!devPack.Address.Equals(packet.Address))
                {
                    err_count++;
                    continue;
                }

                _time = Environment.TickCount;
				CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3} : {4}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "Recive", "Packet", devPack);
				CSharpRunUtils.Logging.Verbose("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", "Success");
				return devPack;
            }

            // Reached only after 71 misses in the polling loop.
            _time = Environment.TickCount;
			CSharpRunUtils.Logging.Error("{0} : {1} : {2} : {3}", nameof(DeviceConnection), _strelecConnection.ConnectionName, "SendAndRecive", "ReciveTimeout");
			throw new DeviceConnectionException(DeviceConnectionException.Errors.ReciveTimeout);
        }
    }
}
