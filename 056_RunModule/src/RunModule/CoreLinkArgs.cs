/*
 * Event arguments that carry one text string, set once at construction.
 */
using DRAREREX.Misc;
using System;

namespace RunModule
{
    internal class CoreLinkArgs(string info) : EventArgs
    {
        internal String Info { get; private set; } = info;
    }
}
