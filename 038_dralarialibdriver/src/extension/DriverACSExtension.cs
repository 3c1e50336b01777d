/*
 * Writes card identifiers, person and confirmation data, and progress into an ISettings store
 * under fixed string keys, returning the old and new values that Set yields. The IEvent overloads
 * forward to the event's Settings, so both paths use the same keys and identifier type codes.
 */
using dralaria.boilerplate.data.enumeration;
using dralaria.boilerplate.data.model;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;


namespace dralaria.lib.driver.extension;

public static class DriverACSExtension
{
    /// <summary>
    /// Sets card_format, then identifier_type, then identifier; only the pair from the last Set is
    /// returned.
    /// </summary>
    public static (IIdentifier old, IIdentifier @new) SetIdentifier(this ISettings settings, IIdentifier newId, CardFormat format = CardFormat.Formatted)
    {
        settings.Set("card_format", format);

        // A Wiegand identifier with facility 300 gives 1 and one with facility 255 gives 2;
        // unmatched identifier types give 0.
        var idType = newId switch
        {
            Identifier<Wiegand> iw => iw.Id.Facility > 255u ? 1 : 2,
            Identifier<SmartCard> _ => 5,
            Identifier<TouchMemory> _ => 20,
            Identifier<Pin> _ => 21,
            _ => 0
        };

        settings.Set("identifier_type", idType);
        return settings.Set("identifier", newId);
    }

    public static (string old, string @new) SetPersonUid(this ISettings settings, string personUid)
        => settings.Set("person_uid", personUid);

    public static (Person? old, Person @new) SetPerson(this ISettings settings, Person person)
        => settings.Set("person", person);

    /// <summary>
    /// The index selects a numbered slot, so index 1 writes confirmation_uid_1.
    /// </summary>
    public static (string old, string @new) SetConfirmationUid(this ISettings settings, string personUid, int index = 0)
        => settings.Set($"confirmation_uid_{index}", personUid);

    public static (IIdentifier old, IIdentifier @new) SetConfirmationId(this ISettings settings, IIdentifier newId,
        int index = 0)
        => settings.Set($"confirmation_id_{index}", newId);

    public static void SetProgress(this ISettings settings, float progress, string error = "")
    {
        settings.Set("progress", progress);

        // A blank or whitespace error is not written, so an earlier error value stays.
        if (!string.IsNullOrWhiteSpace(error))
            settings.Set("error", error);
    }

    /// <summary>
    /// This overload has no format parameter, so the card format is always Formatted.
    /// </summary>
    public static (IIdentifier old, IIdentifier @new) SetIdentifier(this IEvent ev, IIdentifier newId)
        => ev.Settings.SetIdentifier(newId);

    public static (string old, string @new) SetPersonUid(this IEvent ev, string personUid)
        => ev.Settings.SetPersonUid(personUid);

    public static (string old, string @new) SetConfirmationUid(this IEvent ev, string personUid, int index = 0)
        => ev.Settings.SetConfirmationUid(personUid, index);

    public static (IIdentifier old, IIdentifier @new) SetConfirmationId(this IEvent ev, IIdentifier newId,
        int index = 0)
        => ev.Settings.SetConfirmationId(newId, index);


}
