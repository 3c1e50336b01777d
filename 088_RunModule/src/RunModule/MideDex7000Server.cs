/*
 * Turns a panel configuration file into create-object messages for a device tree, and starts that
 * tree once it is built. processReadCfg reads the file and deserializes it through CfgReader into
 * a SystemConfig. It then walks each panel with its zones, BUI modules, LED boards, modules,
 * module devices, loops and loop devices. Every object gets a name and a numeric address derived
 * from its numbers, and afterwards the state OK is reported. On TREE_BUILD_COMPLETE, Start starts
 * the panels and then the device children; Release disposes the panels.
 */
using DRAREREX.Misc;
using RunModule.Protocol;
using SharpUtils;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using dralaria.primitives.consts;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using IXNEZO.Control.DRALARIA.Driver.Midedex;

namespace RunModule
{
    internal class MideDex7000Server : TreeBase
    {
        public override UnitType Type => UnitType.Controller;

        /// <summary>
        /// Read from the driver parameters anew on each access.
        /// </summary>
        private string _path => DrarerexParams.GetParam("path");

        internal MideDex7000Server(string id, CreateChildDelegate creator)
            : base(id, creator, true, false)
        { }

        internal void SetStateDevices(ushort response, int position)
        {
            // SetByte serves as the search predicate, so it is called on the children the search
            // visits. The search stops at the first call that returns true.
            FindFirstChild<MideDex7000TreeBase>(x => x.SetByte(response, position), true);
        }

        internal void Start()
        {
            // Panels are started before the device children.
            foreach (var panel in FindAllChildren<MideDex7000Panel>(false))
            {
                panel.Start();
            }
            foreach (var device in FindAllChildren<MideDex7000DeviceChild>(true))
            {
                device.Start();
            }
        }

