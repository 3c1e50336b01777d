/*
 * Exception type that adds nothing beyond a parameterless constructor.
 */
using System;

namespace DRAREREX.SeparateThread
{
    public class OnProcessIterationIsNullException : Exception
    {
        public OnProcessIterationIsNullException()
        {
        }
    }
}
