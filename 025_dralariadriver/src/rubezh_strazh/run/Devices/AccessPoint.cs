/*
 * Handles one access point unit. An incoming message either answers a pending access request by
 * posting a Confirmation that carries the request uuid, or, when its action names an
 * AccessPointState value, sends that state to the controller and then reads the controller back.
 * The latest controller snapshot is kept in _state: SetState stores it and calls UpdateState, and
 * ResetState clears it. evaluateState adds the snapshot's State after the base states.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

using DRAREREX.Misc;

using Microsoft.Extensions.Logging;

using dralaria.driver.rubezh_strazh.api;
using dralaria.driver.rubezh_strazh.module.run.Utils;

using dralaria.primitives.consts;

using dralaria.brivirio.module.services;

namespace dralaria.driver.rubezh_strazh.run.Devices {
    // контроллер точки доступа

    [CoreObject("RUBEZH_STRAZH_AP")]
    class AccessPoint : RubezhStrazhTreeBase {

        public override UnitType Type => UnitType.GROUP;

        internal string ApType => DrarerexParams.GetParam("ap_type");

        internal string Terra => DrarerexParams.GetParam("terra");

        internal string SideATerra => DrarerexParams.GetParam("side_a_terra");

        internal string SideBTerra => DrarerexParams.GetParam("side_b_terra");

        /// <summary>
        /// Holds the latest controller snapshot. It is null before the first SetState and after
        /// ResetState, and then evaluateState adds nothing of its own.
        /// </summary>
        private RubezhAccessPoint _state;

        internal AccessPoint(Msg prms, SprParser spr) : base(prms, spr) { }

        protected override async ValueTask onMessageAsync(Msg message, CancellationToken token) {

            // Only ALLOW and DENY use this uuid, which identifies the access request being
            // answered.
            string requestUuid = message.GetParam("uuid");

            switch(message.Action) {

                case "ALLOW":

                    await Client.PostAsync(new Confirmation {
                        RequestUuid = requestUuid,
                        Resolution = "ALLOWED"
                    }, token);
                    break;

                case "DENY":

                    await Client.PostAsync(new Confirmation {
                        RequestUuid = requestUuid,
                        Resolution = "FORBIDDEN"
                    }, token);
                    break;

                default:

                    // An action that is neither ALLOW, DENY nor an AccessPointState name is
                    // ignored without error.
                    if(Enum.TryParse(message.Action, out AccessPointState ss)) {

                        GeneralResponse response = await Client.AccessPointSetStateAsync(UUID, ss, token);

                        if(!response.Success) {

                            // A failed command stops here, so the state is not read back and the
                            // previous snapshot is kept.
                            throw new Exception(response.Message);

                        }

                        // после отправки команды контроллер не сразу переходит в запрошенное состояние,
                        // поэтому перезапрашиваем его явно для отправки абоненту актуального состояния контроллера

                        SetState(await Client.GetAsync<RubezhAccessPoint>(UUID, token));

                    }

                    break;

            }

        }

        internal void SetState(RubezhAccessPoint state) {

            _state = state;

            UpdateState();

        }

        internal override void ResetState() {

            _state = null;

            base.ResetState();

        }

        protected override IEnumerable<string> evaluateState() {

            foreach(string s in base.evaluateState()) {

                yield return s;

            }

            // состояние ТД определяется состоянием контроллера

            RubezhAccessPoint state = _state;

            // The field is read once into a local, so the null check and the use see the same
            // snapshot even if SetState replaces it meanwhile.
            if(state != null) {

                yield return state.State.ToString();

            }

        }

    }

}
