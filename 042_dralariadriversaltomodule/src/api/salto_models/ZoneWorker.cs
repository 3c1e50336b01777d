/*
 * Specializes ObjectWorker for SaltoZone; construction defers entirely to the base.
 */
namespace dralaria.driver.salto.module.api.salto_models
{
    internal class ZoneWorker : ObjectWorker<SaltoZone>
    {
        internal ZoneWorker() : base() { }
    }
}
