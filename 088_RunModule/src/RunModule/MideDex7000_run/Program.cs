/*
 * Maps the type name of a create-object message to the tree node class that represents it. The
 * names match those emitted by MideDex7000Server.processReadCfg.
 */
using DRAREREX.Misc;
using SharpUtils;
using System;

namespace RunModule.MideDex7000_run
{
    internal static class Program
    {
        /// <summary>
        /// Dispatches on msg.SourceType and passes the whole message to the node's constructor. An
        /// unknown type throws InvalidOperationException, so every type the configuration can
        /// produce needs a case here.
        /// </summary>
        private static TreeBase createDelegate(Msg msg)
        {
            switch (msg.SourceType)
            {
                case "MIDEDEX7000_PANEL":
                    return new MideDex7000Panel(msg);
                case "MIDEDEX7000_PSU":
                    return new MideDex7000Psu(msg);
                case "MIDEDEX7000_PRINTER":
                    return new MideDex7000Printer(msg);
                case "MIDEDEX7000_CAN":
                    return new MideDex7000Can(msg);
                case "MIDEDEX7000_MODULES":
                    return new MideDex7000Modules(msg);
                case "MIDEDEX7000_LOOP":
                    return new MideDex7000Loop(msg);
                case "MIDEDEX7000_LOOP_DEVICES":
                    return new MideDex7000LoopDevices(msg);
                case "MIDEDEX7000_BUI_MODULES":
                    return new MideDex7000BuiModules(msg);
                case "MIDEDEX7000_BIO_DEVICES":
                    return new MideDex7000BioDevices(msg);
                case "MIDEDEX7000_DZONES":
                    return new MideDex7000Dzones(msg);
                case "MIDEDEX7000_AZONES":
                    return new MideDex7000Azones(msg);
                case "MIDEDEX7000_PZONES":
                    return new MideDex7000Pzones(msg);
                case "MIDEDEX7000_LEDBOARD":
                    return new MideDex7000Ledboard(msg);
                default:
                    throw new InvalidOperationException("Bad tree structure");
            }
        }
    }
}
