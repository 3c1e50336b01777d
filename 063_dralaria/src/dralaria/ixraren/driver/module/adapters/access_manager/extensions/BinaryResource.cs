/*
 * Wraps a byte array as a resource that returns those same bytes as a span, or as Base64 text.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.ixraren.driver.module.adapters.access_manager.extensions;

public class BinaryResource(byte[] data) : IResource
{
    private readonly byte[] _data = data;

    public Span<byte> GetBinary() => _data;

    public string GetBase64() => Convert.ToBase64String(_data);
}
