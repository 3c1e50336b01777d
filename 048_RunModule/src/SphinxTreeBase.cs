/*
 * Base for the Sphinx tree nodes. It gives each node a logger, access to its SphinxServer, and
 * deduplicated reporting of its state list to the core. onInit creates the state list,
 * CheckStatesEqual compares lists as sets, and the compareAndSendNewStates overloads send a
 * set-state message only when the set changed and is not empty.
 */
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using SharpUtils;
using Microsoft.Extensions.Logging;
using dralaria.boilerplate.common;

namespace RunModule
{
    /// <summary>
    /// Базовый класс дерева для всех элементов sphinx интегратора
    /// </summary>
    internal abstract class SphinxTreeBase : TreeBase
    {
        protected List<string> _currentStates;

        protected ILogger Log { get; private set; }

        protected SphinxServer Server
        {
            // The nearest SphinxServer ancestor, or the node itself when it is the server; null
            // when neither applies.
            get { return GetParent<SphinxServer>() ?? (this as SphinxServer); }
        }

        public override void Release()
        {

        }

        internal SphinxTreeBase(string id, CreateChildDelegate creator, ILogger log)
            : base(id, creator, true, false)
        {
            this.Log = log;
            ListCurrentStates = new dralaria.driver.norrinix.norrinix_run.NorrinixStateMachine();
        }

        internal SphinxTreeBase(Msg prms, ILogger log)
            : base(prms)
        {
            this.Log = log;
            ListCurrentStates = new dralaria.driver.norrinix.norrinix_run.NorrinixStateMachine();
        }

        internal void SendSystemMessage(string param0)
        {
            SendMessage("SYSTEM_MESSAGE", param0);
        }

        internal void SendMessageEx(Msg msg)
        {
            SendMessage(msg);
        }

        protected override void onInit(Msg message)
        {
            _currentStates = new List<string>();
        }

        /// <summary>
        /// Compares as sets, ignoring order and duplicates: A,B,B equals B,A. Needs onInit to have
        /// created _currentStates.
        /// </summary>
        internal bool CheckStatesEqual(List<string> states)
        {
            return !states.Except(_currentStates).Any() && !_currentStates.Except(states).Any();

        }

        protected void compareAndSendNewStates(params string[] newStates)
        {
            if (!CheckStatesEqual(newStates.ToList()))
            {
                _currentStates = newStates.ToList();
                // The new list is stored even when empty, but only a non-empty one is sent, so
                // clearing the states sends nothing.
                if (_currentStates.Any())
                {
                    SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, newStates.ToArray()));
                }
            }
        }

        protected void compareAndSendNewStates(List<string> newStates, bool forced = false)
        {
            if (forced || !CheckStatesEqual(newStates))
            {
                // Stores the caller's list itself, not a copy. forced skips the comparison and
                // resends any non-empty list.
                _currentStates = newStates;
                if (_currentStates.Any())
                {
                    SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, newStates.ToArray()));
                }
            }
        }

    }
}
