/*
 * Reads a controller either by Guid or by IP string, and saves changes to one through
 * UpdateController, which returns an ElsysController.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.elsys.module.service.db;

public interface IElsysControllerRepository
{
    ValueTask<ElsysController> GetController(Guid id, CancellationToken token);
    ValueTask<ElsysController> GetController(string ip, CancellationToken token);
    ValueTask<ElsysController> UpdateController(ElsysController controller, CancellationToken token);
}