        internal List<Msg> processReadCfg(string path)
        {
            string data;
            try
            {
                // Only reading and parsing are guarded. A failure here or in TryRead sends a
                // system message and returns an empty list without the final OK state.
                using var stream = File.OpenRead(path);
                var datas = new byte[stream.Length];
                stream.Read(datas, 0, datas.Length);
                // Bytes are decoded with Encoding.Default before being handed to the XML parser.
                data = System.Text.Encoding.Default.GetString(datas);
            }
            catch (Exception)
            {
                base.SendMessage("SYSTEM_MESSAGE", "Configuration error");
                return new List<Msg>();
            }
            if (!CfgReader.TryRead(data, out SystemConfig systemConfig))
            {
                base.SendMessage("SYSTEM_MESSAGE", "Configuration error: parse problem");
                return new List<Msg>();
            }

            var deviceChilds = FindAllChildren<MideDex7000Panel>(false);

            var result = new List<Msg>();
            foreach (var systemPanel in systemConfig.systempanel)
            {
                // The panel address is the panel number minus one, so panel 1 gets 0; IP, port,
                // reconnect time and ping are fixed values. Number conversions are not guarded, so
                // a non-numeric panel number throws FormatException out of this method.
                result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_PANEL", DrarerexParams.SourceId + "." + systemPanel.panelnumber, DrarerexParams.SourceId, new Dictionary<string, object>
                {
                    { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber, systemPanel.panellabel) },
                    { "address", Convert.ToInt32(systemPanel.panelnumber)-1},
                    { "ip", "127.0.0.1"},
                    { "port", "502"},
                    { "time_reconnect", "40"},
                    { "ping", "20"}
                }));
                // PSU and printer addresses sit at their base plus the panel number minus one, so
                // panel 3 lands two past the base.
                result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_PSU", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                {
                    { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber, "PSU") },
                    { "address", MemoryPositionObjects.PSU+Convert.ToInt32(systemPanel.panelnumber)-1}
                }));
                // panelprinter goes through Convert.ToBoolean, and a printer is created only when
                // it is true.
                if (Convert.ToBoolean(systemPanel.panelprinter))
                {
                    result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_PRINTER", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                    {
                        { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber, "PRINTER") },
                        { "address", MemoryPositionObjects.PRINTER+Convert.ToInt32(systemPanel.panelnumber)-1}
                    }));
                }
                // The cluster flag is system-wide but checked inside the panel loop, so each panel
                // gets its own CAN object. These are spaced three addresses apart, so panel 2 sits
                // at the CAN base plus 3.
                if (Convert.ToBoolean(systemConfig.systemcluster))
                {

                    result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_CAN", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                    {
                        { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber, "CAN") },
                        { "address", MemoryPositionObjects.CAN+(Convert.ToInt32(systemPanel.panelnumber)-1)*3}
                    }));
                }
                // Zone addresses use only the zone number: base plus zone minus one, so zone 5 is
                // four past the base whatever its panel. Each zone section may be absent.
                if (systemPanel.detectionzones != null)
                {
                    foreach (var detectionZone in systemPanel.detectionzones.detectionzone)
                    {
                        result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_DZONES", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                        {
                            { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "."+ systemPanel.panelnumber+ "." + detectionZone.zonenumber, detectionZone.zonelabel) },
                            { "address", MemoryPositionObjects.DZONES + Convert.ToInt32(detectionZone.zonenumber)-1}
                        }));
                    }
                }
                
                if (systemPanel.alarmzones != null)
                {
                    foreach (var alarmZone in systemPanel.alarmzones.alarmzone)
                    {
                        result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_AZONES", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                        {
                            { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." +  systemPanel.panelnumber+ "." +alarmZone.zonenumber, alarmZone.zonelabel) },
                            { "address", MemoryPositionObjects.AZONES +Convert.ToInt32(alarmZone.zonenumber)-1}
                        }));
                    }
                }
                
                if (systemPanel.protectionzones != null)
                {
                    foreach (var protectionZone in systemPanel.protectionzones.protectionzone)
                    {
                        result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_PZONES", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                        {
                            { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber+"."+protectionZone.zonenumber, protectionZone.zonelabel) },
                            { "address", MemoryPositionObjects.PZONES + Convert.ToInt32(protectionZone.zonenumber)-1}  
                        }));
                    }
                }
                
                if (systemPanel.panelbuis != null)
                {
                    foreach (var panelBui in systemPanel.panelbuis.panelbui)
                    {
                        // Each panel owns 16 BUI slots, and the BUI number is added without
                        // subtracting one. Panel 2, BUI 3 gives base plus 19.
                        result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_BUI_MODULES", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                        {
                            { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber+ "." + panelBui.buinumber, panelBui.builabel) },
                            { "address", MemoryPositionObjects.BUI_MODULES + (Convert.ToInt32(systemPanel.panelnumber)-1)*16 + Convert.ToInt32(panelBui.buinumber)}
                        }));
                        // Only builedboards is checked for null, so its nested ledboards must be
                        // present whenever it is.
                        if (panelBui.builedboards != null)
                        {
                            foreach (var ledboard in panelBui.builedboards.ledboards.ledboard)
                            {
                                // LED boards use 32 slots per panel, and the computed address also
                                // appears in the name. Panel 2, board 4 gives base plus 35 in
                                // both.
                                result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_LEDBOARD", DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                                {
                                    { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "."+systemPanel.panelnumber+ "." + (MemoryPositionObjects.LEDBOARD + (Convert.ToInt32(systemPanel.panelnumber)-1)*32 + Convert.ToInt32(ledboard.ledboardnumber)-1), "LEDBOARD") },
                                    { "address", MemoryPositionObjects.LEDBOARD + (Convert.ToInt32(systemPanel.panelnumber)-1)*32 + Convert.ToInt32(ledboard.ledboardnumber)-1}
                                }));
                            }
                        }
                    }
                }
                if (systemPanel.panelmodules != null)
                {
                    foreach (var panelModule in systemPanel.panelmodules.panelmodule)
                    {
                        // Panels, modules and loops are created with an extra identifier argument;
                        // the other objects get only the panel or module path. Modules use 10
                        // slots per panel, so panel 2, module 3 gives base plus 12.
                        result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_MODULES", DrarerexParams.SourceId + "." + systemPanel.panelnumber + "." + panelModule.modulenumber, DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                        {
                            { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." + systemPanel.panelnumber+ "." + panelModule.modulenumber, panelModule.modulelabel) },
                            { "address", MemoryPositionObjects.MODULES + (Convert.ToInt32(systemPanel.panelnumber)-1)*10 + Convert.ToInt32(panelModule.modulenumber)-1}
                        }));
                        // Device items can be of different types, so their number and label are
                        // read by reflection from private fields named devicenumberField and
                        // devicelabelField. An item type lacking either field makes GetField
                        // return null, and the call throws.
                        if (panelModule.Item != null)
                        {
                            foreach (var bioDevice in panelModule.Item.Items)
                            {
                                var deviceNumber = (string)bioDevice.GetType().GetField("devicenumberField", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bioDevice);
                                var deviceLabel=(string)bioDevice.GetType().GetField("devicelabelField", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bioDevice);

                                // Each panel spans 80 addresses and each module 8. Panel 2, module
                                // 3, device 4 gives base + 80 + 16 + 3 = base + 99.
                                var address = (MemoryPositionObjects.BIO_DEVICES + (Convert.ToInt32(systemPanel.panelnumber) - 1) * 80 + (Convert.ToInt32(panelModule.modulenumber) - 1) * 8 + Convert.ToInt32(deviceNumber) - 1);


                                result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_BIO_DEVICES", DrarerexParams.SourceId + "."+systemPanel.panelnumber + "." + panelModule.modulenumber, new Dictionary<string, object>
                                {
                                    { "address", address},

                                    { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "."+ systemPanel.panelnumber + "."+ deviceNumber+"."+ address, deviceLabel) },
                                }));
                            }
                        }
                        if (panelModule.Item2 != null)
                        {
                            foreach (var moduleLoop in panelModule.Item2.moduleloop)
                            {
                                // A loop's address is 2367 plus the loop number, whatever the
                                // panel, so loop 2 gets 2369.
                                result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_LOOP", DrarerexParams.SourceId + "." + systemPanel.panelnumber + "." + moduleLoop.loopnumber, DrarerexParams.SourceId + "." + systemPanel.panelnumber, new Dictionary<string, object>
                                {
                                    { "address", 2367 + Convert.ToInt32(moduleLoop.loopnumber)},

                                    { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "." +  systemPanel.panelnumber+ "." + moduleLoop.loopnumber, moduleLoop.looplabel) },
                                }));
                                // A loop without a devices section creates no device objects.
                                if (moduleLoop.loopdevices != null)
                                foreach (var loopDevice in moduleLoop.loopdevices.Items)
                                {
                                    // Same reflection lookup as for module devices.
                                    var deviceNumber = (string)loopDevice.GetType().GetField("devicenumberField", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loopDevice);
                                    var deviceLabel = (string)loopDevice.GetType().GetField("devicelabelField", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loopDevice);

                                    // Each loop spans 210 addresses, and the device number is
                                    // added as is. Loop 2, device 5 gives 5503 + 210 + 5 = 5718.
                                    result.Add(CoreMessageHelper.GetCreateObjectMessage("MIDEDEX7000_LOOP_DEVICES", DrarerexParams.SourceId + "." + systemPanel.panelnumber + "." + moduleLoop.loopnumber, new Dictionary<string, object>
                                    {
                                        { "address", 5503 + (Convert.ToInt32(moduleLoop.loopnumber)-1)*210 + Convert.ToInt32(deviceNumber)},

                                        { "name", string.Format("{0} {1}", DrarerexParams.SourceId + "."+ systemPanel.panelnumber+ "." + moduleLoop.loopnumber+"."+ deviceNumber, deviceLabel) },
                                    }));
                                }
                             }
                        }

                    }
                }
            }

            // Reached only after every object message has been built.
            base.SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new[] { "OK" }));
            return result;
        }

        protected override void onInit(Msg message)
        {
            base.onInit(message);
            // The controller also reports OK once initialized, before any configuration is read.
            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, new[] { "OK" }));
        }

        /// <summary>
        /// A removed device stops its panels' polling.
        /// </summary>
        public override void Release()
        {
            foreach (var panel in FindAllChildren<MideDex7000Panel>(false))
                panel.Dispose();
        }

        protected override void onMessage(Msg message)
        {
            // Start runs only for this action; every other message is ignored.
            if (message.Action == "TREE_BUILD_COMPLETE")
                Start();
        }
    }

    internal static class CfgReader
    {
        internal static bool TryRead(string data, out SystemConfig result)
        {
            try
            {
                using var sr = new StringReader(data);
                using XmlReader reader = XmlReader.Create(sr);
                // Any exception, such as malformed XML, yields false with a null result. A root
                // that does not deserialize to SystemConfig also yields false.
                var serializer = new XmlSerializer(typeof(SystemConfig));
                result = serializer.Deserialize(reader) as SystemConfig;
                return result != null;
            }
            catch
            {
                result = null;
                return false;
            }
        }
    }
}
