/*
 * Carries one registry change from Mode's OnChangeMode event: the mode, the kind of change and an
 * id string. Mode is null for Done. The id is a point Id or a time zone number.
 */
using dralaria.brivirio.module.services;
using System;
using System.Data.Common;
using MySql.Data.MySqlClient;
using DbConnection = System.Data.Common.DbConnection;
using NorrinixJournalEvent = RunModule.norrinix_run.Properties.Resources;

namespace RunModule.DeviceProtocol
{
    class ModeChangeArgs : EventArgs
    {
        internal Mode Mode { get; private set; }
        internal ChangesType TypeChanges { get; private set; }
        internal string OldIDChangedObj { get; private set; }
        internal ModeChangeArgs(Mode m, ChangesType tc, string oldId)
        {
            Mode = m;
            TypeChanges = tc;
            OldIDChangedObj = oldId;
        }
    }
}
