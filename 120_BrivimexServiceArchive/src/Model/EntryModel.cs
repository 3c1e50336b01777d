using System;
using System.Json.Serialization;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Brivimex.Bus.Mqtt;
using Brivimex.Security;

namespace Brivimex.Service.Archive.Model;

/// <summary>
/// Single archive entry that was used to store into database with main <c>entries</c> index.
/// </summary>
public class EntryModel : EntryModelBase
{
  /// <summary>
  /// Payload.
  /// </summary>
  public JObject Payload { get; set; }
  
  /// <summary>
  /// RavenDB metadata reference in raw <see cref="JObject"/>.
  /// </summary>
  [JsonProperty(PropertyName = Raven.Metadata.ElementName)]
  public JObject MetadataRaw { get; set; }
  
  /// <inheritdoc cref="MetadataRaw"/>
  [JsonIgnore]
  public Raven.Metadata Metadata
  {
    // Converts on every get, so edits to the returned object are not kept until it is assigned
    // back.
    get => MetadataRaw?.FromJson<Raven.Metadata>();
    // Assigning null clears the raw section.
    set => MetadataRaw = value?.ToJson().As<JObject>();
  }
  
  /// <inheritdoc />
  public EntryModel()
  {
  }

  /// <summary>
  /// Initializes an instance of <see cref="EntryModel"/> from <see cref="MqttDelivery"/>.
  /// </summary>
  public EntryModel(MqttDelivery delivery)
  {
    Address = new EndpointAddressStructural((EndpointAddress) delivery.Topic);
    Header = EntryHeaderModel.FromMessageHeader(delivery.Header);
    // When ToIndices returns null, the null-conditional leaves ScopeIndices null instead of
    // throwing.
    ScopeIndices = ((MandatorySecurityScope) delivery.Header.Scope).ToIndices()?.ToList();
    Payload = delivery.Payload;
    // The document ID reuses the message header ID, so deliveries with the same header ID map to
    // the same document.
    Metadata = new Raven.Metadata {
      ID = delivery.Header.ID,
      Collection = CollectionName
    };
  }
  
  /// <summary>
  /// Converts current instance to <see cref="MqttDelivery"/>.
  /// </summary>
  public MqttDelivery ToMqttDelivery() => new() {
    Topic = (string) Address.ToEndpointAddress(),
    Header = Header.ToMessageHeader(),
    Payload = Payload
  };
}
