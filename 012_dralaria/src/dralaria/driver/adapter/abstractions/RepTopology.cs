/*
 * Reads the XML ".rep" file named by FileName from the application base directory to answer
 * topology questions. GetParentType finds the element that encloses a given unitRef id, and
 * GetRootNode builds a tree of containers from the device's unitRef elements by recursion through
 * fillContainer. Each call locates, opens and parses the file again, and the "at" prefix is bound
 * to the types namespace before any XPath query.
 */
using dralaria.primitives;
using dralaria.primitives.poco;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using DRAREREX.Misc;
using dralaria.primitives.service.interfaces;
using dralaria.boilerplate.common.@extension;
using dralaria.primitives.dto.meta;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using dralaria.primitives.poco.interfaces;
using System.Threading;
using System.Reflection;
using dralaria.primitives.server.exceptions;

namespace dralaria.driver.adapter.abstractions
{
    /// <summary>
    /// Class responsible for reading specific rep - файлов
    /// </summary>
    public abstract class RepTopology
    {
        /// <summary>
        /// The file name is given without extension, and getRep appends ".rep".
        /// </summary>
        protected abstract string FileName { get; }

        public System.Guid ServiceUid { get; } = System.Guid.NewGuid();
        public abstract string ServiceOwner { get; }

        protected ILogger Logger { get; }
        
        public string ServiceType => "TopologyService";

        /// <summary>
        /// The simple name of the assembly that defines the concrete subclass, or "noname" if that
        /// name is unavailable.
        /// </summary>
        internal string BaseName => Assembly.GetAssembly(this.GetType())?.GetName()?.Name ?? "noname";

        public RepTopology(ILogger logger)
        {
            Logger = logger;
        }

        public string GetParentType(string objType)
        {
            
            // Every failure inside this block, including the "not found" CoreExceptions thrown in
            // it, comes out as the InternalServerError CoreException below, with the original as
            // the inner exception.
            try
            {
                var repFile = getRep();
                Logger.LogInformation("File is found: {repFile}", repFile);
                using var stream = repFile.OpenRead();
                using (XmlReader reader = XmlReader.Create(stream))
                {
                    var root = XElement.Load(reader);
                    // Create a namespace manager to handle namespaces
                    var namespaceManager = new XmlNamespaceManager(reader.NameTable);
                    // The XPath queries below use the "at" prefix and would not resolve without
                    // this binding.
                    namespaceManager.AddNamespace("at", "http://www.vendor.example/3.0.0/types");
                    // Find the parent element of the unitRef with the given id
                    var parentElement = root.XPathSelectElements("//*/at:device//at:unitRef", namespaceManager)
                        .FirstOrDefault(x => x.Attribute("id")?.Value == objType)?.Parent;
                    // parentElement is the parent of the first unitRef, anywhere below a device
                    // element, whose id equals objType; null means no such unitRef.
                    if (parentElement == null)
                    {
                        throw new CoreException("Parent is not foune", CoreError.DriverNotFound);
                    }
                    // Compares references with the first device element, so a unitRef directly
                    // under the device reports the service owner as its parent.
                    if (parentElement == root.XPathSelectElement("//*/at:device", namespaceManager))
                    {
                        return ServiceOwner;
                    }
                    // A nested parent must carry its own id, which becomes the parent type.
                    var result = parentElement.Attribute("id")?.Value;
                    if (result == null)
                    {
                        throw new CoreException("Parent is not foune", CoreError.DriverNotFound);
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                throw new CoreException("There wasn't found rep file for " + ServiceOwner, CoreError.InternalServerError, ex);
            }
        }

        /// <summary>
        /// Does its work synchronously and wraps the tree in a completed Task. The Param lists are
        /// left empty.
        /// </summary>
        public Task<IxrarenContainer<IReadOnlyCollection<Param>>> GetRootNode(CancellationToken token = default)
        {
            var repFile = getRep();
            Logger.LogInformation("File is found: {repFile}", repFile);
            using var stream = repFile.OpenRead();
            using (XmlReader reader = XmlReader.Create(stream))
            {
                var doc = XElement.Load(reader);
                var namespaceManager = new XmlNamespaceManager(reader.NameTable);
                namespaceManager.AddNamespace("at", "http://www.vendor.example/3.0.0/types");

                var device = doc.XPathSelectElement("//*/at:device", namespaceManager);
                if (device == null)
                {
                    throw new CoreException("Device node is not found", CoreError.DriverNotFound);
                }
                // The device's type attribute names the root container.
                var mainType = device.Attribute("type")?.Value;
                if (mainType == null)
                {
                    throw new CoreException("Attribute node is not found", CoreError.DriverNotFound);
                }
                var root = new IxrarenContainer<IReadOnlyCollection<Param>>(mainType, new List<Param>());
                // Because the path starts with "//", it selects unitRef children of every device
                // element in the document, not only of the one found above.
                var children = device.XPathSelectElements("//at:device/at:unitRef", namespaceManager);

                foreach (var child in children)
                {
                    // A top-level unitRef without an id is skipped, whereas fillContainer throws
                    // for a nested one.
                    if (child?.Attribute("id")?.Value is string id)
                    {
                        var c = new IxrarenContainer<IReadOnlyCollection<Param>>(id, new List<Param>());
                        root.AddChild(id, c);
                        if (child != null)
                        {
                            // For example, a device of type "X" with unitRef "A" that holds
                            // unitRef "B" gives the tree X → A → B.
                            fillContainer(c, child, namespaceManager);
                        }
                    }
                }
                return Task.FromResult(root);
            }

        }

        private FileInfo getRep()
        {
            string exeDir = AppContext.BaseDirectory;
            Logger.LogInformation("Basepath is found: {basePath}", exeDir);
            DirectoryInfo info = new DirectoryInfo(exeDir);
            // Only the top level of the base directory is searched, and the name must match
            // FileName plus ".rep" exactly.
            var repFile = info.GetFiles().Where(x => x.Extension == ".rep").FirstOrDefault(x => x.Name == FileName + ".rep");
            if (repFile == null)
            {
                // GetParentType wraps this IOException, but GetRootNode lets it pass out
                // unchanged.
                throw new IOException("File isn't found");
            }
            return repFile;
        }

        /// <summary>
        /// Adds each direct unitRef child of el under c, then recurses into that child, so the
        /// container tree follows the nesting depth of the XML.
        /// </summary>
        static void fillContainer(IxrarenContainer<IReadOnlyCollection<Param>> c, XElement el, XmlNamespaceManager namespaceManager)
        {
            foreach(var elt in el.XPathSelectElements("./at:unitRef", namespaceManager))
            {
                if (elt?.Attribute("id")?.Value is string id)
                {
                    var ch = new IxrarenContainer<IReadOnlyCollection<Param>>(id, new List<Param>());
                    c.AddChild(id, ch);
                    fillContainer(ch, elt, namespaceManager);
                }
                else
                {
                    // A nested unitRef with no id stops the whole load, since the exception is not
                    // caught here.
                    throw new System.Exception("Id should be existed in file");
                }
            }
            return;
        }
    }

}
