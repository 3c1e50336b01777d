/*
 * Wraps a byte array as an IResource, exposing it as Base64 text or binary views; the async
 * variants complete immediately.
 */
using dralaria.boilerplate.data.model;

namespace dralaria.driver.hikvision.acs.module.services.providers;


internal class HikResource(byte[] bytes) : IResource
{
    private byte[] go = bytes;

    public string GetBase64()
    {
        return Convert.ToBase64String(go);    
    }
    public ValueTask<string> GetBase64Async(CancellationToken token)
    {
        return ValueTask.FromResult(GetBase64());    
    }

    /// <summary>
    /// The span aliases the held array, so writes through it alter later results.
    /// </summary>
    public Span<byte> GetBinary()
    {
        return go;
    }

    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token)
    {
        return ValueTask.FromResult((Memory<byte>)go);    
    }
}
