/*
 * Copies one data-service log message into an event record whose properties are set only by its
 * constructor. The record keeps the message id, the optional driver and employee ids, the time,
 * the type and subtype, and the text and details strings.
 */
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.dataservicecore;

namespace dralaria.driver.beltano.models;

public record BeltanoEvent
{
    public long Id { get; private set; }
    public BeltanoId DriverId { get; private set; }
    public BeltanoId EmployeeId { get; private set; }
    public DateTime Time { get; private set; }
    public LogMsgType MessageType { get; private set; }
    public LogMsgSubType MessageSubType { get; private set; }
    public string Message { get; private set; }
    public string Details { get; private set; }

    public BeltanoEvent(LogMessage logMessage)
    {
        Id = logMessage.Id;
        // The driver and employee ids are null when the log message carries no such id.
        DriverId = logMessage.DriverID != null ? new BeltanoId(logMessage.DriverID.Id) : null;
        EmployeeId = logMessage.EmployeeID != null ? new BeltanoId(logMessage.EmployeeID.Id) : null;
        Time = logMessage.DateTime.ToDateTime();
        MessageType = logMessage.LogMessageType;
        MessageSubType = logMessage.LogMessageSubType;
        // Message and Details are taken from the Val of their wrappers.
        Message = logMessage.Message.Val;
        Details = logMessage.Details.Val;
    }
}
