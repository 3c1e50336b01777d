/*
 * Binary content that can be read as raw bytes or as Base64 text, each in a blocking and an
 * asynchronous form. The blocking forms are marked obsolete, so using them raises a build warning.
 */
namespace dralaria.boilerplate.data.model;

using System;
using System.Threading;
using System.Threading.Tasks;

public interface IResource
{
	[Obsolete("Use GetBinaryAsync instead")]
	public Span<byte> GetBinary();

	[Obsolete("Use GetGetBase64Async instead")]
	public string GetBase64();

    /// <summary>
    /// Returns Memory rather than Span because a Span cannot be kept across an await.
    /// </summary>
    public ValueTask<Memory<byte>> GetBinaryAsync( CancellationToken token );

    public ValueTask<string> GetBase64Async( CancellationToken token );
}
