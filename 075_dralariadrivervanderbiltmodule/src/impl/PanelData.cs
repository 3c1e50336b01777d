namespace dralaria.driver.vanderbilt.module.impl;

/// <summary>
/// A panel's session: its ConnectionID, the panel's last accepted sequence number (SptSeqNo), the
/// driver's own (RctSeqNo), and the account and receiver ids the panel sends. The sequence numbers
/// are 32-bit on the wire.
/// </summary>
internal class PanelData
{
    internal uint SessionId { get; set; }
    internal ulong SptSeqNo { get; set; }
    internal ulong RctSeqNo { get; set; }
    internal uint SptAccountCode { get; set; }
    internal uint RctId { get; set; }

    public override string ToString()
    {
        return $"SessionId: {SessionId} SptSeqNo: {SptSeqNo} RctSeqNo: {RctSeqNo} SptAccountCode: {SptAccountCode} RctId: {RctId}";
    }
}

/// <summary>
/// The key a panel sent in its last accepted key update, and its id (the ConnectionID of the
/// panel's next new session).
/// </summary>
internal class EncryptionData
{
    internal uint EncryptionId { get; set; }
    internal byte[] EncryptionKey { get; set; } = [];
}
