/*
 * Groups the byte constants of the wire protocol: general and KSG command codes, packet head bytes
 * and size bounds, and one sub-command code.
 */
namespace RunModule.talnemex_run.Communication
{
    internal static class Protocol
    {
        internal static class Command
        {
            /// <summary>
            /// The four general command codes are consecutive, from 0x04 to 0x07.
            /// </summary>
            internal const byte SEND_PACKET_SPI = 0x04;
            internal const byte GET_PACKET_SPI = 0x05;
            internal const byte AUTHORIZATION_1 = 0x06;
            internal const byte AUTHORIZATION_2 = 0x07;
        }

        internal static class KSGCommand
        {
            internal const byte FIND_CONTROLLER = 0x03;
            internal const byte SET_TIME = 0x0E;
            internal const byte READ_MEMORY = 0x09;
            internal const byte MANAGEMENT_PARTITION = 0x20;
            internal const byte MANAGEMENT_ADDR_DEVICES = 0x21;
            internal const byte MANAGEMENT_RELAYS = 0x22;
            internal const byte MANAGEMENT_GROUP_OUTPUTS = 0x23;
            internal const byte WINK = 0x0D;
        }

        internal static class Packet
        {
            /// <summary>
            /// Requests and answers are told apart by this first byte: 0xD9 marks a request and
            /// 0x9D an answer.
            /// </summary>
            internal const byte REQUEST_HEAD = 0xD9;
            internal const byte ANSWER_HEAD = 0x9D;
            /// <summary>
            /// 0x42 is 66 bytes of data.
            /// </summary>
            internal const byte MAX_LENGTH_DATA = 0x42;
            /// <summary>
            /// 0x04 is 4 bytes; this is the smallest packet size.
            /// </summary>
            internal const byte MIN_SIZE_PACKET = 0x04;
        }

        internal static class SubCommand
        {
            internal const byte SEND_PACKET = 0x03;
        }
    }
}
