/*
 * AutoMapper converter that builds a new RootDevice from an IxdalinDevice's address, port, login,
 * password and uid.
 */
using AutoMapper;
using dralaria.driver.ixdalin.module.devices;
using System;

namespace dralaria.driver.ixdalin.module.map
{
    public class IxdalinDeviceConverter : ITypeConverter<IxdalinDevice, RootDevice>
    {
        public RootDevice Convert (IxdalinDevice source, RootDevice destination, ResolutionContext context)
        {
            // The destination argument is ignored, so each mapping yields a fresh RootDevice.
            return new RootDevice(source.Address, source.Port, source.Login, source.Password, source.Uid);
        }
    }
}
