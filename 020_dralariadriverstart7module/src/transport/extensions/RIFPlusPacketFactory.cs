/*
 * Builds RIFPlus XML packets and converts them to and from text. CreateRIFPlusPacket and
 * CreateCommand fill the model objects. SerializeRIFPlusPacket turns any such model into indented
 * XML with no declaration or namespace attributes. DeserializeRIFPlusPacket reads a reply into a
 * RIFPlusDevicePacket. The class holds no state, so its methods can be called in any order.
 */
using dralaria.driver.start7.module.transport.models;
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace dralaria.driver.start7.module.transport.extensions
{
    public class RIFPlusPacketFactory
    {
        /// <summary>
        /// Sets only the command's Id and Name and leaves any device part unset; CreateCommand is
        /// the variant that also targets a device.
        /// </summary>
        public RIFPlusPacket CreateRIFPlusPacket(string type, string commandId, string commandName)
        {
            return new RIFPlusPacket
            {
                Type = type,
                Commands = new Commands
                {
                    Command = new Command
                    {
                        Id = commandId,
                        Name = commandName
                    }
                }
            };
        }

        public RIFPlusCommandPacket CreateCommand(string type, string commandId, string commandName, Device device)
        {
            // For the two command names checked here, only the device Id is sent: Level, Type and
            // the three Num fields become -1, and Ip is empty. device must be non-null on both
            // paths because its Id is read.
            if (commandName == "Контроль вкл" || commandName == "Контроль выкл")
            {
                return new RIFPlusCommandPacket
                {
                    Type = type,
                    Commands = new Commands
                    {
                        Command = new Command
                        {
                            Id = commandId,
                            Name = commandName
                        },
                        CommandDevice = new CommandDevice
                        {
                            Id = device.Id,
                            Level = -1,
                            Type = -1,
                            Num1 = -1,
                            Num2 = -1,
                            Num3 = -1,
                            Ip = string.Empty
                        }
                    }
                };
            }

            return new RIFPlusCommandPacket
            {
                Type = type,
                Commands = new Commands
                {
                    Command = new Command
                    {
                        Id = commandId,
                        Name = commandName
                    },
                    CommandDevice = new CommandDevice
                    {
                        Id = device.Id,
                        Level = device.Level,
                        Type = device.Type,
                        Num1 = device.Num1,
                        Num2 = device.Num2,
                        Num3 = device.Num3,
                        Ip = device.Ip
                    }
                }
            };
        }

        public string SerializeRIFPlusPacket<T>(T rifPlusPacket)
        {
            var serializer = new XmlSerializer(typeof(T));
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = true,
                Encoding = Encoding.UTF8,
                Indent = true
            };

            var namespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding its
            // xsi and xsd namespace declarations to the root element.
            namespaces.Add(string.Empty, string.Empty);

            using (var stringWriter = new StringWriter())
            {
                using (var xmlWriter = XmlWriter.Create(stringWriter, settings))
                {
                    serializer.Serialize(xmlWriter, rifPlusPacket, namespaces);
                    return stringWriter.ToString();
                }
            }
        }

        public RIFPlusDevicePacket DeserializeRIFPlusPacket(string xml)
        {
            // The root override lets RIFPlusDevicePacket read replies whose root element is named
            // RIFPlusPacket.
            var serializer = new XmlSerializer(typeof(RIFPlusDevicePacket), new XmlRootAttribute("RIFPlusPacket"));
            var settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                IgnoreComments = true,
                CheckCharacters = true
            };

            try
            {
                using (var stringReader = new StringReader(xml))
                {
                    using (var xmlReader = XmlReader.Create(stringReader, settings))
                    {
                        return (RIFPlusDevicePacket)serializer.Deserialize(xmlReader);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read failure, including malformed XML, reaches the caller as a plain
                // Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }
    }
}
