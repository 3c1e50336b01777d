/*
 * Reads a root node's connection and runtime options from its Settings, including two nested
 * settings groups: one for Ethernet and one for a serial line. GetConnectionInfo picks one of
 * these groups by protocol and renders it as a single descriptive string.
 */
using System;
using System.Net.Sockets;

using dralaria.primitives.extension;
using dralaria.primitives.poco.interfaces;
using dralaria.lib.driver.abstraction;

namespace dralaria.driver.rubezh_08.module.extensions
{
    internal static class RootPropertyExtensions
    {
        public static int GetRightCount<T>(this RootNode<T> unit) where T : IDisposable => unit.Settings.Get<int>("right_count", 0);
        public static bool GetUseInfoEvents<T>(this RootNode<T> unit) where T : IDisposable => unit.Settings.Get<bool>("use_info_events", false);
        /// <summary>
        /// The protocol is stored as an int and cast to ProtocolType, with Tcp's numeric value
        /// passed as the second argument. The cast accepts any int, even one that matches no named
        /// member.
        /// </summary>
        public static ProtocolType GetProtocol<T>(this RootNode<T> unit) where T : IDisposable => (ProtocolType)unit.Settings.Get<int>("protocol_type", (int)ProtocolType.Tcp);
        public static ushort GetSerialNumber<T>(this RootNode<T> unit) where T : IDisposable => unit.Settings.Get<ushort>("serial", 3261);
        /// <summary>
        /// Both nested-group getters call Get with the key only. The IP, port, serial port and baud
        /// rate getters then read keys inside the returned group.
        /// </summary>
        public static ISettings GetEthernetSettings<T>(this RootNode<T> unit) where T : IDisposable => unit.Settings.Get<ISettings>("ethernet_settings");
        public static string GetIpAddress<T>(this RootNode<T> unit) where T : IDisposable => unit.GetEthernetSettings().Get<string>("ip_address", "127.0.0.1");
        public static int GetIpPort<T>(this RootNode<T> unit) where T : IDisposable => unit.GetEthernetSettings().Get<int>("ip_port", 8081);
        public static ISettings GetSerialSettings<T>(this RootNode<T> unit) where T : IDisposable => unit.Settings.Get<ISettings>("serial_settings");
        public static string GetSerialPort<T>(this RootNode<T> unit) where T : IDisposable => unit.GetSerialSettings().Get<string>("serial_port", "COM0");
        public static int GetBaudRate<T>(this RootNode<T> unit) where T : IDisposable => unit.GetSerialSettings().Get<int>("baud_rate", 9600);
        public static string GetConnectionInfo<T>(this RootNode<T> unit) where T : IDisposable
        {
            return unit.GetProtocol() switch
            {
                ProtocolType.Raw => unit.GetSerialPort(),
                _ => $"{unit.GetIpAddress()}:{unit.GetIpPort()}",
            };
        }
    }
}
