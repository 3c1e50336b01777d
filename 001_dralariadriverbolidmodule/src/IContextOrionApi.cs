/*
 * Combines the IOrionApi members and disposal with a readable ApiContext.
 */
using System;
using dralaria.driver.bolid.module.api.models;

public interface IContextOrionApi: IOrionApi, IDisposable {
    ApiContext Context { get; }
}
