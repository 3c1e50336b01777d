/*
 * Wraps one MQTT delivery as a readable event view. The constructor tries to read an event-data
 * payload and copies its title, description and items, falling back to empty values when the
 * payload or its fields are absent. Categories are derived once, from the category items. Header
 * fields are read through Delivery on each access, and the typed item lists filter Items again on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Brivimex.API;
using Brivimex.Bus.Mqtt;
using Brivimex.Data;
using Brivimex.Event;
using Brivimex.Event.Verbalized;
using Xtensions = Brivimex.Bus.Mqtt.Xtensions;

namespace Brivimex.Service
{
   public class VerbalizedEvent
   {
      private readonly EventData _eventData;

      public VerbalizedEvent(MqttDelivery delivery)
      {
         // These defaults are set first so that the properties are non-null even when the delivery
         // carries no event-data payload.
         Title = new LocalizedString();
         Description = new LocalizedString();
         Categories = new HashSet<EventCategoryType>();
         Items = new List<DataItem>();

         Delivery = delivery;

         if (delivery.TryGetPayload(out PayloadWithEventData payload))
         {
            _eventData = payload.EventData;
            Title = _eventData?.Title ?? new LocalizedString();
            Description = _eventData?.Description ?? new LocalizedString();
            // When _eventData is null the whole chain short-circuits and the empty list is used;
            // otherwise its Items pass through ExceptNull and are copied into a new list.
            Items = _eventData?.Items.ExceptNull().ToList() ?? new List<DataItem>();
         }

         // The set is built after the payload branch, so it reflects the final Items. A HashSet
         // keeps one entry per distinct enum value, so two category items that map to the same
         // value count once.
         Categories = new HashSet<EventCategoryType>(
            Items.Where(item => item.IsOfType(DataItemType.Category))
                 .Select(item => item.ID.ToEnumOrDefault<EventCategoryType>()));

      }

      [SuppressMessage("ReSharper", "UnusedAutoPropertyAccessor.Global")]
      public MqttDelivery Delivery { get; }

      /// <summary>
      /// A header without a timestamp yields default(DateTimeOffset) rather than null.
      /// </summary>
      public DateTimeOffset Timestamp => Delivery.Header.Timestamp ?? default;
      public string Schema => Delivery.Header.Schema;
      public string Name => Delivery.Header.Name;
      /// <summary>
      /// The (Schema, Name) tuple becomes an ApiQualifiedName through a conversion defined on that
      /// type.
      /// </summary>
      public ApiQualifiedName QualifiedName => (Schema, Name);

      public LocalizedString Title { get; }
      public LocalizedString Description { get; }
      public HashSet<EventCategoryType> Categories { get; }
      public IReadOnlyList<DataItem> Items { get; }

      /// <summary>
      /// Sources and Targets test trait flags with HasFlag, so one item can appear in both lists,
      /// and each access builds a new list.
      /// </summary>
      public List<DataItem> Sources => Items.Where(item => item.Traits.HasFlag(DataItemTraitType.Source)).ToList();
      public List<DataItem> Targets => Items.Where(item => item.Traits.HasFlag(DataItemTraitType.Target)).ToList();

      /// <summary>
      /// These lists select items by type through IsOfType and are rebuilt on each access, so a
      /// caller who reads one repeatedly should keep the result.
      /// </summary>
      public List<DataItem> CategoryItems => Items.Where(item => item.IsOfType(DataItemType.Category)).ToList();
      public List<DataItem> Reasons => Items.Where(item => item.IsOfType(DataItemType.Reason)).ToList();
      public List<DataItem> Operators => Items.Where(item => item.IsOfType(DataItemType.Operator)).ToList();
      public List<DataItem> OperatorGroups => Items.Where(item => item.IsOfType(DataItemType.OperatorGroup)).ToList();
      public List<DataItem> IdentifierCodes => Items.Where(item => item.IsOfType(DataItemType.IdentifierCode)).ToList();
      public List<DataItem> Identifiers => Items.Where(item => item.IsOfType(DataItemType.Identifier)).ToList();
      public List<DataItem> Subjects => Items.Where(item => item.IsOfType(DataItemType.Subject)).ToList();
      public List<DataItem> Departments => Items.Where(item => item.IsOfType(DataItemType.Department)).ToList();
      public List<DataItem> Territories => Items.Where(item => item.IsOfType(DataItemType.Territory)).ToList();
      public List<DataItem> TerritoryGroups => Items.Where(item => item.IsOfType(DataItemType.TerritoryGroup)).ToList();
      public List<DataItem> AccessPoints => Items.Where(item => item.IsOfType(DataItemType.AccessPoint)).ToList();
      public List<DataItem> Nodes => Items.Where(item => item.IsOfType(DataItemType.Node)).ToList();
      public List<DataItem> Devices => Items.Where(item => item.IsOfType(DataItemType.Device)).ToList();
      public List<DataItem> Objects => Items.Where(item => item.IsOfType(DataItemType.Object)).ToList();
      public List<DataItem> Images => Items.Where(item => item.IsOfType(DataItemType.Image)).ToList();
   }

}
