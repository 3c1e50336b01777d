/*
 * Defines the one-byte identifiers of the protocol's message types and maps each one to its name
 * for log output.
 */
namespace dralaria.driver.vanderbilt.module.impl
{
    internal static class MessageID
    {
        /// <summary>
        /// Each request has an even value, and its acknowledgement is the next odd value. For
        /// example, POLL is 0x20 and POLL_ACK is 0x21. The request groups are spaced 0x20 apart.
        /// </summary>
        internal const byte CONNECTION_ESTABLISH     = 0x00;
        internal const byte CONNECTION_ESTABLISH_ACK = 0x01;
        internal const byte CONNECTION_RECONNECT     = 0x02;
        internal const byte CONNECTION_RECONNECT_ACK = 0x03;
        internal const byte POLL                     = 0x20;
        internal const byte POLL_ACK                 = 0x21;
        internal const byte UPDATE_ENC_KEY           = 0x40;
        internal const byte UPDATE_ENC_KEY_ACK       = 0x41;
        internal const byte EVENT                    = 0x60;
        internal const byte EVENT_ACK                = 0x61;
        internal const byte DATA                     = 0x80;
        internal const byte DATA_ACK                 = 0x81;

        /// <summary>
        /// NACK sits outside the request and acknowledgement pairing. It answers any request.
        /// </summary>
        internal const byte NACK = 0xFF;

        /// <summary>
        /// This is a static method on the class, not an override of object.ToString, so callers
        /// write MessageID.ToString(id).
        /// </summary>
        internal static string ToString(byte messageId)
        {
            // Any byte not listed, for example 0x22, yields "UNKNOWN" instead of throwing.
            return messageId switch
            {
                MessageID.CONNECTION_ESTABLISH     => "CONNECTION_ESTABLISH",
                MessageID.CONNECTION_ESTABLISH_ACK => "CONNECTION_ESTABLISH_ACK",
                MessageID.CONNECTION_RECONNECT     => "CONNECTION_RECONNECT",
                MessageID.CONNECTION_RECONNECT_ACK => "CONNECTION_RECONNECT_ACK",
                MessageID.POLL                     => "POLL",
                MessageID.POLL_ACK                 => "POLL_ACK",
                MessageID.UPDATE_ENC_KEY           => "UPDATE_ENC_KEY",
                MessageID.UPDATE_ENC_KEY_ACK       => "UPDATE_ENC_KEY_ACK",
                MessageID.EVENT                    => "EVENT",
                MessageID.EVENT_ACK                => "EVENT_ACK",
                MessageID.DATA                     => "DATA",
                MessageID.DATA_ACK                 => "DATA_ACK",
                MessageID.NACK                     => "NACK",
                _                                  => "UNKNOWN"
            };
        }
    }
}
