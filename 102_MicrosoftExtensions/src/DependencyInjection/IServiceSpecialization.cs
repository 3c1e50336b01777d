/*
 * Declares a disposable holder of a service value, tagged by a second type.
 */
namespace Microsoft.Extensions.DependencyInjection
{
	using System;

	public interface IServiceSpecialization<TService, TSpecializedFor> : IDisposable
	{
		TService Value { get; }
	}
}
