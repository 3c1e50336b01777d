/*
 * Indexes the injected protocol mappers by DriverId and hands out the one matching a driver id, or
 * a shared DefaultProtocolMapper otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using TelnoLio.Taurus.Roles.BWebApi.Grpc.Messages.Services;

namespace dralaria.driver.bastion3.module.protocolmapper;

public class MapperFactory : IMapperFactory
{
    private readonly Dictionary<int, IProtocolMapper> _mappers;
    private readonly DefaultProtocolMapper _defaultMapper = new();

    public MapperFactory(IEnumerable<IProtocolMapper> mappers)
    {
        // ToDictionary throws if two mappers report the same DriverId.
        _mappers = mappers.ToDictionary(m => m.DriverId);
    }

    public IProtocolMapper GetMapper(int driverId)
    {
        return _mappers.TryGetValue(driverId, out var mapper) ? mapper : _defaultMapper;
    }
}
