/*
 * Derives the state of one terminal device from its subdevice list. SetState stores the latest
 * RubezhDevice snapshot and calls UpdateState, and ResetState clears it. evaluateState yields the
 * base states and then states computed from each in-use subdevice. Address and Serial are read
 * from the unit's parameters.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DRAREREX.Misc;

using dralaria.driver.rubezh_strazh.api;
using dralaria.driver.rubezh_strazh.module.run.Utils;

using dralaria.primitives.consts;

using dralaria.brivirio.module.services;

namespace dralaria.driver.rubezh_strazh.run.Devices {
    // контроллер неадресного устройства

    [CoreObject("RUBEZH_STRAZH_DEVICE")]
    class Device : RubezhStrazhTreeBase {

        public override UnitType Type => UnitType.TERMINAL;

        public string Address => DrarerexParams.GetParam("address");

        public string Serial => DrarerexParams.GetParam("serial");

        /// <summary>
        /// Holds the latest snapshot. It is null before the first SetState and after ResetState,
        /// and then only the base states are produced.
        /// </summary>
        private RubezhDevice _state;

        internal Device(Msg prms, SprParser spr) : base(prms, spr) { }

        internal void SetState(RubezhDevice state) {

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

            RubezhDevice state = _state;

            if(state != null) {

                bool trouble = false;

                // определяем состояние устройства по списку ШС, подключенных к нему

                IEnumerable<Subdevice> subdevices = state.Subdevices?.Where(sd => sd.IsInUse == true) ?? Enumerable.Empty<Subdevice>();

                foreach(Subdevice sd in subdevices) {

                    // условие, подходящее для всех типов ШС

                    bool sdTroubled = !string.IsNullOrWhiteSpace(sd.ErrorStatus) || !string.IsNullOrWhiteSpace(sd.Notification);

                    // общее состояние устройства берем из состояния физических ШС

                    switch(sd.Type) {

                        // Every in-use link yields exactly one entry, so several links give
                        // several CONNECTED or DISCONNECTED entries.
                        case "link":

                            // нас интересует только ШС "связь", подключенный к центру, остальные
                            // состояния типов ШС игнорируем

                            yield return sdTroubled ? "DISCONNECTED" : "CONNECTED";
                            break;

                        case "tamper":

                            if(sdTroubled) {

                                yield return "TAMPER";

                            }

                            break;

                        default:

                            if(sdTroubled && !trouble) {

                                trouble = true; // неисправность может быть только одна, остальные игнорируем

                                yield return "TROUBLE";

                            }

                            break;

                    }

                }

            }

        }

    }

}
