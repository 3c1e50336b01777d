using System;
using System.IO;
using System.Reflection;
using Microsoft.Extensions.FileProviders;

namespace System
{
    public static class EmbeddedResource
    {
        /// <summary>
        /// Get embedded resource 
        /// </summary>
        /// <param name="resourceName">embedded resource name</param>
        /// <param name="resourceLocationAssembly">assembly of resource location</param>
        /// <returns>embedded resource string</returns>
        public static String LoadString(String resourceName, Assembly? resourceLocationAssembly = null)
        {
            // GetCallingAssembly must be evaluated inside this method so that it names the
            // caller's assembly. ManifestEmbeddedFileProvider requires that assembly to carry an
            // embedded-files manifest.
            var fileProvider = new ManifestEmbeddedFileProvider(resourceLocationAssembly ?? Assembly.GetCallingAssembly());
            var fileInfo = fileProvider.GetFileInfo(resourceName);
            // Disposing the reader also closes the resource stream. A name that is not found fails
            // when the stream is opened.
            using var stream = new StreamReader(fileInfo.CreateReadStream());
            return stream.ReadToEnd();
        }
    }
}
