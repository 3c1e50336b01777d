/*
 * Uploads configuration for a unit over a session's config API and streams one progress record per
 * configured part. Handle checks the session, opens the config API and builds three task blocks in
 * order: executors, readers under each executor, and verification devices tied to each reader.
 * Each block's Setup calls are made while the list is built, before any result is awaited.
 * uploadBlocks then walks the blocks in that order, awaiting each task and yielding the current
 * progress value, the part's name and the result's error.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.velvivik.module.api.api_result;
using dralaria.driver.velvivik.module.api.interfaces;
using dralaria.driver.velvivik.module.interfaces.resource;
using dralaria.driver.velvivik.module.mediatr.request;
using dralaria.driver.velvivik.module.unit;
using dralaria.driver.velvivik.module.unit.child;
using dralaria.driver.velvivik.module.utils;
using dralaria.primitives.dto;
using dralaria.primitives.poco.interfaces;
using MediatR;
using static dralaria.driver.velvivik.module.api.api_result.ApiResult;

namespace dralaria.driver.velvivik.module.mediatr.response
{
    public class ConfigCmnd : IStreamRequestHandler<StreamGeneric<(ISession session, IUnit unit)
    , ConfigProgress>, ConfigProgress>
    {
        #region IStreamRequestHandler
        /// <summary>
        /// Yields records in block order, and within a block in the order the tasks were added; the
        /// config API is disposed when the enumeration ends or is abandoned.
        /// </summary>
        public async IAsyncEnumerable<ConfigProgress> Handle(
            StreamGeneric<(ISession session, IUnit unit), ConfigProgress> request
            , [EnumeratorCancellation] CancellationToken token)
        {
            #region preconditions
            (ISession session, IUnit unit) = request.Data;

            if (session == null)
            {
                throw new ArgumentException(nameof(session));
            }

            if (session.Api == null)
            {
                throw new ArgumentException(nameof(session.Api));
            }
            #endregion

            using IConfigApi api = await session.Api.GetConfigApi(token);

            #region build blocks

            // All three builder calls run here, so every Setup call for every block has been
            // issued before the first record is yielded.
            List<TaskBlock<ApiResult>> blocks =

            [

                uploadExecutorConfig(api, unit, token),

                uploadReaderConfig(api, unit, token),

                uploadVerificationConfig(api, unit, token)

            ];

            #endregion

            await foreach (ConfigProgress progress in uploadBlocks(blocks,token))
            {
                yield return progress;
            }
        }

        private static async IAsyncEnumerable<ConfigProgress> uploadBlocks(
            ICollection<TaskBlock<ApiResult>> blocks
            , [EnumeratorCancellation] CancellationToken token)
        {
            // Holds the last value passed to the WithProgressReporting callback; each yielded
            // record copies it as a float.
            int progress = 0;

            foreach (TaskBlock<ApiResult>? block in blocks.WithProgressReporting(p => progress = p))
            {
                // Cancellation is checked only between blocks: tasks already issued are not
                // stopped, and a block already entered is awaited to its end.
                if (token.IsCancellationRequested)
                {
                    yield break;
                }

                foreach ((IUnit part, Task<ApiResult> task) in block.Tasks)
                {
                    ApiResult result = await task;

                    // A failed part is reported through the record's error field rather than by
                    // throwing, so later parts are still reported.
                    yield return new((float)progress, part.Name, result.Error);
                }
            }
        }

        #endregion

        #region private
        private static TaskBlock<ApiResult> uploadExecutorConfig(IConfigApi api, IUnit unit, CancellationToken token)
        {
            TaskBlock<ApiResult> block = new(new List<(IUnit Unit, Task<ApiResult> Task)>());

            // Only direct children of the unit that are executors are taken; deeper executors are
            // not visited.
            IEnumerable<IUnit> executors = unit
            .GetChildren()
            .Where(x => x is Executor);

            foreach (IUnit child in executors)
            {
                // The pattern match is needed to get the typed Executor for Setup, even though the
                // Where clause has already filtered the children.
                if (child is not Executor executor)
                {
                    continue;
                }

                block.Tasks.Add(new(child
                , api.Setup(executor, token)));
            }

            return block;
        }

        private static TaskBlock<ApiResult> uploadReaderConfig(
            IConfigApi api, IUnit unit, CancellationToken token)
        {
            TaskBlock<ApiResult> block = new(new List<(IUnit Unit, Task<ApiResult> Task)>());

            // Pairs each executor child with its own children so that each reader is set up
            // together with the executor it belongs to.
            IEnumerable<(IUnit First, IEnumerable<IUnit> Second)> children = unit
            .GetChildren()
            .Where(x => x is Executor)
            .Select(x => (x, x.GetChildren()));

            foreach ((IUnit parent, IEnumerable<IUnit> parentChildren) in children)
            {
                if (parent is not Executor executor)
                {
                    continue;
                }

                foreach (IUnit child in parentChildren)
                {
                    if (child is not Reader reader)
                    {
                        continue;
                    }

                    block.Tasks.Add(new(reader
                    , api.Setup(executor, reader, token)));
                }
            }

            return block;
        }

        private static TaskBlock<ApiResult> uploadVerificationConfig(
            IConfigApi api, IUnit unit, CancellationToken token)
        {
            TaskBlock<ApiResult> block = new(new List<(IUnit Unit, Task<ApiResult> Task)>());

            // Collects readers one level below each executor child; the devices checked against
            // them come from the unit's direct children instead.
            IEnumerable<IUnit> readers = unit
            .GetChildren()
            .Where(x => x is Executor)
            .SelectMany(x => x.GetChildren())
            .Where(x => x is Reader);

            foreach (IUnit entry in readers)
            {
                if (entry is not Reader reader)
                {
                    continue;
                }

                // One row of four slots, shared by every device setup for this reader; each setup
                // overload writes its own slot before calling Setup.
                string[][] verifies =
                [
                [null!, null!, null!, null!],
                ];

                // For example, if an alcobaryer and then a remote controller match, the first
                // Setup sees ["alcobaryer", null, null, null] and the second is called after slot
                // 2 is set to "rc", with slot 0 still filled.
                foreach (IUnit child in unit.GetChildren())
                {
                    if (child is not ChildDevice device ||
                        !isVerificationDevice(reader, device))
                    {
                        continue;
                    }

                    // A matching ChildDevice of any other type yields null and adds no task.
                    Task<ApiResult>? task = child switch
                    {
                        Alcobaryer alco => setup(api, alco, reader, ref verifies, token),
                        ExternalDevice ext => setup(api, ext, reader, ref verifies, token),
                        RemoteController pult => setup(api, pult, reader, ref verifies, token),
                        _ => null
                    };

                    if (task is not null)
                    {
                        block.Tasks.Add(new(child, task));
                    }
                }
            }

            return block;
        }

        private static Task<ApiResult> setup(
            IConfigApi api
            , Alcobaryer alcobaryer
            , Reader reader
            , ref string[][] verifies
            , CancellationToken token)
        {
            verifies[0][0] = "alcobaryer";

            return api.Setup(alcobaryer, reader, verifies, token);
        }

        private static Task<ApiResult> setup(
            IConfigApi api
            , ExternalDevice externalDevice
            , Reader reader
            , ref string[][] verifies
            , CancellationToken token)
        {
            verifies[0][1] = "ext_dev_1";

            return api.Setup(externalDevice, reader, verifies, token);
        }

        private static Task<ApiResult> setup(
            IConfigApi api
            , RemoteController remoteController
            , Reader reader
            , ref string[][] verifies
            , CancellationToken token)
        {
            verifies[0][2] = "rc";

            return api.Setup(remoteController, reader, verifies, token);
        }

        /// <summary>
        /// Returns validity of the specified device
        /// </summary>
        /// <param name="reader">
        /// Source unit of devices verification
        /// </param>
        /// <param name="device">
        /// Checked device
        /// </param>
        /// <returns>
        /// Validity flag
        /// </returns>
        private static bool isVerificationDevice(Reader reader, ChildDevice device)
        {
            // A device matches if its address equals any of the reader's three addresses, whatever
            // its kind; the type switch in uploadVerificationConfig then decides which setup runs.
            return
                reader.AlcobaryerAddress == device.Address ||
                reader.ExternalDeviceAddress == device.Address ||
                reader.RemoteControllerAddress == device.Address;
        }
        #endregion
    }
}
