/*
 * Declares the driver's high-level API over a Beltano server. It covers connecting, enumerating
 * server objects, streaming states and events, and writing and reading schedules, access levels
 * and employees. It also sends device commands, which are chosen through the enums in
 * BeltanoCommands. Reading states and reading events each start and stop through paired methods,
 * and the API is IDisposable.
 */
using dralaria.boilerplate.data.model;
using dralaria.driver.beltano.grpc.common;
using dralaria.driver.beltano.grpc.networkservicecore;
using dralaria.driver.beltano.models;
using dralaria.driver.beltano.module.consts;
using dralaria.lib.driver.abstraction;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.beltano.module.api
{
    public interface IBeltanoApi : IDisposable
    {
        Task<string> SetEstablishConnectionWithServer(BeltanoConnection beltanoConnection, CancellationToken token);
        /// <summary>
        /// Each object is yielded with its parent's id; that id is nullable, so a consumer must
        /// handle objects that come without one.
        /// </summary>
        IAsyncEnumerable<(BeltanoId? parentId, BeltanoObjectBase beltanoObjectBase)> GetBeltanoObjects(CancellationToken token);

        IAsyncEnumerable<object> ReadServerStream(CancellationToken token);
        /// <summary>
        /// StartReadStates takes the servers whose states are read; StopReadStates takes only a
        /// token.
        /// </summary>
        Task StartReadStates(BeltanoObjectServer[] servers, CancellationToken token);
        Task StopReadStates(CancellationToken token);
        Task StartReadEvents(CancellationToken token);
        Task StopReadEvents(CancellationToken token);

        Task InitEmployeeGroup(CancellationToken token);
        Task RemoveAllEmployees(CancellationToken token);
        Task RemoveAllAccessLevels(CancellationToken token);
        Task RemoveAllSchedules(CancellationToken token);

        Task WriteSchedules(Timezone timezone, CancellationToken token);
        /// <summary>
        /// Unlike the other write methods, this one also takes the root node.
        /// </summary>
        Task WriteAccessLevel(RootNode<IBeltanoApi> root, Level level, CancellationToken token);
        Task WriteEmployee(Person person, CancellationToken token);


        IAsyncEnumerable<Timezone> GetAllTimezones(CancellationToken token);
        IAsyncEnumerable<Level> GetAllLevels(CancellationToken token);
        IAsyncEnumerable<BeltanoEmployee> GetAllEmployees(CancellationToken token);

        Task<BeltanoState> UpdateState(Uuid driverId, CancellationToken token);
        Task CallDoorCommand(Uuid deviceId, BeltanoDoorCommands commandName, CancellationToken token);
        Task CallControllerCommand(Uuid deviceId, BeltanoControllerCommands commandName, CancellationToken token);
        Task CallFaceTerminalCommand(Uuid deviceId, BeltanoFaceTerminalCommands commandName, CancellationToken token);
    }
}
