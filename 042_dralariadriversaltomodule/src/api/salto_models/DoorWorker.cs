/*
 * Specializes ObjectWorker for SaltoDoor; construction defers entirely to the base.
 */
namespace dralaria.driver.salto.module.api.salto_models
{
    internal class DoorWorker : ObjectWorker<SaltoDoor>
    {
        internal DoorWorker() : base() { }
    }
}
