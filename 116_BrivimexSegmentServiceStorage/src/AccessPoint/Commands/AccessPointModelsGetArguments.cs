/*
 * Names one node and a set of model names; the HashSet drops repeated model names.
 */
using System.Collections.Generic;

namespace Brivimex.Segment.Service.Storage.AccessPoint.Commands
{
    public class AccessPointModelsGetArguments
    {
        public string NodeName { get; set; }

        public HashSet<string> ModelNames { get; set; }
    }
}
