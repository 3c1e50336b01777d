/*
 * Copies an MqttMessageHeader into a plain settable model and back, field by field, so a message
 * header can be stored with an archive entry and rebuilt when the entry is read. EntryModel calls
 * FromMessageHeader when built from a delivery and ToMessageHeader when turned back into one. The
 * two methods copy the same seventeen fields, so a field added to one side must be added to the
 * other, or it is lost on a store-and-load round trip. Value-type fields are nullable, so a header
 * without a timestamp, TTL, priority, code or result state keeps them empty.
 */
using System;
using Brivimex.Bus.Mqtt;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Model for logger <see cref="MqttMessageHeader"/>.
/// </summary>
public class EntryHeaderModel
{
  /// <inheritdoc />
  public string ID { get; set; }
  
  /// <inheritdoc />
  public DateTimeOffset? Timestamp { get; set; }

  /// <inheritdoc />
  public string User { get; set; }

  /// <inheritdoc />
  public TimeSpan? Ttl { get; set; }
  
  /// <inheritdoc />
  public MqttMessagePriorityType? Priority { get; set; }
  
  /// <inheritdoc />
  public string Sender { get; set; }
  
  /// <inheritdoc />
  public string Destination { get; set; }

  /// <inheritdoc />
  public string Name { get; set; }

  /// <inheritdoc />
  public string Schema { get; set; }

  /// <inheritdoc />
  public ulong? Code { get; set; }
  
  /// <inheritdoc />
  public MqttResultState? ResultState { get; set; }
  
  /// <inheritdoc />
  public string CorrelationID { get; set; }

  /// <inheritdoc />
  public string ReplyTo { get; set; }

  /// <inheritdoc />
  public string ProgressTo { get; set; }
  
  /// <inheritdoc />
  public string Locale { get; set; }
  
  /// <inheritdoc />
  public string TraceID { get; set; }
  
  /// <inheritdoc />
  public byte[] Scope { get; set; }
  
  /// <summary>
  /// Creates an instance of <see cref="EntryHeaderModel"/> from provided instance of <see cref="MqttMessageHeader"/>.
  /// </summary>
  public static EntryHeaderModel FromMessageHeader(MqttMessageHeader header)
  {
    // A null header throws NullReferenceException on the first read; each property is copied
    // as-is, with no checks and no defaults.
    return new EntryHeaderModel {
      ID = header.ID,
      Timestamp = header.Timestamp,
      User = header.User,
      Ttl = header.Ttl,
      Priority = header.Priority,
      Sender = header.Sender,
      Destination = header.Destination,
      Name = header.Name,
      Schema = header.Schema,
      Code = header.Code,
      ResultState = header.ResultState,
      CorrelationID = header.CorrelationID,
      ReplyTo = header.ReplyTo,
      ProgressTo = header.ProgressTo,
      Locale = header.Locale,
      TraceID = header.TraceID,
      Scope = header.Scope
    };
  }

  /// <summary>
  /// Converts current instance to <see cref="MqttMessageHeader"/>.
  /// </summary>
  public MqttMessageHeader ToMessageHeader() => new() {
    ID = ID,
    Timestamp = Timestamp,
    User = User,
    Ttl = Ttl,
    Priority = Priority,
    Sender = Sender,
    Destination = Destination,
    Name = Name,
    Schema = Schema,
    Code = Code,
    ResultState = ResultState,
    CorrelationID = CorrelationID,
    ReplyTo = ReplyTo,
    ProgressTo = ProgressTo,
    Locale = Locale,
    TraceID = TraceID,
    Scope = Scope
  };
}
