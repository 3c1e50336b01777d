/*
 * Builds meta providers from a Type or from an assembly name.
 */
using System;
using System.Runtime.CompilerServices;


namespace dralaria.primitives.service.interfaces;


public interface IMetaProviderFactory
{
    public IMetaProvider Create(Type resourceSource);

    public IMetaProvider Create(string assemblyName);
}
