/*
 * Converts a BioStar user into the platform's Person. Custom field mappings supply the extra
 * parameters and vehicles, and the user's photo, PIN, cards, fingerprints and faces become
 * identifiers. Photo wraps the user's base64 photo text as a resource.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using dralaria.boilerplate.data.model;
using dralaria.driver.suprema.module.api.models.users;
using dralaria.driver.suprema.module.custom_fields;

namespace dralaria.driver.suprema.module.extensions;

internal record Photo(string Base64) : IResource
{
    /// <summary>
    /// The base64 text is decoded again on every call. Invalid text makes Convert.FromBase64String
    /// throw a FormatException.
    /// </summary>
    public Span<byte> GetBinary() => Convert.FromBase64String(Base64);

    public string GetBase64() => Base64;

    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token) => ValueTask.FromResult<Memory<byte>>(Convert.FromBase64String(Base64));

    public ValueTask<string> GetBase64Async(CancellationToken token) => ValueTask.FromResult(Base64);
}


public static class UserExtensions
{
    internal static Person ToPerson(this BioStarUser source, string departmentId, CustomFieldMapper mapper)
    {
        // The base parameters carry the user id as "external_id". A custom field mapping targeting
        // that same key overrides it.
        var metadata = new Dictionary<string, object>
        {
            ["external_id"] = source.User_id ?? string.Empty
        };
        var custom = mapper.ToPersonData(source, metadata);

        return FactoryExtension.CreatePerson(
            "",
            0,
            new Bio(String.Empty, source.Name ?? string.Empty, String.Empty),
            new Properties { },
            new AccessData(Array.Empty<Level>(), new List<IIdentifier>(createIdentifiers(source))),
            FactoryExtension.CreateDepartment("", source.User_group_id?.Name ?? string.Empty, Array.Empty<Department>(), Array.Empty<Person>(), new Dictionary<string, object>
            {
                ["external_id"] = departmentId
            }),
            custom.AdditionalParams,
            custom.Vehicles);
    }

    private static IEnumerable<IIdentifier> createIdentifiers(BioStarUser user)
    {
        // Photo and PIN are skipped only when null or empty. Whitespace-only text is still
        // emitted.
        if (!string.IsNullOrEmpty(user.Photo))
        {
            yield return new Identifier<Picture>("", default, "", new Picture("", new Photo(user.Photo)));
        }
        
        if (!string.IsNullOrEmpty(user.Pin))
        {
            yield return new Identifier<Pin>("", default, "", new Pin(user.Pin));
        }

        if (user.Cards != null)
        {
            foreach (var card in user.Cards)
            {
                var cardId = card.Card_id;
                if (string.IsNullOrWhiteSpace(cardId))
                {
                    continue;
                }

                // The display id falls back to the card id. For example, Card_id "123" with a
                // blank Display_card_id gives "123" for both.
                var displayCardId = string.IsNullOrWhiteSpace(card.Display_card_id)
                    ? cardId
                    : card.Display_card_id;

                yield return new Identifier<SmartCard>(
                    "",
                    default,
                    "",
                    new SmartCard(0, cardId, displayCardId, cardId));
            }
        }

        if (user.Fingerprint_templates != null)
        {
            var fingerIndex = 0;
            foreach (var fingerprintTemplate in user.Fingerprint_templates)
            {
                // The two template halves are joined with a single space, and blank halves are
                // left out. A finger whose halves are both blank is skipped.
                var templateValue = string.Join(' ',
                    new[] { fingerprintTemplate.Template0, fingerprintTemplate.Template1 }
                        .Where(x => !string.IsNullOrWhiteSpace(x)));

                if (string.IsNullOrWhiteSpace(templateValue))
                {
                    continue;
                }

                yield return new Identifier<Finger>(
                    "",
                    default,
                    "",
                    FactoryExtension.CreateFinger("suprema", fingerIndex, templateValue));

                // The index counts only emitted fingers, so skipped entries leave no gap. For
                // example, templates A, blank, B get indices 0 and 1.
                fingerIndex++;
            }
        }

        if (user.Credentials?.Faces != null)
        {
            foreach (var supremaFace in user.Credentials.Faces)
            {
                // Faces without a raw image are skipped, and only the raw image is passed to
                // CreateFace.
                if (string.IsNullOrWhiteSpace(supremaFace.Raw_image))
                {
                    continue;
                }

                yield return new Identifier<Face>(
                    "",
                    default,
                    "",
                    FactoryExtension.CreateFace("suprema", supremaFace.Raw_image));
            }
        }
    }
}
