/*
 * Bundles one ElsysAccessLevelLink with a list of ChangeItem values as a readonly value type.
 */
using System.Collections.Generic;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.service.db;

namespace dralaria.driver.elsys.module.api
{
    internal readonly record struct AccessLevelLinkChanges(ElsysAccessLevelLink Link, List<ChangeItem> ChangeItems);
}
