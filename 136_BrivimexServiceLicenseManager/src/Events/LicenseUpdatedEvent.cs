/*
 * Payload of license_updated, adding nothing to EntityModification over a license.
 */
namespace Brivimex.Service.LicenseManager.Events;

[Name("license_updated")]
public class LicenseUpdatedEvent : EntityModification<Brivimex.License.License>
{}
