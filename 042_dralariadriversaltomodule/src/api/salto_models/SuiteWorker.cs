/*
 * Specializes ObjectWorker for SaltoSuite; construction defers entirely to the base.
 */
namespace dralaria.driver.salto.module.api.salto_models;

internal class SuiteWorker : ObjectWorker<SaltoSuite>
{
    internal SuiteWorker() : base()
    {
    }
}
