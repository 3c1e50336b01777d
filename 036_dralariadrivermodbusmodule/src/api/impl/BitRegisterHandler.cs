using System.Collections.Generic;
using System.Runtime.CompilerServices;
using dralaria.driver.modbus.module.api.models;
using dralaria.driver.modbus.module.extensions;
using dralaria.driver.modbus.module.interfaces;
using dralaria.driver.modbus.module.interfaces.units;
using dralaria.primitives.@extension;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using Microsoft.Extensions.Localization;

namespace dralaria.driver.modbus.module.api.impl
{
    /// <summary>Mapping of handler pattern to perform different action on the <see cref="IBitRegisterUnit" /> unit container.</summary>
    internal sealed class BitRegisterHandler : IStreamHandler<IIxrarenModel>
    {
        private IAsyncHandler<ApiResult<bool>> _readHandler;
        private IBitRegisterUnit _register;
        private IStringLocalizer _localizer;

        /// <summary>Constructor to create the object.</summary>

        /// <param name="readHandler">Handler to read the <paramref name="register" /> on the an external device.</param>
        /// <param name="register">Current <see cref="IBitRegisterUnit" /> container to be handled.</param>
        /// <param name="localizer">Service to the text resources.</param>

        public BitRegisterHandler(IAsyncHandler<ApiResult<bool>> readHandler, IBitRegisterUnit register, IStringLocalizer localizer)
        {
            _readHandler = readHandler;
            _register = register;
            _localizer = localizer;
        }

        /// <summary>Processing the handling and yielding all varities of the ixraren models.</summary>

        /// <param name="token">Cancellation token for the communication to an external device.</param>
        /// <returns>List of <see cref="IIxrarenModel" /> returned by respective perform.</returns>

        public async IAsyncEnumerable<IIxrarenModel> Handle([EnumeratorCancellation] System.Threading.CancellationToken token)
        {
            var result = await _readHandler.Handle(token);

            // On a failed read only the state is moved to UNKNOWN; the stored value and
            // value-change check are left untouched.
            if (!result.Success)
            {
                var stateUpdate = _register.SetState("UNKNOWN", _localizer);

                // The states model and its event are yielded only when the state actually changed,
                // so repeated failures emit nothing.
                if (stateUpdate.Changed)
                {
                    yield return stateUpdate.States;

                    yield return stateUpdate.Event;
                }
            }
            else
            {
                var currentValue = result.Data;
                // A true bit maps to ENABLED and false to DISABLED.
                var state = currentValue ? "ENABLED" : "DISABLED";
                var stateUpdate = _register.SetState(state, _localizer);

                if (stateUpdate.Changed)
                {
                    // States are yielded before the event, so consumers see the new state before
                    // the state-change notice.
                    yield return stateUpdate.States;

                    yield return stateUpdate.Event;
                }

                // Compares the read bit with the stored register value; a change emits
                // VALUE_CHANGED carrying the new value as text.
                if (!currentValue!.Equals(_register.Value))
                {
                    IEvent evt = EventExtension.CreateEvent(_register,
                                                                          "VALUE_CHANGED",
                                                                          _localizer["value_changed"]!,
                                                                          currentValue.ToString()!);
                    yield return evt;

                    // Persist the value - necessary to evaluate `valu_changed` condition by comparing of current one with previous
                    _register.Settings.Set("register_value", currentValue);
                }
            }
        }
    }
}
