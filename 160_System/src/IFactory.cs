/*
 * Creates TInstance values; covariance lets a factory for a derived type serve as a factory for
 * its base.
 */
namespace System
{
    public interface IFactory<out TInstance>
    {
        TInstance Create();
    }
}
