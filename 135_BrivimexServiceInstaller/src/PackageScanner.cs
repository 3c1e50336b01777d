/*
 * Discovers installed packages on disk. Each immediate subdirectory of the packages directory that
 * contains package_info.json becomes one PackageInfo. The scan runs lazily each time Packages is
 * enumerated. Failures are logged and skipped, so one bad package does not stop the others. The
 * logger is optional, and every log call tolerates its absence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Json = System.Json.Serialization.Json;

using Microsoft.Extensions.Logging;

using File = System.IO.File;
using Xtensions = System.Xtensions;

namespace Brivimex.Service.Installer
{
    public class PackageScanner
    {
        public const string PackageInfoFileName = "package_info.json";

        private readonly string _packagesDirectoryPath;
        private readonly ILogger _logger;

        public PackageScanner(string packagesDirectoryPath, ILogger<PackageScanner> logger = null)
        {
            this._packagesDirectoryPath = packagesDirectoryPath;
            this._logger = logger;
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration, and each new enumeration rescans the disk
        /// with no caching. Order follows Directory.EnumerateDirectories.
        /// </summary>
        public IEnumerable<PackageInfo> Packages
        {
            get
            {
                _logger?.LogDebug("reading packages from {directoryPath}", _packagesDirectoryPath);

                // A missing root is logged and yields an empty sequence instead of throwing.
                if (System.Xtensions.IsFalse(Directory.Exists(_packagesDirectoryPath)))
                {
                    _logger?.LogError("packages directory {directoryPath} does not exist", _packagesDirectoryPath);
                    yield break;
                }

                // Only direct subdirectories are examined. Nested folders are not searched.
                foreach (var directoryPath in Directory.EnumerateDirectories(_packagesDirectoryPath))
                {
                    var packageInfoFilePath = Path.Combine(directoryPath, PackageInfoFileName);

                    // Directories without the info file are skipped silently.
                    if (System.Xtensions.IsFalse(File.Exists(packageInfoFilePath))) continue;

                    PackageInfo packageInfo;
                    // Unreadable or invalid JSON, including a missing required key, is logged with
                    // its file path, and the scan moves on.
                    try
                    {
                        packageInfo = Json.FromJsonFile<PackageInfo>(packageInfoFilePath);
                    }
                    catch (Exception e)
                    {
                        _logger?.LogError(e, "exception reading {file}", packageInfoFilePath);

                        continue;
                    }

                    // Path always ends up as the scanned directory, whatever the file said.
                    // Relative paths in the package are resolved against it.
                    packageInfo.Path = directoryPath;

                    yield return packageInfo;
                }
            }
        }
    }
}
