using System;
using System.Threading;
using System.Threading.Tasks;
using dralaria.boilerplate.data.model;

namespace dralaria.boilerplate.data.resources;

/// <summary>
/// Бинарный ресурс
/// </summary>
/// <param name="data">Массив байтов</param>
public class BinaryResource(byte[] data) : IResource
{
    /// <summary>
    /// The array is held by reference, not copied, so changes made by the caller to the array it
    /// passed in also show up here.
    /// </summary>
    readonly byte[] _data = data;

    /// <summary>
    /// Создает экземпляр ресурса из строки в формате Base64
    /// </summary>
    /// <param name="base64">Строка в формате Base64</param>
    public BinaryResource(string base64) : this(Convert.FromBase64String(base64)) { }

    /// <summary>
    /// The span points straight into the stored array. Writing through it changes the resource for
    /// every later reader, including GetBase64.
    /// </summary>
    public Span<byte> GetBinary() => _data;

    /// <summary>
    /// The string is encoded afresh on each call and is never cached. An empty array gives an empty
    /// string.
    /// </summary>
    public string GetBase64() => Convert.ToBase64String(_data);

    /// <summary>
    /// Completes at once, since the data is already in memory. The memory points into the same
    /// array that GetBinary exposes, and the token is not checked.
    /// </summary>
    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token)
        => ValueTask.FromResult((Memory<byte>)_data);

    /// <summary>
    /// Runs synchronously and ignores the token. It returns the same result as GetBase64.
    /// </summary>
    public ValueTask<string> GetBase64Async(CancellationToken token) => ValueTask.FromResult(GetBase64());
}
