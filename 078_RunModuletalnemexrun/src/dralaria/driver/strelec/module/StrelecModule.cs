/*
 * Acts as the device adapter for the Strelec system. LoadConfig finds the container for a uid and
 * takes its root StrelecSystem. If that root already has children, LoadConfig returns them.
 * Otherwise it reads an XML file and turns it into change messages, fills meta defaults into any
 * object being created, and applies each message through ChangeTree. PostInitialize then marks the
 * root IDLE and starts its StrelecSegment children.
 */
using dralaria.driver.adapter;
using dralaria.driver.adapter.abstractions;
using dralaria.driver.adapter.attributes;
using dralaria.driver.adapter.interfaces;
using dralaria.driver.adapter.poco;
using dralaria.primitives.dto.meta;
using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using CSharpRunUtils;
using CSharpRunUtils.IntellectTree;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using RunModule.talnemex_run.Devices;
using SharpUtils;
using Microsoft.Extensions.Localization;
using RunModule.talnemex_run.Properties;
using System.Text;

namespace dralaria.driver.strelec.module
{
    [AdapterResources(typeof(Resources))]
    public class StrelecModule : DeviceAdapter
    {
        public override string Brand => "TELVANOR-SPECTR";

        public override string Model => "Strelec-Integral";

        public override string ServiceOwner => "TALNEMEX";

        public override string AsmName => "dralaria.driver.strelec";

        public StrelecModule(IAdapterServices<StrelecModule> services)
            : base(services)
        {
            // Registering this provider makes code page encodings available through
            // Encoding.GetEncoding. Without it, such encodings are not found on .NET.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // Logging keeps only the first logger it receives, so if there are several module
            // instances, the static helpers write to the first one's Logger.
            CSharpRunUtils.Logging.Init(Logger);
        }

        #region Configuration

        public override async Task<(ISettings, IEnumerable<IUnit>)> LoadConfig(string uid, CancellationToken token = default)
        {
            // If no container matches, container and obj are null, the type test below fails, and
            // the method returns default.
            DeviceContainer? container = Devices.Values.FirstOrDefault(x => x.Equals(uid));
            IUnit? obj = container?.Root;
            if (obj is StrelecSystem root)
            {
                // A non-null child means the tree is already built, so the file is not read again
                // and the current settings and children are returned.
                if (root.GetChildren().Any(x => x is not null))
                {
                    return new(root.Settings, root.GetChildren());
                }

                #region Считывание файла конфигурации

                // A relative config_path is resolved against the application's base directory. An
                // absolute one is returned unchanged by Path.Combine. A missing parameter makes
                // Path.Combine throw ArgumentNullException.
                string path = Path.Combine(AppContext.BaseDirectory,
                    root.DrarerexParams.GetParam("config_path")!);

                Logger.LogDebug("Strelec will read xml from {configPath}", path);

                // The token can cancel the file read.
                string xml = await File.ReadAllTextAsync(path, token);

                List<Msg> changes = root.GetConfig(xml);

                foreach (var msg in changes)
                {
                    // A created object takes its type's default settings from the meta for the
                    // parameters that the file leaves out (a segment's connection, user and code).
                    if (msg.Action == "CREATE_OBJECT")
                    {
                        ISettings defaults = (await Meta.GetNode(msg.GetParam("objtype"), token)).Properties.CreateSettings();
                        // Only names missing from the message and whose default is not Empty are
                        // copied, so a value given in the file is never overwritten.
                        foreach (string name in defaults.Names.Where(n => !msg.ContainsParam(n) && defaults.Get(n) is not Empty))
                            msg.SetParam(name, defaults.Get(name));
                    }
                    // Messages are applied in the order GetConfig returns them, and each is
                    // awaited before the next one starts.
                    await ChangeTree(msg, container, token);
                }

                #endregion

                return new(root.Settings, root.GetChildren());
            }

            // For this tuple type, default is (null, null).
            return default;
        }
        #endregion
        protected override ValueTask PostInitialize(TreeBase treeBase, CancellationToken token)
        {
            if (treeBase is StrelecSystem talnemex)
            {
                talnemex.UpdateState(new ObjectState("IDLE"));
                // Segments are started only after the root has been set to IDLE.
                talnemex.FindAllChildren<StrelecSegment>(false).ForEach(x => x.Start());
            }

            return ValueTask.CompletedTask;
        }
    }
}
