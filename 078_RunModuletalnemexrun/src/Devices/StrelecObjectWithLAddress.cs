/*
 * Object with a 16-bit logical address that routes device commands to its segment. On init
 * LAddress is read before the base init runs, so it is already set while StrelecObject
 * initialises. After init the object hands itself to the parent segment's system manager through
 * UpdateState. Messages for state refresh, LEDs, test, reset and bypass are forwarded the same
 * way, after the base handler has run.
 */
using DRAREREX.Misc;
using dralaria.primitives.consts;
using CSharpRunUtils.IntellectTree;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Объект, имеющий логический адрес
    /// </summary>
    class StrelecObjectWithLAddress : StrelecObject
    {
        internal ushort LAddress { get; private set; }

        internal StrelecObjectWithLAddress(Msg message, UnitType unitType) : base(message, unitType)
        {
            _state = new ObjectState();
        }

        protected override void onInit(Msg msg)
        {
            setParams(msg);
            base.onInit(msg);
            GetParent<StrelecSegment>().SystemManager.UpdateState(this);
        }
        protected override void onSetParams(Msg oldParams)
        {
            // On a parameter change the address comes from the current parameters, not the old
            // ones in the argument, and is set before the base reacts.
            setParams(DrarerexParams);
            base.onSetParams(oldParams);
        }
        protected override void onMessage(Msg msg)
        {
            base.onMessage(msg);
            switch (msg.Action)
            {
                case "UPDATE_STATE":
                    {
                        GetParent<StrelecSegment>().SystemManager.UpdateState(this);
                        break;
                    }
                case "LED_GREEN":
                    {
                        // ManagementLed takes the green and red flags in that order: green is
                        // (true, false), red is (false, true) and off is (false, false).
                        GetParent<StrelecSegment>().SystemManager.ManagementLed(this, true, false);
                        break;
                    }
                case "LED_RED":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementLed(this, false, true);
                        break;
                    }
                case "LED_OFF":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementLed(this, false, false);
                        break;
                    }
                case "TEST":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementTest(this);
                        break;
                    }
                case "RESET":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementReset(this);
                        break;
                    }
                case "BYPASS":
                    {
                        // BYPASS passes true and UNBYPASS passes false to the same call.
                        GetParent<StrelecSegment>().SystemManager.ManagementBypass(this, true);
                        break;
                    }
                case "UNBYPASS":
                    {
                        GetParent<StrelecSegment>().SystemManager.ManagementBypass(this, false);
                        break;
                    }
            }
        }

        void setParams(Msg msg)
        {
            // The mask keeps the low 16 bits, so a parameter of 70000 becomes 4464 and -1 becomes
            // 65535 instead of overflowing the cast.
            LAddress = (ushort)(msg.GetParamAsInt32("_laddress") & 0xFFFF);
        }

        /// <summary>
        /// Получить состояние
        /// </summary>
        public ObjectState GetState()
        {
            return _state.Clone();
        }
    }
}
