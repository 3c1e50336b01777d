/*
 * Base node for tree elements that track a set of state strings and report changes through
 * messages. On init it seeds the set from an optional '+'-joined parameter and reports "OK". After
 * that, compareAndSendNewStates sends a set-state message only when the new set differs from the
 * stored one. ProcessEvent attaches the destination's name to an event message before sending it.
 * The link, reply and release hooks do nothing here and return nothing useful.
 */
using DRAREREX.Misc;
using SharpUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RunModule
{
    abstract class RubiconTreeBase : TreeBase
    {
        protected List<string> _currentStates;

        internal virtual void ProcessPPKLink(bool link) {
        }

        internal RubiconTreeBase(string id, CreateChildDelegate creator) : base(id, creator, true, false)
        {
        }

        internal RubiconTreeBase(Msg prms) : base(prms)
        {
        }

        protected override void onInit(Msg message)
        {
            _currentStates = new List<string>();

            // For example, "ARMED+FAULT" becomes two states, and empty pieces such as those in
            // "A++B" are dropped.
            if (message.ContainsParam(RubiconParams.INITIAL_STATE))
                _currentStates.AddRange( message.GetParam(RubiconParams.INITIAL_STATE).Split('+', StringSplitOptions.RemoveEmptyEntries));

            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, "OK"));
        }

        /// <summary>
        /// Compares the two as sets, ignoring order and duplicates, so ["A","A"] equals ["A"].
        /// </summary>
        internal bool CheckStatesEqual(IEnumerable<string> states)
        {
            return states.Except(_currentStates).Count() == 0 && _currentStates.Except(states).Count() == 0;
        }

        protected void compareAndSendNewStates(string newState)
        {
            this.compareAndSendNewStates(new List<string> { newState });
        }

        protected void compareAndSendNewStates(IEnumerable<string> newStates)
        {
            if (CheckStatesEqual(newStates))
                return;

            // The stored set is replaced before sending, so a repeat of the same states is
            // suppressed next time.
            _currentStates = new List<string>(newStates);
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, newStates.ToArray()));
        }

        internal virtual bool PreprocessReactAnswer(TransportReact react, PPKResponse responce)
        {
            return false;
        }

        protected void sendSystemMessage(string param0)
        {
            var msg = new Msg(base.CoreType, base.CoreId, "SYSTEM_MESSAGE");
            msg.SetParam("param0", param0);
            this.SendMessage(msg);
        }

        protected void sendMessage(string action, string param0 = "")
        {
            Msg msg = new Msg(this.CoreType, this.CoreId, action);
            if (!String.IsNullOrEmpty(param0))
                msg.SetParam("param0", param0);
            this.SendMessage(msg);
        }

        /// <summary>
        /// Adds the destination's "name" parameter in parentheses: param0 "Alarm" with destination
        /// "Zone 1" becomes "Alarm (Zone 1)". If param0 is empty and there is no destination, the
        /// prepared message's param0 is left as it was.
        /// </summary>
        internal virtual void ProcessEvent(RubiconEvent eventRecord, RubiconTreeBase destination,
            Msg prepearedMessage, string param0, dralaria.brivirio.module.services.User user)
        {
            StringBuilder sb = new StringBuilder(param0);
            if (destination != null)
            {
                if (sb.Length > 0)
                    sb.Append(" ");

                sb.AppendFormat("({0})", destination.DrarerexParams.GetParam("name"));
            }
            if (sb.Length > 0)
                prepearedMessage.SetParam("param0", sb.ToString());

            this.SendMessage(prepearedMessage);
        }

        public override void Release()
        {
        }
    }
}
