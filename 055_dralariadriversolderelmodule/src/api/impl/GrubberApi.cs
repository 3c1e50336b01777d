/*
 * Builds the configuration tree for the SoldeRel device by walking every branch the web service
 * reports and querying that branch's controllers, inputs and outputs, doors and reader hardware.
 * Readers are attached to the doors that share their InterfaceHardwareId. Each branch becomes one
 * node whose children are controllers, then doors, then inputs, then outputs. Each branch is also
 * written to the repository under the device given at construction. The first failing web call
 * ends the whole download and returns that call's error with no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.solderel.module.api.interfaces;
using dralaria.driver.solderel.module.api.models;
using dralaria.driver.solderel.module.api.models.data_contracts;
using dralaria.driver.solderel.module.api.models.data_contracts.security;
using dralaria.driver.solderel.module.consts;
using dralaria.driver.solderel.module.interfaces;
using dralaria.driver.solderel.module.utils;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.solderel.module.api.impl
{
    /// <summary>
    /// Combines the web service client inherited from BaseApi with the device and repository used
    /// to record branches during a download.
    /// </summary>
    public sealed class GrubberApi : BaseApi, IGrubberApi
    {
        private readonly SoldeRelDevice _device;
        private readonly IIDCubeRepository _repository;

        public GrubberApi(IWebServiceApi api, SoldeRelDevice device, IIDCubeRepository repository, ILogger logger)
            : base(api, logger)
        {
            _device = device;
            _repository = repository;
        }

        public async Task<IApiResult<ReadConfigResponse>> DownloadConfiguration(CancellationToken token)
        {
            Logger.LogDebug(Driver.LogId, "Grubber API SoldeRel: Download configuration");
            var branchesApiResult = await Api.GetBranchAndCompanyIDAsync(token);

            if (!branchesApiResult.Success)
            {
                return new ApiResult<ReadConfigResponse>(null, branchesApiResult);
            }

            // Sized to the branch count; a branch node is added only after all four queries for
            // that branch succeed.
            var branchNodes = new List<INode>(branchesApiResult.Result.Length);

            foreach (var branch in branchesApiResult.Result)
            {
                // The controller, I/O and door queries take the branch ID wrapped in an ID
                // element, so branch 7 becomes "<ID>7</ID>", while the reader query below takes
                // the bare ID.
                var xmlId = $"<ID>{branch.ID}</ID>";
                var controllersApiResult = await Api.GetControllerStatusMultiBranchAsync(xmlId, token);

                // Branches handled in earlier iterations have already been written to the
                // repository, so returning here leaves those updates in place.
                if (!controllersApiResult.Success)
                {
                    return new ApiResult<ReadConfigResponse>(null, controllersApiResult);
                }

                var ioApiResult = await Api.GetInputOutputStatusAsync(xmlId, token);

                if (!ioApiResult.Success)
                {
                    return new ApiResult<ReadConfigResponse>(null, ioApiResult);
                }

                var doorsApiResult = await Api.GetDoorStatusAsync(xmlId, token);

                if (!doorsApiResult.Success)
                {
                    return new ApiResult<ReadConfigResponse>(null, doorsApiResult);
                }

                var readersApiResult = await Api.GetReaderHardwareAsync(branch.ID, token);

                if (!readersApiResult.Success)
                {
                    return new ApiResult<ReadConfigResponse>(null, readersApiResult);
                }

                // Each door gets the readers whose InterfaceHardwareId equals its own, so a door
                // with no matching reader gets an empty sequence, and a reader that matches
                // several doors is attached to each of them.
                var doorNodes = doorsApiResult.Result.Select
                (
                    d =>
                    {
                        var readers = readersApiResult.Result.Where
                                      (
                                          x => x.InterfaceHardwareId == d.InterfaceHardwareId
                                      )
                                      .Select(x => x.GetReaderNode());

                        return d.GetDoorNode(readers);
                    }
                );

                // Readers whose InterfaceHardwareId matches no door are left out of the tree, and
                // are only logged so the gap shows up.
                foreach (var reader in readersApiResult.Result.Where
                         (
                             x => !doorsApiResult.Result.Any
                                  (
                                      d => x.InterfaceHardwareId == d.InterfaceHardwareId
                                  )
                         )
                        )
                {
                    Logger.LogWarning(Driver.LogId, "Missed reader. Name: {0}. HardwareId: {1}. ControllerName: {2}",
                                      reader.Name, reader.InterfaceHardwareId, reader.ControllerName);
                }


                // Inputs and outputs come from the same I/O records. A record yields an input node
                // only when InputID is above zero and an output node only when OutputID is above
                // zero, so one record can produce both nodes, one of them or neither.
                var children = controllersApiResult.Result.Select(x => x.GetControllerNode())
                                                   .Concat(doorNodes)
                                                   .Concat
                                                   (
                                                       ioApiResult.Result
                                                                  .Where(x => x.InputID > 0)
                                                                  .Select(x => x.GetInputNode())
                                                   )
                                                   .Concat
                                                   (
                                                       ioApiResult.Result
                                                                  .Where(x => x.OutputID > 0)
                                                                  .Select(x => x.GetOutputNode())
                                                   );

                branchNodes.Add(branch.GetBranchNode(children));

                // Stores the branch's ID, name and company name under this device, once per
                // branch, after its node has been added.
                await _repository.UpdateBranch
                    (
                        new SoldeRelBranch()
                        {
                            SoldeRelDevice = _device, ApiId = branch.ID, ApiName = branch.Name,
                            CompanyName = branch.CompanyName
                        },
                        token
                    );
            }

            // The tree root uses the fixed "DRALARIA_SOLDEREL" type with no ID and no properties.
            return new ApiResult<ReadConfigResponse>(new ReadConfigResponse(string.Empty, "DRALARIA_SOLDEREL", new Dictionary<string, object>(), branchNodes));
        }

        /// <summary>
        /// Holds nothing of its own to release; the web service client and repository are not
        /// disposed here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
