/*
 * Observer of T values that also exposes an AsmName string.
 */
namespace dralaria.boilerplate.data.service;

using System;

public interface IDataListener<T> : IObserver<T>
{
    String AsmName { get; }
}
