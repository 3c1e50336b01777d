/*
 * Specializes ObjectWorker for SaltoLock; construction defers entirely to the base.
 */
namespace dralaria.driver.salto.module.api.salto_models
{
    internal class LockWorker : ObjectWorker<SaltoLock>
    {
        internal LockWorker() : base() { }
    }
}
