/*
 * Argument payload for the files_get command, selecting files by name; each constructor (empty,
 * one name or a sequence of names) only forwards to EntityNames.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;

namespace Brivimex.Service.FileManager.Commands
{
    [Name("files_get")]
    public class FilesGetArguments : EntityNames
    {
        public FilesGetArguments()
        {
        }

        public FilesGetArguments(String name) : base(name)
        {
        }

        public FilesGetArguments(IEnumerable<String> names) : base(names)
        {
        }   
    }
}
