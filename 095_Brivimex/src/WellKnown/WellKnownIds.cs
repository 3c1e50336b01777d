using System;
using System.Reflection;

using NodaTime;


namespace Brivimex.WellKnown
{
  /// <summary>Well-known identifiers static class aggregator.</summary>
  public static class WellKnownIds
  {
    /// <summary>Identifier for "outer world".</summary>
    public static readonly string
      OuterWorld = new Guid("{00000000-0000-0000-0000-000000000001}").ToString();

    /// <summary>Identifier for system admin user.</summary>
    public static readonly Guid
      AdminUser = new Guid("{938e873a-caa7-4a8c-be23-ab64cfcf0afa}");

    /// <summary>Identifier for main system settings record.</summary>
    public static readonly Guid
      MainSystemSettings = new Guid("{A3F39439-C1A9-46F3-86FB-AE4B20DA5B3A}");

    /// <summary>Well-known operator group identifiers static class aggregator.</summary>
    public static class OperatorGroup
    {
      /// <summary>Rule for the "system users" authentication and authorization.</summary>
      public static readonly string
        SystemUsers = new Guid("{95aeec9b-7976-484f-b465-266f45aefc27}").ToString();
    }

    /// <summary>Well-known access schedule identifiers static class aggregator.</summary>
    public static class AccessSchedule
    {
      #region Helper methods

      /// <summary>Helper method to get hashset with all known identifiers.</summary>
      /// <returns>A <see cref="HashSet{T}"/> : hashset with all known identifiers.</returns>
      public static System.Collections.Generic.HashSet<string> AllKnownIds()
        => new System.Collections.Generic.HashSet<string>
        {
          Anytime.ToString(),
        };

      /// <summary>Helper method to get localized list with all known descriptions.</summary>
      /// <param name="culture">The culture to use on localization.</param>
      /// <returns>A <see cref="List{string}"/> : localized list with all known descriptions.</returns>
      public static System.Collections.Generic.List<string> GetAllKnownDescriptions(
        System.Globalization.CultureInfo culture)
      {
        // The list holds one entry per localized member below; adding a constant means adding its
        // title here and an id in AllKnownIds.
        var result
          = new System.Collections.Generic.List<string>();

        // The title is read from the Anytime field, so the list gets its localized title.
        result.Add(typeof(WellKnownIds.AccessSchedule).GetField(nameof(Anytime)).GetCustomAttribute<TitleLocalizedAttribute>().ValueGet(nameof(Anytime), culture));

        return result;
      }

      #endregion

      /// <summary>A constant for access schedule matching any <see cref="DateTime"/>.</summary>
      [TitleLocalized(typeof(Resources.WellKnownIdsTitle))]
      public static readonly Guid
        Anytime = new Guid("{23b0fd64-7890-4c1c-ac0f-2c612b87f05e}");
    }

    /// <summary>Well-known department identifiers static class aggregator.</summary>
    public static class Department
    {
      /// <summary>A constant for department for "system users".</summary>
      public static readonly string
        SystemUsers = new Guid("{e18dcf88-89e9-420d-9e05-1fb704f9a8a2}").ToString();

      /// <summary>A constant for "Without department".</summary>
      public static readonly string
        WithoutDepartment = new Guid("{ffb9c0e8-f097-4e85-bb20-f08bccccf9ac}").ToString();
    }
  }
}
