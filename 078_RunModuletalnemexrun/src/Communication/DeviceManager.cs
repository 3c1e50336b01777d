/*
 * Translates requests for one device subsystem into DevicePackets sent over a single
 * DeviceConnection. It reads event counters, event records, partition, group-output and unit
 * states from device memory, and issues partition, group-output and per-unit commands. Each public
 * method builds a packet with a private build helper, makes one or more SendAndRecive round trips,
 * and passes the reply to a parse helper that checks its length and echoed header before
 * extracting data. Fields are packed by DataBuilder and unpacked by DataExecuter with the same
 * most-significant-bit-first order, so every builder and its parser must agree on field positions
 * and widths.
 */
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using RunModule.talnemex_run.Communication.Strelec;
using RunModule.talnemex_run.Communication.Utils;
using RunModule.talnemex_run.Event;
using RunModule.talnemex_run.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using RunModule.talnemex_run.Communication.Device;

namespace RunModule.talnemex_run.Communication
{
    /// <summary>
    /// The connection, subnode, user and password are assigned only in the constructor, so an
    /// instance serves one connection and one set of credentials for its whole life.
    /// </summary>
    internal class DeviceManager
    {
        /// <summary>
        /// Virtual or physical device connection.
        /// </summary>
        private DeviceConnection _deviceConnection;
        /// <summary>
        /// Сетевой адрес подсистемы.
        /// </summary>
        private byte _subnode;
        /// <summary>
        /// User number
        /// </summary>
        private short _user;
        /// <summary>
        /// User password
        /// </summary>
        private string _password;
        /// <summary>
        /// The device address to temporary usage of application
        /// </summary>
        internal DeviceNodeAddress DeviceAddress
        {
            get
            {
                // This is read on every call, so packets always target whatever address the
                // connection reports at that moment.
                return _deviceConnection.DeviceAddress;
            }
        }

        /// <summary>
        /// Only the connection is checked here. The password is checked later by checkPassword when
        /// a partition or group-output packet is built, so a bad password shows up as an
        /// ArgumentException from those commands rather than from the constructor.
        /// </summary>
        public DeviceManager(DeviceConnection deviceConnection, byte subnode, short user, string password)
        {
            if (deviceConnection == null)
            {
                throw new ArgumentNullException("deviceConnection");
            }
            _deviceConnection = deviceConnection;
            _subnode = subnode;
            _user = user;
            _password = password;
        }

        #region Connection

        /// <summary>
        /// Connect to device. Creates device connection manager.
        /// </summary>
        public void Connect()
        {
            // _subnode is used only here. Command packets take the subnode from the connection's
            // DeviceAddress instead.
            _deviceConnection.Connect(_subnode);
        }
        /// <summary>
        /// Disconnect from device. Closes device connection manager.
        /// </summary>
        public void Disconnect()
        {
            _deviceConnection.Disconnect();
        }

        #endregion

        #region Monitoring

        /// <summary>
        /// Read number of last event.
        /// </summary>
        /// <returns>The event number.</returns>
        /// <exception cref="DeviceConnectionException"/>
        public int ReadEventNumber()
        {
            // Reads two bytes at address 3 of memory that is neither ROM nor external.
            var memoryInfoList = DeviceMemoryInfo.Create(false, false, 3, 2);
            var request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
            var response = _deviceConnection.SendAndRecive(request);
            var data = parseReadMemory(response, memoryInfoList);
            // The two bytes are little-endian, and only the low 12 bits are kept, giving 0..4095.
            // For bytes 0x34, 0x12 the value 0x1234 masks to 0x234, which is 564. This is the same
            // 12-bit wrap that ReadEvents applies to sequence numbers.
            return ((data[0][1] << 8 | data[0][0]) & 0xFFF);
        }

