/*
 * Converts a reader query result into a unit. Like the door and panel converters, it needs a
 * parent to derive the id. It keeps only the reader's id and name as settings before the factory
 * builds the unit.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.selnora.module.api.rest.api.Readers;
using dralaria.driver.selnora.module.consts;
using AutoMapper;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using System.Collections.Concurrent;

namespace dralaria.driver.selnora.module.map;

public class QueryReaderConverter : ITypeConverter<QueryReader, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public QueryReaderConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(QueryReader source, IUnit destination, ResolutionContext context)
    {
        // With no parent there is no base Uid for the id generator.
        if (source.Parent == null)
        {
            throw new ArgumentNullException("source.Parent");
        }

        var uid = _uidGenerator.CreateId(source.Parent.Uid, "AX_ODYSSEY_READER", source.Parent);
        
        IDictionary<string, object> unitSettings = new ConcurrentDictionary<string, object>();
        unitSettings.Add(PARAMS.ODYSSEY_ID, source.Id);
        // A reader stores only its id and name, with no reader-specific extra settings.
        unitSettings.Add(PARAMS.ODYSSEY_NAME, source.Name);
        
        return _unitFactory.CreateUnit(
            "AX_ODYSSEY_SYSTEM",
            uid,
            source.Name,
            "AX_ODYSSEY_READER",
            _unitFactory.CreateSettings(unitSettings));
    }
}
