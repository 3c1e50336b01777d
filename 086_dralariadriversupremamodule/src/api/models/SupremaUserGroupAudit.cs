/*
 * Immutable record pairing one audit row with a UserGroup.
 */
using dralaria.driver.suprema.module.api.models.audit;
using dralaria.driver.suprema.module.api.models.users;

namespace dralaria.driver.suprema.module.api.models;

public sealed record SupremaUserGroupAudit(AuditRecord Row, UserGroup Group);