        /// <summary>
        /// Read event(s) from device memory.
        /// </summary>
        /// <param name="firstNumber">First seq number of event.</param>
        /// <param name="count">Count of events to read.</param>
        /// <returns>List of events.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Argument count less then 1 or greater then 2.</exception>
        /// <exception cref="DeviceConnectionException"/>
        public List<StrelecEvent> ReadEvents(int firstNumber, int count)
        {
            // All requested events travel in one request, so at most two are read per call.
            if (count < 1 || count > 2)
            {
                throw new ArgumentOutOfRangeException("count", "The value of count should be from 1 to 2");
            }

            var result = new List<StrelecEvent>();
            var memoryInfoList = new List<DeviceMemoryInfo>();
            for (int i = 0; i < count; i++)
            {
                // Each event is a 16-byte record in external ROM, and the sequence number wraps at
                // 4096. For example, firstNumber 4095 with count 2 reads address 65520 and then
                // address 0.
                int address = ((firstNumber + i) & 0xFFF) * 16;
                memoryInfoList.Add(new DeviceMemoryInfo(true, true, address, 16));
            }

            var request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
            var response = _deviceConnection.SendAndRecive(request);
            var data = parseReadMemory(response, memoryInfoList);

            foreach (var arr in data)
            {
                // Parsed events are returned in the same order as the memory blocks were
                // requested.
                result.Add(StrelecEventParser.Parse(arr));
            }

            return result;
        }

        /// <summary>
        /// Read states of all subsystem's partitions.
        /// </summary>
        /// <returns>Bit matrix of partitions states.</returns>
        /// <exception cref="DeviceConnectionException"/>
        public List<List<byte>> ReadPartitionsStates()
        {
            var partitionRows = new List<List<byte>>();

            //Read states of all partitions, 14 partitions x 64 bytes
            for (int i = 0; i < 14; i++)
            {
                // Each row collects the 64 bytes of one block before rotation.
                var partitionState = new List<byte>(64);
                for (int j = 0; j < 2; j++)
                {
                    // Each row is fetched as two 32-byte halves, one round trip each, so this
                    // method makes 28 requests. Row i, half j starts at 512 + 64*i + 32*j; for
                    // example, row 1's second half starts at 608. Together the reads cover
                    // addresses 512 to 1407.
                    var memoryInfoList = DeviceMemoryInfo.Create(false, false, 512 + 64 * i + 32 * j, 32);
                    var request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
                    var response = _deviceConnection.SendAndRecive(request);
                    partitionState.AddRange(parseReadMemory(response, memoryInfoList)[0]);
                }
                // Row order matters because rotateMatrix turns row index i into bit i of each
                // output entry. The 14 rows of 64 bytes become 512 entries of 2 bytes each.
                partitionRows.Add(partitionState);
            }

            //Rotating the matrix
            return rotateMatrix(partitionRows);
        }

