/*
 * Turns reader actions into UpdateReader calls on the reader's parent server. ExecuteActionAsync
 * is the entry point. OPEN_TEMPORARILY goes through OpenTemporarilyAsync, which sends HELD_OPEN,
 * waits the reader's configured seconds, then sends a restoring action. Every other action is sent
 * once by ExecuteReaderActionAsync. All paths log and return false rather than throw.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using dralaria.driver.vauban_verso.module.impl.Communication.VaubanEndpoints;
using dralaria.driver.vauban_verso.module.impl.Entities;
using dralaria.driver.vauban_verso.module.impl.Enums;
using dralaria.driver.vauban_verso.module.impl.Helpers;

namespace dralaria.driver.vauban_verso.module.impl.ActionHandlers
{
    internal class ReaderActionHandler : IActionHandler<Reader, ReaderActionEnum>
    {
        private readonly ILogger _logger;
        private readonly VaubanReaderEndpoints _readerEndpoints;
        private readonly IServerHelper _serverHelepr;

        public ReaderActionHandler(ILogger logger, VaubanReaderEndpoints readerEndpoints, IServerHelper serverHelper)
        {
            _logger = logger;
            _readerEndpoints = readerEndpoints;
            _serverHelepr = serverHelper;
        }



        /// <summary>
        /// Sends the action's numeric enum value as the State parameter, so the ReaderActionEnum
        /// values are the codes the server receives. Returns true only for HTTP 200 or 202. Any
        /// other status gives false, including the 500 or 503 that the endpoint and client map
        /// failures to.
        /// </summary>
        private async Task<bool> ExecuteReaderActionAsync(Reader? reader, ReaderActionEnum actionEnum)
        {
            try
            {
                if (reader == null)
                {
                    _logger.LogError($"UpdateReader error: reader is null || ACTION: {actionEnum}");
                    return false;
                }

                var parentServer = _serverHelepr.FindParentServer(reader);

                // A reader whose parent server is not found ends here with false and no log entry.
                if (parentServer == null)
                {
                    return false;
                }

                var statusCode = await _readerEndpoints.UpdateReaderAsync(parentServer, reader.DeviceIndex, (int)actionEnum);

                if (statusCode == HttpStatusCode.OK || statusCode == HttpStatusCode.Accepted)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                _logger.LogError($"ExecuteReaderActionAsync error: {ex.Message} || {ex.InnerException}");
                return false;
            }


        }

        private async Task<bool> OpenTemporarilyAsync(Reader reader)
        {
            try
            {
                if (reader == null)
                {
                    _logger.LogError("OpenTemporarily error: reader is null");
                    return false;
                }

                // The reader's current state string must name a ReaderStateEnum member; otherwise
                // nothing is sent and the result is false.
                if (!Enum.TryParse(reader.GetCurrentState(), out ReaderStateEnum state))
                {
                    return false;
                }

                // Default restore target. Only a reader currently HELD_CLOSED is returned to
                // HELD_CLOSE; every other parsed state ends in REGULAR_MODE.
                var backToPreviousStateAction = ReaderActionEnum.REGULAR_MODE;

                //HELD OPEN and OPEN TEMPORARILY are impossible together
                if (state == ReaderStateEnum.HELD_CLOSED)
                {
                    backToPreviousStateAction = ReaderActionEnum.HELD_CLOSE;
                }

                var openSucceded = await ExecuteReaderActionAsync(reader, ReaderActionEnum.HELD_OPEN);

                if (!openSucceded)
                {
                    _logger.LogError("OpenTemporarily error: Open command not executed");
                    return false;
                }

                // Seconds become milliseconds, e.g. 5 becomes 5000. The wait is awaited, so the
                // caller's task completes only after the restore step. A negative time makes
                // Task.Delay throw, which the catch turns into false.
                await Task.Delay(reader.OpenTemporarilyTimeInSeconds * 1000);

                // A failure here comes after HELD_OPEN was already accepted, and no further
                // restore is attempted.
                var closeSucceded = await ExecuteReaderActionAsync(reader, backToPreviousStateAction);

                if (!closeSucceded)
                {
                    _logger.LogError("OpenTemporarily error: Close command not executed");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError($"OpenTemporarilyAsync error: {ex.Message} || {ex.InnerException}");
                return false;
            }
        }


        public async Task<bool> ExecuteActionAsync(Reader obj, ReaderActionEnum actionEnum)
        {

            if (actionEnum == ReaderActionEnum.OPEN_TEMPORARILY)
            {
                return await OpenTemporarilyAsync(obj);
            }

            return await ExecuteReaderActionAsync(obj, actionEnum);
        }
    }
}
