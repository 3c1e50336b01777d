/*
 * Base for panel units: holds the unit's DeviceState, relays each state change through OnSetState,
 * and filters status words so setByte only sees new words for this unit's address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DRAREREX.Misc;
using SharpUtils;

namespace RunModule
{
    internal abstract class MideDex7000TreeBase:TreeBase
    {
        #region Fields

        /// <summary>
        /// Last word handled; 0xFFFF means none yet, so the next word is handled unless it is
        /// itself 0xFFFF.
        /// </summary>
        protected ushort _localTempMemory { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// Номер прибора на системном уровне (с начало 1, если c 0 - перекрывается ИНИТом)
        /// </summary>
        internal int Address
        {
            get { return DrarerexParams.GetParamAsInt32("address"); }
        }

        protected internal DeviceState DeviceState { get; protected set; }

        #endregion

        #region Constructor & related methods

        internal MideDex7000TreeBase(Msg prms) : base(prms)
        {
            _localTempMemory = UInt16.MaxValue;
            DeviceState = new DeviceState();
            DeviceState.OnChangeStates += OnSetState;
        }

        #endregion
        internal void SetState(string state)
        {
            DeviceState.ChangeStates(new HashSet<string>() {state});
            _localTempMemory = UInt16.MaxValue;
        }
        protected override void onInit(Msg message)
        {
            base.onInit(message);
        }

        protected virtual void OnSetState(object sender, StateArgs e)
        {
            
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, DeviceState.GetStates()));
        }

        internal bool SetByte(ushort response, Int32 position)
        {
            bool res = false;
            // Words for other addresses, and repeats of the stored word, are ignored and return
            // false.
            if (position == Address && response != _localTempMemory)
            {
                Trace.WriteLine(string.Format("{0} ({1}) bits was/cur: {2:X4} -> {3:X4}",CoreType.Substring(11).ToLower(), Address, _localTempMemory, response));
                res = setByte(response, position);
                // Stored after setByte, so during setByte this field still holds the previous
                // word.
                _localTempMemory = response;
                
            }
            return res;
        }
        protected abstract bool setByte(ushort response, Int32 position);

    }
    
}
