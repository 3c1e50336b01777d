using System.Globalization;

namespace System.IO
{
    public static class Files
    {
        /// <summary>
        /// Creates an empty file and returns its path. A taken name gets a counter: "report.txt",
        /// then "report (1).txt", then "report (2).txt".
        /// </summary>
        public static string CreateFileWithUniqueName(string path, string desiredName)
        {
            var desiredNameWithoutExtension = Path.GetFileNameWithoutExtension(desiredName);
            var desiredNameExtension = Path.GetExtension(desiredName);
            var finalPath = string.Empty;
            var newFilePath = Path.Combine(path, desiredName);
            int count = 0;
            do
            {
                // A missing directory or drive fails for every name, so those exceptions are
                // rethrown rather than retried.
                try
                {
                    if (!File.Exists(newFilePath))
                    {
                        // CreateNew fails if another process took the name after the existence
                        // check; the loop then tries the next name.
                        using (new FileStream(newFilePath, FileMode.CreateNew, FileAccess.Write))
                        {
                            finalPath = newFilePath;
                        }
                    }
                }
                catch (DirectoryNotFoundException) { throw; }
                catch (DriveNotFoundException) { throw; }
                catch (IOException) when (File.Exists(newFilePath)) { /* file already exists */ }

                newFilePath = Path.Combine(path, $"{desiredNameWithoutExtension} ({++count}){desiredNameExtension}");

            } while (string.IsNullOrEmpty(finalPath));

            return finalPath;
        }

        public static void DirectoryCopy(string sourcePath, string targetPath, bool withSubdirectories = true) => DirectoryCopy(new DirectoryInfo(sourcePath), new DirectoryInfo(targetPath), withSubdirectories);
        public static void DirectoryCopy(DirectoryInfo source, DirectoryInfo target, bool withSubdirectories = true)
        {
            // The target is created even when the source does not exist, which leaves it empty.
            Directory.CreateDirectory(target.FullName);

            if (!Directory.Exists(source.FullName))
                return;

            // Existing target files are overwritten, and target files absent from the source are
            // kept.
            foreach (var file in source.GetFiles())
                file.CopyTo(Path.Combine(target.FullName, file.Name), true);

            if (!withSubdirectories)
                return;

            foreach (var sourceSubDirectory in source.GetDirectories())
                DirectoryCopy(sourceSubDirectory, target.CreateSubdirectory(sourceSubDirectory.Name), true);
        }

        /// <summary>
        /// Normaliza una ruta para que sea absoluta en caso que no lo sea.
        /// </summary>
        /// <param name="path"> La ruta a normalizar. </param>
        /// <param name="relativeTo"> Directorio relativo con el cual normalizar la ruta, si no se especifica se normaliza en base al directorio de trabajo actual. </param>
        /// <returns> La ruta normalizada. </returns>
        public static string EnsureAbsolutePath(this string path, string relativeTo = null)
        {
            // Null or whitespace is returned unchanged. Rooted paths are also returned as given,
            // without resolving "..".
            if (path.IsNullOrWhitespace())
                return path;

            if (Path.IsPathRooted(path))
                return path;

            path = Path.Combine(relativeTo.IsNotNullOrWhitespace() ? relativeTo : Environment.CurrentDirectory, path);
            // Collapses "." and ".." segments, e.g. "data/../logs" under "/srv/app" becomes
            // "/srv/app/logs".
            path = Path.GetFullPath(path);
            return path;
        }

        /// <summary>
        /// Normaliza una ruta para que sea absoluta en caso que sea relativa al directorio de ejecución actual (se toma en cuenta ./).
        /// </summary>
        /// <param name="path"> La ruta a normalizar. </param>
        /// <param name="relativeTo"> Directorio relativo con el cual normalizar la ruta, si no se especifica se normaliza en base al directorio de trabajo actual. </param>
        /// <returns> La ruta normalizada. </returns>
        public static string EnsureAbsoluteIfRelativePath(string path, string relativeTo = null)
        {
            if (path.IsNullOrWhitespace())
                return path;

            // Only a "./" prefix counts; "../x", ".\x" and bare names are returned unchanged.
            if (path.StartsWith("./")) path = EnsureAbsolutePath(path, relativeTo);
            return path;
        }

        /// <summary>
        /// Determina si un filename es valido, o contiene caracteres no validos.
        /// </summary>
        /// <param name="fileName"> El filename a comprobar. </param>
        /// <returns> True si el caracter es valido, en caso contrario false. </returns>
        public static bool IsValidFileName(string fileName)
        {
            // The set of invalid characters depends on the platform. fileName must not be null.
            return fileName.IndexOfAny(Path.GetInvalidFileNameChars()) == -1;
        }

        /// <summary>
        /// Ajusta el filename para que contenga solo caracteres validos.
        /// </summary>
        /// <param name="fileName"> El filename a ajustar. </param>
        /// <returns> El filename ajustado. </returns>
        public static string EnsureValidFileName(string fileName)
        {
            // Each invalid character becomes '_', so the length stays the same.
            foreach (var c in Path.GetInvalidFileNameChars()) fileName = fileName.Replace(c, '_');
            return fileName;
        }

        /// <summary>
        /// Local time with no offset or separators, always 18 characters.
        /// </summary>
        public static string TimestampGet(DateTime value) => value.ToString("yyyyMMddTHHmmssfff");
        public static string TimestampGet() => TimestampGet(DateTime.Now);

        public static string LocalizedFilePathGet(string path, CultureInfo culture = default)
        {
            // A null culture or the current UI culture returns the path without touching the disk.
            if (culture == null || culture.Equals(CultureInfo.CurrentUICulture)) return path;

            var directory = Path.GetDirectoryName(path);
            var extension = Path.GetExtension(path);
            var filename = Path.GetFileNameWithoutExtension(path);

            // E.g. "help.txt" with Spanish looks for "help.es.txt" and falls back to the original
            // path when that file is absent.
            var localizedFilename = filename + "." + culture.TwoLetterISOLanguageName + extension;
            var localizedFilePath = Path.Combine(directory, localizedFilename);
            return File.Exists(localizedFilePath) ? localizedFilePath : path;
        }
    }
}
