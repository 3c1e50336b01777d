/*
 * Mutable value record describing an error tied to a command id and a serial number; the debugger
 * shows its generated ToString text without quotes.
 */
using System.Diagnostics;

namespace dralaria.driver.zkteco.module.services.server.models;

[DebuggerDisplay("{ToString(),nq}")]
public record struct ErrorRequest
{
    public ErrorRequest(string ErrorCode, string ErrorMessage, string DataOrigin, int CmdId, string Additional, string SerialNumber)
    {
        this.ErrorCode    = ErrorCode;
        this.ErrorMessage = ErrorMessage;
        this.DataOrigin   = DataOrigin;
        this.CmdId        = CmdId;
        this.Additional   = Additional;
        this.SerialNumber = SerialNumber;
    }

    public string ErrorCode    { get; set; }
    public string ErrorMessage { get; set; }
    public string DataOrigin   { get; set; }
    /// <summary>
    /// The only non-string member; every other value is kept as text exactly as given.
    /// </summary>
    public int    CmdId        { get; set; }
    public string Additional   { get; set; }
    public string SerialNumber { get; set; }

    /// <summary>
    /// Marked readonly so deconstructing a readonly instance does not force a defensive copy of the
    /// struct.
    /// </summary>
    public readonly void Deconstruct(out string ErrorCode, out string ErrorMessage, out string DataOrigin, out int CmdId, out string Additional, out string SerialNumber)
    {
        (ErrorCode, ErrorMessage, DataOrigin) = (this.ErrorCode, this.ErrorMessage, this.DataOrigin);
        (CmdId, Additional, SerialNumber) = (this.CmdId, this.Additional, this.SerialNumber);
    }
}
