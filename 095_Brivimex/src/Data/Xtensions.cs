/*
 * Builds DataItem instances from addresses, event categories, reasons, identifier codes and
 * directions, and offers chainable setters for traits and the parent ID. Each builder sets the
 * item's type and a type title; with no culture the title covers every available culture, with a
 * culture it is localized to that one. Enum-based items carry the enum's serialization string as
 * ID and no value, while endpoint and identifier items carry a typed value.
 */
using System;
using System.Globalization;
using System.Net;
using Brivimex.AccessControl;
using Brivimex.Event;
using Brivimex.Data.Resources;

namespace Brivimex.Data
{
    public static class Xtensions
    {
        /// <summary>
        /// Returns the same instance so calls can chain; OR-ing adds the Source flag while keeping
        /// any traits already set.
        /// </summary>
        public static TEventDataItem WithSourceTrait<TEventDataItem>(this TEventDataItem @this)
            where TEventDataItem : DataItem
        {
            @this.Traits |= DataItemTraitType.Source;
            return @this;
        }

        public static TEventDataItem WithTargetTrait<TEventDataItem>(this TEventDataItem @this)
            where TEventDataItem : DataItem
        {
            @this.Traits |= DataItemTraitType.Target;
            return @this;
        }

        /// <summary>
        /// Overwrites any earlier parent ID; passing null clears it.
        /// </summary>
        public static TEventDataItem WithParentID<TEventDataItem>(this TEventDataItem @this, string parentID)
            where TEventDataItem : DataItem
        {
            @this.ParentID = parentID;
            return @this;
        }

        #region Endpoint

        /// <summary>
        /// Value and Title both hold the address's text form; setting Value through
        /// DataItem&lt;string&gt; also fills ValueRaw with that string.
        /// </summary>
        public static DataItem ToEndpointDataItem(this IPAddress @this, CultureInfo culture = default) => new DataItem<string>
        {
            Type = TypeClass.Create(DataItemType.Endpoint),
            TypeTitle = culture.IsNull() ? DataItemType.Endpoint.TitleAvailableCulturesGet() : DataItemType.Endpoint.GetTitleLocalized(culture),
            Value = @this.ToString(),
            Title = @this.ToString()
        };

        /// <summary>
        /// Same as the IPAddress overload, but the text includes the port as IPEndPoint.ToString
        /// formats it.
        /// </summary>
        public static DataItem ToEndpointDataItem(this IPEndPoint @this, CultureInfo culture = default) => new DataItem<string>
        {
            Type = TypeClass.Create(DataItemType.Endpoint),
            TypeTitle = culture.IsNull() ? DataItemType.Endpoint.TitleAvailableCulturesGet() : DataItemType.Endpoint.GetTitleLocalized(culture),
            Value = @this.ToString(),
            Title = @this.ToString()
        };

        #endregion

        #region Event

        /// <summary>
        /// The ID is the category's serialization string and the Title is the category's own title,
        /// while ValueRaw stays null.
        /// </summary>
        public static DataItem ToEventCategoryDataItem(this EventCategoryType @this, CultureInfo culture = default) => new DataItem
        {
            ID = @this.ToSerializationString(),
            Type = TypeClass.Create(DataItemType.Category),
            TypeTitle = culture.IsNull() ? DataItemType.Category.TitleAvailableCulturesGet() : DataItemType.Category.GetTitleLocalized(culture),
            Title = culture.IsNull() ? @this.TitleAvailableCulturesGet() : @this.GetTitleLocalized(culture)
        };

        /// <summary>
        /// Generic over any enum type, unlike the category and direction builders, with the same ID
        /// and title layout.
        /// </summary>
        public static DataItem ToReasonDataItem<TReason>(this TReason @this, CultureInfo culture = default)
            where TReason : Enum => new DataItem
            {
                ID = @this.ToSerializationString(),
                Type = TypeClass.Create(DataItemType.Reason),
                TypeTitle = culture.IsNull() ? DataItemType.Reason.TitleAvailableCulturesGet() : DataItemType.Reason.GetTitleLocalized(culture),
                Title = culture.IsNull() ? @this.TitleAvailableCulturesGet() : @this.GetTitleLocalized(culture)
            };

        #endregion

        #region AccessControl

        #region Identifier

        /// <summary>
        /// The identifier code itself is stored as Value, so ValueRaw holds its JSON form, while
        /// Title holds its ToString text.
        /// </summary>
        public static DataItem ToIdentifierCodeDataItem(this IdentifierCode @this, CultureInfo culture = default) => new DataItem<IdentifierCode>
        {
            Type = TypeClass.Create(DataItemType.IdentifierCode),
            TypeTitle = culture.IsNull() ? DataItemType.IdentifierCode.TitleAvailableCulturesGet() : DataItemType.IdentifierCode.GetTitleLocalized(culture),
            Value = @this,
            Title = @this.ToString()
        };

        #endregion

        #region Access

        public static DataItem ToDirectionDataItem(this Direction @this, CultureInfo culture = default) => new DataItem
        {
            ID = @this.ToSerializationString(),
            Type = TypeClass.Create(DataItemType.Direction),
            TypeTitle = culture.IsNull() ? DataItemType.Direction.TitleAvailableCulturesGet() : DataItemType.Direction.GetTitleLocalized(culture),
            Title = culture.IsNull() ? @this.TitleAvailableCulturesGet() : @this.GetTitleLocalized(culture)
        };

        #endregion

        #endregion
    }
}
