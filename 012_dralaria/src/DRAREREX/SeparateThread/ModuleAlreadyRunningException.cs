/*
 * Exception type with only a parameterless constructor, carrying no extra data.
 */
using System;

namespace DRAREREX.SeparateThread
{
    public class ModuleAlreadyRunningException : Exception
    {
        public ModuleAlreadyRunningException()
        {
        }
    }
}
