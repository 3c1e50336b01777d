/*
 * Converts a list of SNMP variables into an API result, carrying either the list or the localized
 * error that GetError reports for it.
 */
using dralaria.driver.snmp.module.api.interfaces;
using dralaria.driver.snmp.module.api.models;
using dralaria.driver.snmp.module.utils;
using Lextm.SharpSnmpLib;
using Microsoft.Extensions.Localization;
using System.Collections.Generic;
using System.Collections.Immutable;

namespace dralaria.driver.snmp.module.api.impl;

internal static class BaseCommandApiExtensions
{
    public static IApiResult<IList<Variable>> AsApiResult(this List<Variable> list, IStringLocalizer localizer)
    {
        var error = list.GetError(localizer);
        // Any non-null error discards the list and yields a null value, so a result never holds
        // both the variables and an error.
        return error is not null ? new ApiResult<IList<Variable>>(null, error) : new ApiResult<IList<Variable>>(list);
    }
}
