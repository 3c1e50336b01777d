/*
 * Acts as the root unit of the tree. It holds the type tree that defines which unit types may nest
 * under which. It turns an XML configuration into the messages that bring its child units in line
 * with it. Once the tree has been built, it starts its direct segment children. State updates go
 * straight to sendStates, and Release releases only the direct segment children.
 */
using System.Xml.Serialization;
using RunModule.talnemex_run.Config;
using SharpUtils;
using SharpUtils.Synchronization;

namespace RunModule.talnemex_run.Devices
{
    internal class StrelecSystem : StrelecTreeBase
    {
        internal StrelecSystem(string id, CreateChildDelegate creator) : base(id, creator) { }

        #region Properties

        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Root;

        #endregion Properties


        #region Unit Methods

        public void UpdateState(CSharpRunUtils.IntellectTree.ObjectState state)
        {
            sendStates(state);
        }

        #endregion


        #region Overridden Methods

        protected override void onMessage(DRAREREX.Misc.Msg msg)
        {
            switch (msg.Action)
            {
                case @"TREE_BUILD_COMPLETE":
                    // The search is not recursive, so only segments directly under the system are
                    // started; each segment builds its DeviceManager on first start if it has none
                    // yet.
                    FindAllChildren<StrelecSegment>(false).ForEach((x) => { x.Start(); });
                    break;
            }
        }

        #endregion Overridden Methods


        #region Configuration

        /// <summary>
        /// Reports success only when the deserialized Configuration has at least one element;
        /// malformed XML makes Deserialize throw InvalidOperationException instead of returning
        /// false.
        /// </summary>
        private static bool TryParse(string source, out List<Element>? elements)
        {
            using StringReader reader = new StringReader(source);
            XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
            Configuration? configuration = (Configuration?)serializer.Deserialize(reader);

            if (configuration == null || configuration.Elements == null || configuration.Elements.Count == 0)
            {
                elements = null;
                return false;
            }

            elements = configuration.Elements;
            return true;
        }

        internal List<DRAREREX.Misc.Msg> GetConfig(string xml)
        {
            // A configuration with no elements ends in a plain Exception that carries no message.
            if (!TryParse(xml, out var elements))
                throw new Exception();

            // The root element is the one whose ParentId is Guid.Empty; if none qualifies,
            // FirstOrDefault passes null here. The full element list goes along with it.
            StrelecSyncElement item = new StrelecSyncElement(elements.FirstOrDefault(c => c.ParentId == Guid.Empty), elements);

            // Brings the child units in line with the configuration (deleting, updating and
            // creating them) and returns the resulting messages.
            return TreeSync<StrelecTreeBase, Element>.Sync(Root, this, item,
                SyncFlags.Full);
        }
        #endregion Configuration

        #region Template

        public override void Release()
        {
            // Only direct children are visited, and only those that are segments, so each of them
            // stops its manager.
            foreach (var child in Children.Values)
            {
                if (child is StrelecSegment segment)
                {
                    segment.Release();
                }
            }
        }
        #endregion
        #region TypeTree

        /// <summary>
        /// Allowed nesting of unit types, handed to the sync in GetConfig. TALNEMEX_USER and
        /// TALNEMEX_GLOBAL_GROUP_PART sit directly under the root. TALNEMEX_SEGMENT holds the
        /// segment-level types, including TALNEMEX_LOCAL_GROUP_PART and TALNEMEX_PARTITION, the
        /// types UpdateAllGroupPartitions in StrelecSegment searches for.
        /// </summary>
        internal static TypeTreeElement Root =
        new TypeTreeElement("TALNEMEX",
            new TypeTreeElement("TALNEMEX_USER"),
            new TypeTreeElement("TALNEMEX_GLOBAL_GROUP_PART"),
            new TypeTreeElement("TALNEMEX_SEGMENT",
                new TypeTreeElement("TALNEMEX_LOCAL_GROUP_PART"),
                new TypeTreeElement("TALNEMEX_LOCAL_USER"),
                new TypeTreeElement("TALNEMEX_PARTITION"),
                new TypeTreeElement("TALNEMEX_DEVICE"),
                new TypeTreeElement("TALNEMEX_GROUP_OUTPUTS"),
                new TypeTreeElement("TALNEMEX_BSL240_I",
                    new TypeTreeElement("TALNEMEX_BSL240_I_PARTITION"),
                    new TypeTreeElement("TALNEMEX_BSL240_I_DEVICE")),
              
                new TypeTreeElement("TALNEMEX_IO_DEVICE",
                    new TypeTreeElement("TALNEMEX_IO_DEVICE_PARTITION"),
                    new TypeTreeElement("TALNEMEX_IO_DEVICE_INPUT"),
                    new TypeTreeElement("TALNEMEX_IO_DEVICE_RELAY")),
               
                new TypeTreeElement("TALNEMEX_RR_I_PRO",
                    new TypeTreeElement("TALNEMEX_INOUT_PRO"),
                    new TypeTreeElement("TALNEMEX_BRACELETE_PRO"), 
                    new TypeTreeElement("TALNEMEX_RADIO_DEVICE_PRO"),
                    new TypeTreeElement("TALNEMEX_RADIO_DEVICE_RR_PRO")),
                            
                new TypeTreeElement("TALNEMEX_RROP_I",
                    new TypeTreeElement("TALNEMEX_RROP_RADIO",
                        new TypeTreeElement("TALNEMEX_RROP_PARTITION"),
                        new TypeTreeElement("TALNEMEX_IO_RADIO_DEVICE",
                            new TypeTreeElement("TALNEMEX_IO_RADIO_DEVICE_INPUT")),
                        new TypeTreeElement("TALNEMEX_RADIO_DEVICE"),
                        new TypeTreeElement("TALNEMEX_RROP_RADIO_INPUT"),
                        new TypeTreeElement("TALNEMEX_RROP_RADIO_RELAY")))));
        #endregion
    }
}
