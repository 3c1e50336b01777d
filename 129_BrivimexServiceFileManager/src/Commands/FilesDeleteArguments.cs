/*
 * Argument payload for the files_delete command, holding the names of the files to delete; each
 * constructor (empty, one name or a sequence of names) only forwards to EntityNames.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

namespace Brivimex.Service.FileManager.Commands
{
    [Name("files_delete")]
    public class FilesDeleteArguments : EntityNames
    {
        public FilesDeleteArguments()
        {
        }

        public FilesDeleteArguments(String name) : base(name)
        {
        }

        public FilesDeleteArguments(IEnumerable<String> names) : base(names)
        {
        }   
    }
}
