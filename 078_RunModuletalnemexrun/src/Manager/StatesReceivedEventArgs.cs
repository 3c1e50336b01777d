/*
 * Carries a dictionary of ObjectState values keyed by int as event data. A null dictionary is
 * replaced by an empty one, so States is not null after construction.
 */
using System;
using System.Collections.Generic;
using CSharpRunUtils.IntellectTree;

namespace RunModule.talnemex_run.Manager
{
    internal class StatesReceivedEventArgs : EventArgs
    {
        internal Dictionary<int, ObjectState> States;

        public StatesReceivedEventArgs(Dictionary<int, ObjectState> partitonsStates)
        {
            States = partitonsStates ?? new Dictionary<int, ObjectState>();
        }
    }
}