        /// <summary>
        /// Read states of group outputs of the subsystem.
        /// </summary>
        /// <returns>Bit matrix of outputs.</returns>
        /// <exception cref="DeviceConnectionException"/>
        public List<List<byte>> ReadGroupOutputsStates()
        {
            var states = new List<List<byte>>();
            var memoryInfoList = new List<DeviceMemoryInfo>();

            // Six 8-byte blocks are read: one at address 5 and five consecutive blocks from 2176
            // to 2215. The first request carries four of them and the second carries two.
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 5, 8));
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 2176, 8));
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 2184, 8));
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 2192, 8));

            var request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
            var response = _deviceConnection.SendAndRecive(request);
            // Blocks come back in memoryInfoList order, which fixes their row order in the matrix.
            states.AddRange(parseReadMemory(response, memoryInfoList));

            // The list is reused for the second request. parseReadMemory has already finished with
            // it, and the second parse needs exactly the second set of descriptors.
            memoryInfoList.Clear();
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 2200, 8));
            memoryInfoList.Add(new DeviceMemoryInfo(false, false, 2208, 8));

            request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
            response = _deviceConnection.SendAndRecive(request);
            states.AddRange(parseReadMemory(response, memoryInfoList));

            // Six rows of 8 bytes rotate into 64 entries of one byte each. In each entry, bits 0
            // to 5 come from the blocks in the order read, so bit 0 is from address 5.
            return rotateMatrix(states);
        }

        #endregion


        #region Management commands

        /// <summary>
        /// Partition management command.
        /// </summary>
        /// <param name="isGroup">Need send command to group if true. To part if false.</param>
        /// <param name="numbers">Number or list of numbers of parts or groups.</param>
        /// <param name="command">Command.</param>
        /// <param name="error">Out error status.</param>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementPartition(bool isGroup, List<short> numbers, PartitionCommand command, out int error)
        {
            // The packet goes to the subnode's group address. The builder checks the password and
            // can throw ArgumentException before anything is sent. numbers gets no count check
            // here, unlike in GetPartitionsStates.
            var request = buildManagementPartition(_deviceConnection.DeviceAddress.Subnode, isGroup, numbers, command, _user, _password);
            var response = _deviceConnection.SendAndRecive(request);
            // error receives the top four bits of the first reply byte, in the range 0..15.
            // parseGetPartitionsStates treats only 0 as success.
            parseManagementCommand(response, out error);
        }

        /// <summary>
        /// Device management command.
        /// </summary>
        /// <param name="command">Command.</param>
        /// <param name="logicAddress">Device address</param>
        /// <param name="param">Command parameter.</param>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementAddrDevice(AddrDeviceCommand command, ushort logicAddress, byte param)
        {
            // The packet uses the connection's address. The reply is not inspected, so only
            // exceptions from SendAndRecive reach the caller.
            var request = buildManagementAddrDevice(_deviceConnection.DeviceAddress, command, logicAddress, param);
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Gets a state of partitions from device.
        /// </summary>
        /// <param name="numbers">Array of numbers of partitions.</param>
        /// <param name="error">Out error status.</param>
        /// <returns>List of partitions states. Item - partition state of two bytes.</returns>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DeviceConnectionException"/>
        public List<List<byte>> GetPartitionsStates(List<short> numbers, out int error)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers");
            }
            // The 16-item limit is enforced before the packet is built. An empty list is rejected
            // as well.
            if (numbers.Count < 1 || numbers.Count > 16)
            {
                throw new ArgumentException("The value of numbers.Count should be from 1 to 16", "numbers");
            }
            // The state query reuses the partition command format, with GetState as the command
            // and the group flag cleared.
            var request = buildManagementPartition(_deviceConnection.DeviceAddress.Subnode, false, numbers, PartitionCommand.GetState,
                _user, _password);
            var response = _deviceConnection.SendAndRecive(request);
            // The count is passed on so the parser can check that the reply holds exactly two
            // bytes per requested partition.
            return parseGetPartitionsStates(response, numbers.Count, out error);
        }

        /// <summary>
        /// Group output management command.
        /// </summary>
        /// <param name="numbers">List of outputs numbers.</param>
        /// <param name="command">Command.</param>
        /// <param name="error">Output packet error.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="ArgumentException"/>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementGroupOutput(List<byte> numbers, GroupOutputsCommand command, out int error)
        {
            if (numbers == null)
            {
                throw new ArgumentNullException("numbers");
            }
            // Accepts 1 to 16 output numbers. Each one becomes a single byte in the packet.
            if (numbers.Count < 1 || numbers.Count > 16)
            {
                throw new ArgumentException("The value of numbers.Count should be from 1 to 16", "numbers");
            }
            // The builder checks the password and can throw ArgumentException before anything is
            // sent.
            var request = buildManagementGroupOutputs(_deviceConnection.DeviceAddress.Subnode, numbers, command,
                _user, _password);
            var response = _deviceConnection.SendAndRecive(request);
            parseManagementCommand(response, out error);
        }

        #endregion

        #region Other commands

        /// <summary>
        /// Read state of units from device memmory.
        /// </summary>
        /// <param name="addresses">List of units logic addresses.</param>
        /// <returns>Response data. List of units state. Item 0 - State ([0]),
        /// Item 1 - State ([1]).</returns>
        /// <exception cref="ArgumentNullException">addresses is null.</exception>
        /// <exception cref="ArgumentException">addresses.Count less then 1 or greater then 8.</exception>
        /// <exception cref="DeviceConnectionException"/>
        public List<List<byte>> ReadDevicesStates(List<ushort> addresses)
        {
            if (addresses == null)
            {
                throw new ArgumentNullException("addresses");
            }
            // All units are read in one request, so the list must hold 1 to 8 addresses.
            if (addresses.Count < 1 || addresses.Count > 8)
            {
                throw new ArgumentException("The value of addresses.Count should be from 1 to 8", "addresses");
            }
            var memoryInfoList = new List<DeviceMemoryInfo>();
            foreach (ushort addr in addresses)
            {
                // Each unit's state is 2 bytes at its logic address times 5, in external memory
                // that is not ROM. Address 10 reads bytes 50 and 51. The largest ushort gives
                // 327675, which fits in the 21-bit address field.
                memoryInfoList.Add(new DeviceMemoryInfo(false, true, addr * 5, 2));
            }

            var request = buildReadMemory(_deviceConnection.DeviceAddress, memoryInfoList);
            var response = _deviceConnection.SendAndRecive(request);
            // Returns one 2-byte list per address, in input order.
            return parseReadMemory(response, memoryInfoList);
        }

        /// <summary>
        /// Wink command. Lights green LED.
        /// </summary>
        /// <param name="deviceNodeAddress">Device address (wildcard not supported).</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="DeviceConnectionException"/>
        public void Wink(DeviceNodeAddress deviceNodeAddress)
        {
            if (deviceNodeAddress == null)
            {
                throw new ArgumentNullException("deviceNodeAddress");
            }
            // The wink packet has no data. Its target comes from the argument, not from the
            // connection.
            var request = buildWink(deviceNodeAddress);
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Set time and date.
        /// </summary>
        /// <param name="deviceNodeAddress">Device address (wildcard not supported).</param>
        /// <param name="dateTime">Date and time.</param>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="DeviceConnectionException"/>
        public void SetTime(DeviceNodeAddress deviceNodeAddress, DateTime dateTime)
        {
            if (deviceNodeAddress == null)
            {
                throw new ArgumentNullException("deviceNodeAddress");
            }
            // The target is the given address, not the connection's address. The reply is not
            // inspected.
            var request = buildSetTime(deviceNodeAddress, dateTime);
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Turn on/off LED command.
        /// </summary>
        /// <param name="laddress">Unit logic address.</param>
        /// <param name="green">Green LED turns on if true.</param>
        /// <param name="red">Red LED turns on if true.</param>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementLed(ushort laddress, bool green, bool red)
        {
            // The param byte uses bit 0 for red and bit 1 for green. Both on gives 0x03, and both
            // off gives 0x00.
            var request = buildManagementAddrDevice(_deviceConnection.DeviceAddress, AddrDeviceCommand.LED, laddress,
                (byte)((red ? 0x01 : 0x00) | (green ? 0x02 : 0x00)));
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Bypass on/off unit command.
        /// </summary>
        /// <param name="laddress">Unit logic address.</param>
        /// <param name="isBypass">Bypass on or off.</param>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementBypass(ushort laddress, bool isBypass)
        {
            // The bypass flag is inverted on the wire: true sends 0x00 and false sends 0x01.
            var request = buildManagementAddrDevice(_deviceConnection.DeviceAddress, AddrDeviceCommand.Bypass, laddress,
                (byte)(isBypass ? 0x00 : 0x01));
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Reset unit command.
        /// </summary>
        /// <param name="laddress">Unit logic address.</param>
        /// <seealso cref="ManagementAddrDevice"/>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementReset(ushort laddress)
        {
            // Reset takes no parameter, so param is sent as 0.
            var request = buildManagementAddrDevice(_deviceConnection.DeviceAddress, AddrDeviceCommand.Reset, laddress, 0);
            _deviceConnection.SendAndRecive(request);
        }

        /// <summary>
        /// Test unit command.
        /// </summary>
        /// <param name="laddress">Unit logic address.</param>
        /// <seealso cref="ManagementAddrDevice"/>
        /// <exception cref="DeviceConnectionException"/>
        public void ManagementTest(ushort laddress)
        {
            // Test takes no parameter, so param is sent as 0.
            var request = buildManagementAddrDevice(_deviceConnection.DeviceAddress, AddrDeviceCommand.Test, laddress, 0);
            _deviceConnection.SendAndRecive(request);
        }
        #endregion

        #region Helper

        /// <summary>
        /// Describes one memory read: a ROM flag, an external flag, a 21-bit address and a size of
        /// 1 to 64 bytes. The same list that builds a request must be given unchanged to
        /// parseReadMemory, which checks the reply against it item by item.
        /// </summary>
        private class DeviceMemoryInfo
        {
            internal bool IsRom { get; private set; }
            internal bool IsExternal { get; private set; }
            internal int Address { get; private set; }
            internal byte Size { get; private set; }

            public DeviceMemoryInfo(bool isRom, bool isExternal, int address, byte size)
            {
                IsRom = isRom;
                IsExternal = isExternal;
                Address = address;
                Size = size;
            }

            /// <summary>
            /// Wraps a single descriptor in a list for requests that read only one block.
            /// </summary>
            public static List<DeviceMemoryInfo> Create(bool isRom, bool isExternal, int address, byte size)
            {
                return new List<DeviceMemoryInfo>() { new DeviceMemoryInfo(isRom, isExternal, address, size) };
            }
        }

        /// <summary>
        /// Writes a 4-byte header per descriptor. For example, ROM, external, address 16 and size
        /// 16 encode as A0 00 10 0F: bit 7 is ROM, bit 5 is external, then 21 address bits, two
        /// zero bits, and size-1 in six bits.
        /// </summary>
        private static DevicePacket buildReadMemory(DeviceNodeAddress address, List<DeviceMemoryInfo> memoryInfoList)
        {
            var result = new DevicePacket();
            result.Command = Protocol.KSGCommand.READ_MEMORY;
            result.Address = address;

            var data = new DataBuilder();
            for (int i = 0; i < memoryInfoList.Count; i++)
            {
                data.AddBool(memoryInfoList[i].IsRom);
                // Bit 6 is always written as 0, and parseReadMemory does not check it in the
                // reply.
                data.AddBool(false);
                data.AddBool(memoryInfoList[i].IsExternal);
                data.AddInt(memoryInfoList[i].Address, 21);
                data.AddByte(0, 2);
                // The size is written as size-1 in six bits, so a size of 64 encodes as 63 and no
                // block can be larger than 64 bytes.
                data.AddInt(memoryInfoList[i].Size - 1, 6);
            }
            result.Data.AddRange(data.ToList());

            return result;
        }
        private static List<List<byte>> parseReadMemory(DevicePacket packet, List<DeviceMemoryInfo> memoryInfoList)
        {
            // The reply must echo each 4-byte header followed by that block's data. For two
            // 16-byte event reads the expected length is 4*2 + 32 = 40 bytes. Any other length is
            // treated as InvalidPacket.
            if (packet.Data.Count != 4 * memoryInfoList.Count + memoryInfoList.Sum(x => x.Size))
            {
                throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
            }

            var resultStatus = new List<List<byte>>();
            var data = new DataExecuter(packet.Data);
            
            int offset = 0;
            foreach (var item in memoryInfoList)
            {
                // The echoed header is read at the same bit positions the builder wrote them. ROM
                // is bit 7, external is bit 5, the address runs 21 bits from bit 4 of the first
                // byte, and size-1 sits in the low six bits of the fourth byte.
                if (data.GetBool(offset, 7) != item.IsRom)
                {
                    throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
                }
                if (data.GetBool(offset, 5) != item.IsExternal)
                {
                    throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
                }
                if (data.GetInt(offset, 4, 21) != item.Address)
                {
                    throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
                }
                int size = data.GetByte(offset + 3, 5, 6) + 1;
                if (size != item.Size)
                {
                    throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
                }

                // The data follows its header, and the offset skips both to reach the next echoed
                // block.
                resultStatus.Add(data.GetBytes(offset + 4, size));
                offset += size + 4;
            }

            return resultStatus;
        }

        /// <summary>
        /// Transposes a bit matrix. For input column col and bit m from 0 to 7, it builds output
        /// row col*8+m, whose bit k is bit m of input row k, packed eight per byte with the lowest
        /// bit first. It needs at least one row, and every row must be at least as long as the
        /// first. Example: if data[3][0] is 0x04, then output row 2 has bit 3 of its first byte
        /// set.
        /// </summary>
        private static List<List<byte>> rotateMatrix(List<List<byte>> data)
        {
            var resultData = new List<List<byte>>();

            for (int col = 0; col < data[0].Count; col++)
            {
                for (int m = 0; m < 8; m++)
                {
                    var outputRow = new List<byte>();
                    int mask = 1 << m;
                    int packedByte = 0;
                    int row = 0;
                    int pos = 0;
                    do
                    {
                        if ((data[row][col] & mask) == mask)
                        {
                            packedByte |= (1 << pos);
                        }
                        row++;
                        pos++;
                        // A byte is flushed after eight rows or after the last row. With 14 rows
                        // this happens after rows 8 and 14, giving 2 bytes, and the unused high
                        // bits of the last byte stay zero.
                        if (pos >= 8 || row >= data.Count)
                        {
                            outputRow.Add((byte)packedByte);
                            packedByte = 0;
                            pos = 0;
                        }
                    }
                    while (row < data.Count);

                    resultData.Add(outputRow);
                }
            }
            return resultData;
        }

        /// <summary>
        /// Manage partition packet
        /// </summary>
        /// <exception cref="ArgumentException">Password is incorrect.</exception>
        public static DevicePacket buildManagementPartition(byte subnode, bool isGroup, List<short> numbers, PartitionCommand command, short user, string password)
        {
            // Runs before the packet is built, so an invalid password sends nothing.
            if (!checkPassword(password))
            {
                throw new ArgumentException("password");
            }
            var result = new DevicePacket();
            result.Command = Protocol.KSGCommand.MANAGEMENT_PARTITION;
            // Partition commands go to the subnode's group address with the flag set, not to the
            // connection's own address.
            result.Address = new DeviceGroupAddress(subnode, true);

            var data = new DataBuilder();
            // The first data byte holds: bit 7 set to 1, bits 6 to 4 the password length, bit 3
            // the group flag, and bits 2 to 0 the command. Password "1234" with a part target and
            // Disarm gives 1 100 0 001, which is 0xC1.
            data.AddBool(true);
            data.AddInt(password.Length, 3);
            data.AddBool(isGroup);
            data.AddByte((byte)command, 3);
            foreach (var number in numbers)
            {
                // Each number is sent as two bytes, low byte first, because an 8-bit AddInt keeps
                // only the low 8 bits. For example, 300 becomes 0x2C then 0x01.
                data.AddInt(number, 8);
                data.AddInt(number >> 8, 8);
            }
            // The user number uses the same two-byte, low-byte-first layout.
            data.AddInt(user, 8);
            data.AddInt(user >> 8, 8);
            for (int i = 0; i < password.Length; i++)
            {
                // Each password digit takes its own byte as a numeric value, so "1234" becomes 01
                // 02 03 04. The data totals 1 + 2*numbers + 2 + password length bytes.
                data.AddByte(byte.Parse(password.Substring(i, 1)), 8);
            }
            result.Data.AddRange(data.ToList());

            return result;
        }
        public static void parseManagementCommand(DevicePacket packet, out int error)
        {
            if (packet.Data.Count < 1)
            {
                throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
            }

            var data = new DataExecuter(packet.Data[0]);
            // The error code is the top four bits of the first reply byte. Any further reply bytes
            // are ignored.
            error = data.GetByte(0, 7, 4);
        }

        /// <summary>
        /// Parses the response packet got partitions state.
        /// </summary>
        /// <param name="packet">Response packet.</param>
        /// <param name="count">Count of partitions.</param>
        /// <returns>List of states. Item - state, list of two bytes.</returns>
        /// <exception cref="DeviceConnectionException"/>
        public static List<List<byte>> parseGetPartitionsStates(DevicePacket packet, int count, out int error)
        {
            if (packet.Data.Count < 1)
            {
                throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
            }

            var headerByte = new DataExecuter(packet.Data[0]);
            error = headerByte.GetByte(0, 7, 4);

            var resultStatus = new List<List<byte>>();
            // When the error is non-zero, an empty list is returned without checking the reply
            // length.
            if (error != 0)
            {
                return resultStatus;
            }
            // A successful reply is one header byte plus two bytes per partition, so 3 partitions
            // need exactly 7 bytes.
            if (packet.Data.Count != 1 + count * 2)
            {
                throw new DeviceConnectionException(DeviceConnectionException.Errors.InvalidPacket);
            }

            resultStatus = new List<List<byte>>(count);
            // Byte pairs are taken in order, so each result lines up with the requested numbers.
            for (int i = 1; i < packet.Data.Count; i += 2)
            {
                resultStatus.Add(new List<byte>() { packet.Data[i], packet.Data[i + 1] });
            }

            return resultStatus;
        }

        /// <summary>
        /// Builds an address device packet
        /// </summary>
        public static DevicePacket buildManagementAddrDevice(DeviceNodeAddress address, AddrDeviceCommand command, ushort laddress, byte param)
        {
            var result = new DevicePacket()
            {
                Command = Protocol.KSGCommand.MANAGEMENT_ADDR_DEVICES,
                Address = address
            };

            var data = new DataBuilder();
            // Four bytes are sent: command, param, then the logic address low byte first. For
            // example, address 0x1234 is sent as 0x34 then 0x12.
            data.AddByte((byte)command, 8);
            data.AddByte(param, 8);
            data.AddByte((byte)(laddress & 0xFF), 8);
            data.AddByte((byte)((laddress >> 8) & 0xFF), 8);
            result.Data.AddRange(data.ToList());

            return result;
        }

        /// <summary>
        /// Build a packet of group output management command.
        /// </summary>
        /// <exception cref="ArgumentException">Password is incorrect.</exception>
        private static DevicePacket buildManagementGroupOutputs(byte subnode, List<byte> numbers, GroupOutputsCommand command,
            short user, string password)
        {
            if (!checkPassword(password))
            {
                throw new ArgumentException("password");
            }

            var result = new DevicePacket();
            result.Command = Protocol.KSGCommand.MANAGEMENT_GROUP_OUTPUTS;
            // Uses the same group addressing and header layout as partition commands.
            result.Address = new DeviceGroupAddress(subnode, true);

            var data = new DataBuilder();
            data.AddBool(true);
            data.AddInt(password.Length, 3);
            // The group flag is always cleared in this packet.
            data.AddBool(false);
            data.AddByte((byte)command, 3);
            foreach (var num in numbers)
            {
                // Each output number is a single full byte, whereas partition numbers take two
                // bytes each.
                data.AddByte(num);
            }
            data.AddInt(user, 8);
            data.AddInt(user >> 8, 8);
            for (int i = 0; i < password.Length; i++)
            {
                // Each password digit takes its own byte as a numeric value, as in the partition
                // packet.
                data.AddByte(byte.Parse(password.Substring(i, 1)));
            }
            result.Data.AddRange(data.ToList());

            return result;
        }

        /// <summary>
        /// Build a wink packet.
        /// </summary>
        /// <param name="address">Device address.</param>
        private static DevicePacket buildWink(DeviceNodeAddress address)
        {
            // A wink packet carries only the command and the address, with an empty data list.
            var result = new DevicePacket()
            {
                Command = Protocol.KSGCommand.WINK,
                Address = address
            };
            return result;
        }

        /// <summary>
        /// Build a packet for set date and time.
        /// </summary>
        /// <param name="deviceNodeAddress">Device address.</param>
        /// <param name="time">Date and time.</param>
        private static DevicePacket buildSetTime(DeviceNodeAddress deviceNodeAddress, DateTime time)
        {
            var result = new DevicePacket()
            {
                Command = Protocol.KSGCommand.SET_TIME,
                Address = deviceNodeAddress,
                Data = { (byte)(time.Year % 100), (byte)(time.Month - 1), (byte)(time.Day - 1), (byte)time.Hour,
                         (byte)time.Minute, (byte)time.Second }
            };
            return result;
        }

        /// <summary>
        /// Checks that the password is valid. Correct: string with digits, length - up to 6.
        /// </summary>
        private static bool checkPassword(string password)
        {
            // A password fails if it is null, longer than 6 characters, or contains any non-digit.
            // The 6-character limit keeps its length within the 3-bit field of the command header.
            return password != null && password.Length <= 6 && password.All(x => char.IsDigit(x));
        }

        #endregion

        #region Internal enums
        /// <summary>
        /// Each value is sent as a whole byte in the first data byte of the address-device packet.
        /// CDAnswer jumps to 0x0F.
        /// </summary>
        internal enum AddrDeviceCommand : byte
        {
            Bypass = 0,
            Threshold,
            Test,
            LED,
            Reset,
            CDAnswer = 0x0F
        }

        /// <summary>
        /// These values go into the 3-bit command field of the group-output header.
        /// </summary>
        internal enum GroupOutputsCommand : byte
        {
            Deactivate = 0,
            Activate = 1,
            StopAllRelay = 2,
            StartAllRelay = 3
        }

        /// <summary>
        /// The values run from 0 to 5 and fit the 3-bit command field. GetState is used by
        /// GetPartitionsStates.
        /// </summary>
        internal enum PartitionCommand : byte
        {
            Arm = 0,
            Disarm,
            Reset,
            Rearm,
            DisarmDuress,
            GetState
        }
        #endregion
    }
}
