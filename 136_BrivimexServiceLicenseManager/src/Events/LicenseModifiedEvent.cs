/*
 * Payload of license_modified, adding nothing to EntityModification over a license.
 */
namespace Brivimex.Service.LicenseManager.Events;

[Name("license_modified")]
public class LicenseModifiedEvent : EntityModification<Brivimex.License.License>
{}
