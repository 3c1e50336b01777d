/*
 * Route segment names for the file manager web API: the files controller and its upload action.
 */
using System;


namespace Brivimex.Service.FileManager
{
    public class FileManagerServiceWebApiEndpoints
    {
        public const String Controller = "files";
        public const String Upload = "upload";
    }
}
