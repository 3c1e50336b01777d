/*
 * Factory contract that produces a consumer, a typed data provider or a control reader for a given
 * uid string.
 */
using System.Collections.Immutable;

namespace dralaria.boilerplate.data.service;

public interface IFactoryDataProcessor
{
    string AsmName { get; }

    IDataConsumer CreateConsumer(string uid);

    IDataProvider<TData> CreateDataProvider<TData>(string uid);

    IControlReader CreateControlReader(string uid);
}
