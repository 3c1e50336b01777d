/*
 * Input for files_unregister, naming the files to unregister as strings held by the EntityNames
 * base; constructors accept none, one name, or a sequence.
 */
using System.Collections.Generic;

namespace Brivimex.Service.FileManager.Commands
{ 
    [Name("files_unregister")]
    public class FilesUnregisterArguments : EntityNames
    {
        #region Public constructors

        public FilesUnregisterArguments() { }

        public FilesUnregisterArguments(string name) : base(name) { }

        public FilesUnregisterArguments(IEnumerable<string> names) : base(names) { }

        #endregion
    }
}
