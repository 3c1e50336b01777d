/*
 * Wraps one service value under a marker type parameter; disposing the wrapper disposes the value
 * when As yields an IDisposable.
 */
namespace Microsoft.Extensions.DependencyInjection
{
    using System;

    public class ServiceSpecialization<TService, TSpecializedFor> : Disposable, IServiceSpecialization<TService, TSpecializedFor>
    {
        public ServiceSpecialization(TService implementation)
        {
            Value = implementation;
        }

        public TService Value { get; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Value.As<System.IDisposable>()?.Dispose();
            }
        }
    }
}
