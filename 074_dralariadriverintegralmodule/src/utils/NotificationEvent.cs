/*
 * Immutable record of one notification's fields, from common ones (time, topic, addresses) to
 * device-specific ones. Almost every property is init-only and backed by a private readonly field.
 * UseContextAddress and ContextAddress are the exceptions and can be set at any time. IPAddress is
 * computed on each read from ProducerAddress.
 */
using System;
using System.Net;


namespace dralaria.driver.integral.module.utils {
  /// <summary>
  /// The record's synthesized equality and hash code cover every instance field, including the two
  /// settable ones. Setting those after the record is stored in a hash-based collection changes its
  /// hash.
  /// </summary>
  public record NotificationEvent {
    private readonly string _Account;

    private readonly string _Category;

    private readonly string _Comment;

    private readonly string _ID;

    private readonly string _Measures;

    private readonly string _Place;

    private readonly string _Picture;

    /// <summary>
    /// A record built without Time keeps default(DateTime).
    /// </summary>
    private readonly DateTime _Time;

    private readonly string _Name;

    private readonly string _Zone;

    private readonly string _Concentration;

    private readonly string _ConcentrationLimit;

    private readonly string _GasType;

    private readonly string _Result;

    private readonly string _ExplosiveType;

    private readonly string _Location;

    /// <summary>
    /// Nullable, so "not given" (null) stays distinct from a priority of 0.
    /// </summary>
    private readonly int? _Priority;

    private readonly string _AlarmType;

    private readonly string _SubscriptionAddress;

    private readonly string _Topic;

    private readonly string _ProducerAddress;

    private readonly string _IP;

    private readonly string _Serial;


    private readonly string _Model;

    private readonly string _Online;

    // DTRD-2-----------------------------------------------------------

    private readonly string _DirectionOfMovement;

    // VIS -------------------------------------------------------
    private readonly string _AdmissionDecision;

    private readonly string _NumberPlate;

    private readonly string _Manufacturer;

    private readonly string _Color;

    /// <summary>
    /// Если UseContextAddress = true, то необходимо использовать данный IP-адрес вместо
    /// ProducerAddress.
    /// </summary>
    private bool _UseContextAddress;

    /// <summary>
    /// Settable after construction, unlike the init-only data fields. The value is only stored here
    /// and is not checked against UseContextAddress.
    /// </summary>
    private IPAddress _ContextAddress;

    /// <summary>
    /// Fields are filled only through object initializers or with-expressions, since every data
    /// property is init-only.
    /// </summary>
    public NotificationEvent() {
    }

    public string Account {
      get => _Account;
      init => _Account = value;
    }

    public string Category {
      get => _Category;
      init => _Category = value;
    }

    public string Comment {
      get => _Comment;
      init => _Comment = value;
    }

    public string ID {
      get => _ID;
      init => _ID = value;
    }

    public string Measures {
      get => _Measures;
      init => _Measures = value;
    }

    public string Place {
      get => _Place;
      init => _Place = value;
    }

    public string Picture {
      get => _Picture;
      init => _Picture = value;
    }

    public DateTime Time {
      get => _Time;
      init => _Time = value;
    }

    public string Name {
      get => _Name;
      init => _Name = value;
    }

    public string Zone {
      get => _Zone;
      init => _Zone = value;
    }

    public string Concentration {
      get => _Concentration;
      init => _Concentration = value;
    }

    public string ConcentrationLimit {
      get => _ConcentrationLimit;
      init => _ConcentrationLimit = value;
    }

    public string GasType {
      get => _GasType;
      init => _GasType = value;
    }

    public string Result {
      get => _Result;
      init => _Result = value;
    }

    public string ExplosiveType {
      get => _ExplosiveType;
      init => _ExplosiveType = value;
    }

    public string Location {
      get => _Location;
      init => _Location = value;
    }

    public int? Priority {
      get => _Priority;
      init => _Priority = value;
    }

    public string AlarmType {
      get => _AlarmType;
      init => _AlarmType = value;
    }

    public string SubscriptionAddress {
      get => _SubscriptionAddress;
      init => _SubscriptionAddress = value;
    }

    public string Topic {
      get => _Topic;
      init => _Topic = value;
    }

    public string ProducerAddress {
      get => _ProducerAddress;
      init => _ProducerAddress = value;
    }

    public string IP {
      get => _IP;
      init => _IP = value;
    }

    /// <summary>
    /// The property has the same name as its type. Inside the getter, IPAddress.TryParse and the
    /// out declaration still resolve to System.Net.IPAddress by the language's same-name rule.
    /// </summary>
    public IPAddress IPAddress {
      get {
        // The Uri is rebuilt on each read. A null ProducerAddress, or one that is not an absolute
        // URI, makes the constructor throw.
        Uri uri = new Uri( ProducerAddress );

        IPAddress.TryParse( uri.Host, out IPAddress ip );

        return ip;
      }
    }

    public string Serial {
      get => _Serial;
      init => _Serial = value;
    }

    public string Model {
      get => _Model;
      init => _Model = value;
    }

    public string Online {
      get => _Online;
      init => _Online = value;
    }

    public string DirectionOfMovement {
      get => _DirectionOfMovement;
      init => _DirectionOfMovement = value;
    }

    public string AdmissionDecision {
      get => _AdmissionDecision;
      init => _AdmissionDecision = value;
    }

    public string NumberPlate {
      get => _NumberPlate;
      init => _NumberPlate = value;
    }

    public string Manufacturer {
      get => _Manufacturer;
      init => _Manufacturer = value;
    }

    public string Color {
      get => _Color;
      init => _Color = value;
    }

    /// <summary>
    /// Uses set rather than init, so code can switch it after the event is built.
    /// </summary>
    public bool UseContextAddress {
      get => _UseContextAddress;
      set => _UseContextAddress = value;
    }

    public IPAddress ContextAddress {
      get => _ContextAddress;
      set => _ContextAddress = value;
    }
  }
}
