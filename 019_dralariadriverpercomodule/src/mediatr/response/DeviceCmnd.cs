/*
 * MediatR handlers that turn an action id into device API calls. DeviceCmnd handles driver-wide
 * commands, ExecutorCmnd handles executor commands with or without a reader, and InputCmnd handles
 * pad inputs. Each handler unpacks its tuple from Generic.Data and rejects a null session or
 * session.Api. It then opens the matching API handle with using, so the handle is disposed after
 * the awaited call completes.
 */
using dralaria.driver.perco.module.api;
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.mediatr.request;
using dralaria.driver.perco.module.unit.child;
using dralaria.driver.perco.module.utils;
using dralaria.lib.driver.abstraction;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;
using MediatR;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.perco.module.mediatr.response
{
    /// <summary>
    /// Handles root-level actions for a session and reports informational results through the root
    /// data bus.
    /// </summary>
    public class DeviceCmnd : IRequestHandler<Generic<(ISession, RootNode<ISession>, IAction, IStringLocalizer?), ApiResult>, ApiResult>
    {
        private readonly ILogger _logger;
        private readonly IFactory _factory;

        public DeviceCmnd(ILogger<DeviceCmnd> logger, IFactory factory)
        {
            _logger = logger;
            _factory = factory;
        }

        public async Task<ApiResult> Handle(Generic<(ISession session, RootNode<ISession> root, IAction action, IStringLocalizer? localizer), ApiResult> request, CancellationToken cancellationToken)
        {
            var (session, root, action, localizer) = request.Data;
            // These checks throw ArgumentException carrying the parameter name before any API
            // handle is opened.
            if (session == null)
                throw new ArgumentException(nameof(session));
            if (session.Api == null)
                throw new ArgumentException(nameof(session.Api));

            // Unknown action ids return a failed ApiResult with code -2 instead of throwing.
            return action.Id switch
            {
                "SYNCHRO_TIME" => await setTime(session, cancellationToken),
                "GET_USER_COUNT" => await getUserCount(root, session, localizer, cancellationToken),
                _ => new ApiResult(false, "", -2),
            };
        }

        /// <summary>
        /// Sends the host's local time, not UTC, through the config API.
        /// </summary>
        private async ValueTask<ApiResult> setTime(ISession session, CancellationToken token)
        {
            using var api = await session.Api.GetConfigApi(token);

            return await api.SetTime(DateTime.Now, token);
        }

        private async ValueTask<ApiResult> getUserCount(RootNode<ISession> root, ISession session, IStringLocalizer? localizer, CancellationToken token)
        {
            using var api = await session.Api.GetGrubberApi(token);

            var result = await api.GetUserCount(token);
            if (result.IsOK)
            {
                // On success, writes a SYS_INFO event with the localized "user_count" text filled
                // with the count. A failed read returns code -1 and writes no event.
                var ev = root.CreateEvent("SYS_INFO", localizer.GetSysMsg(), string.Format(localizer!["user_count"], result.Result));
                await root.DataBus.Write(ev, token);
                return new ApiResult(true);
            }

            return new ApiResult(false, "", -1);
        }
    }

    /// <summary>
    /// The overload without a reader supports only the alarm actions. The reader overload adds
    /// open, close and mode changes that need a direction.
    /// </summary>
    public class ExecutorCmnd : 
        IRequestHandler<Generic<(ISession, Executor, IAction), ApiResult>, ApiResult>,
        IRequestHandler<Generic<(ISession, Executor, Reader, IAction), ApiResult>, ApiResult>
    {
        public async Task<ApiResult> Handle(Generic<(ISession, Executor, IAction), ApiResult> request, CancellationToken token)
        {
            var (session, ex, action) = request.Data;
            if (session == null)
                throw new ArgumentException(nameof(session));
            if (session.Api == null)
                throw new ArgumentException(nameof(session.Api));

            // The command API is opened before dispatch, so an unknown id still opens and disposes
            // a handle.
            using var api = await session.Api.GetCommandApi(token);
            return action.Id switch
            {
                "HANDLE_ALARM" => await handleAlarm(api, ex, token),
                "RAISE_ALARM" => await raiseAlarm(api, ex, token),
                _ => new ApiResult(false, "", -1)
            };
        }

        public async Task<ApiResult> Handle(Generic<(ISession, Executor, Reader, IAction), ApiResult> request, CancellationToken token)
        {
            var (session, ex, reader, action) = request.Data;
            if (session == null)
                throw new ArgumentException(nameof(session));
            if (session.Api == null)
                throw new ArgumentException(nameof(session.Api));

            using var api = await session.Api.GetCommandApi(token);            
            // The lowercased id becomes the open type, for example "OPEN_ONCE" becomes
            // "open_once".
            var id = action.Id.ToLower();
            // Missing address or direction settings fall back to -1 and are passed on unchanged.
            var address = ex.Settings.Get<int>("address", -1);
            var direction = reader.Settings.Get<int>("direction", -1);
            // Time defaults to 10 and is later cast to byte, so 300 becomes 44.
            var time = action.Settings.Get<int>("time", 10);

            // The three TO_*_MODE ids each map to one AccessMode value, and any other id returns
            // code -1.
            return action.Id switch
            {
                "OPEN_ONCE" or "OPEN_ONCEALWAYS" or "OPEN_ALWAYS" => await open(api, time, id, address, direction, token),
                "CLOSE" => await close(api, address, direction, token),
                "HANDLE_ALARM" => await handleAlarm(api, ex, token),
                "RAISE_ALARM" => await raiseAlarm(api, ex, token),
                "TO_OPEN_MODE" => await changeMode(api, direction, AccessMode.Open, ex, token),
                "TO_CLOSED_MODE" => await changeMode(api, direction, AccessMode.Close, ex, token),
                "TO_CONTROL_MODE" => await changeMode(api, direction, AccessMode.Control, ex, token),
                _ => new ApiResult(false, "", -1)
            };
        }
        
        private static async ValueTask<ApiResult> close(ICommandApi api, int address, int direction, CancellationToken token)
        {
            return await api.Close(address, direction, token);
        }

        private static async ValueTask<ApiResult> open(ICommandApi api, int time, string type, int address, int direction, CancellationToken token)
        {            
            return await api.Open(address, direction, (byte)time, type, token);
        }
        
        private static async ValueTask<ApiResult> handleAlarm(ICommandApi api, Executor ex, CancellationToken token)
        {
            return await api.HandleAlarm(ex, token);
        }
        
        private static async ValueTask<ApiResult> raiseAlarm(ICommandApi api, Executor ex, CancellationToken token)
        {
            return await api.RaiseAlarm(ex, token);
        }

        private static async ValueTask<ApiResult> changeMode(ICommandApi api, int direction, AccessMode newMode, Executor ex, CancellationToken token)
        {
            return await api.ChangeMode(ex, direction, newMode, token);
        }
    }

    /// <summary>
    /// Drives pad inputs through the command API, scaling the duration to suit the API version.
    /// </summary>
    public class InputCmnd : IRequestHandler<Generic<(ISession, Pad, IAction), ApiResult>, ApiResult>
    {
        private readonly ILogger _logger;
        public InputCmnd(ILogger<InputCmnd> logger)
        {
            _logger = logger;
        }

        public async Task<ApiResult> Handle(Generic<(ISession, Pad, IAction), ApiResult> request, CancellationToken cancellationToken)
        {
            var (session, input, action) = request.Data;
            if (session == null)
                throw new ArgumentException(nameof(session));
            if (session.Api == null)
                throw new ArgumentException(nameof(session.Api));

            // Time defaults to 3 when the setting is absent.
            var time = action.Settings.Get<int>("time", 3);

            // For PercoVersion.V3 the time is multiplied by 1,000,000, so 3 becomes 3,000,000.
            // Other versions pass it through unchanged.
            var multi = session.Api.Version switch
            {
                PercoVersion.V3 => 1000 * 1000,
                _ => 1,
            };

            time *= multi;
            // Unlike the other handlers, an unknown id throws NotImplementedException.
            return action.Id switch
            {
                "ACTIVATE" => await activate(session, input, time, cancellationToken),
                "NORMALIZE" => await normalize(session, input, time, cancellationToken),
                _ => throw new NotImplementedException(),
            };
        }

        /// <summary>
        /// Each helper opens its own command API handle and disposes it after the call.
        /// </summary>
        private static async ValueTask<ApiResult> activate(ISession session, Pad input, int time, CancellationToken token)
        {
            using var api = await session.Api.GetCommandApi(token);
            return await api.Activate(input.Address, time, token);
        }

        private static async ValueTask<ApiResult> normalize(ISession session, Pad input, int time, CancellationToken token)
        {
            using var api = await session.Api.GetCommandApi(token);
            return await api.Normalize(input.Address, time, token);
        }
    }
}
