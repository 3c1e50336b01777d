namespace dralaria.driver.elsys.module.service;

/// <summary>
/// The factory the driver registers: it builds both the deferred and the immediate APIs for a root.
/// </summary>
internal interface IElsysApiFactory : IElsysDeferredApiFactory, IElsysImmediateApiFactory;
