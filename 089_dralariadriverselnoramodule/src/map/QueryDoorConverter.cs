/*
 * Converts a door query result into a unit. It requires a parent and derives the unit's id from
 * the parent's id. It stores the door's id, name and reader ids as settings, then has the factory
 * build a door unit under the "AX_ODYSSEY_SYSTEM" owner.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.selnora.module.api.rest.api.Doors;
using AutoMapper;
using dralaria.driver.selnora.module.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using System.Collections.Concurrent;


namespace dralaria.driver.selnora.module.map;

public class QueryDoorConverter : ITypeConverter<QueryDoor, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;

    public QueryDoorConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(QueryDoor source, IUnit destination, ResolutionContext context)
    {
        // The id is derived from the parent's Uid, so a door without a parent cannot be converted.
        if (source.Parent == null)
        {
            throw new ArgumentNullException("source.Parent");
        }

        var uid = _uidGenerator.CreateId(source.Parent.Uid, "AX_ODYSSEY_DOOR", source.Parent);
        
        IDictionary<string, object> unitSettings = new ConcurrentDictionary<string, object>();
        unitSettings.Add(PARAMS.ODYSSEY_ID, source.Id);
        unitSettings.Add(PARAMS.ODYSSEY_NAME, source.Name);
        // A missing reader id is stored as -1, so the setting always holds a number rather than
        // null.
        unitSettings.Add(PARAMS.ODYSSEY_INSIDE_READER_ID, source.InsideReaderId ?? -1);
        unitSettings.Add(PARAMS.ODYSSEY_OUTSIDE_READER_ID, source.OutsideReaderId ?? -1);
        
        // The type string passed here is the same one used for the id.
        return _unitFactory.CreateUnit(
            "AX_ODYSSEY_SYSTEM",
            uid,
            source.Name,
            "AX_ODYSSEY_DOOR",
            _unitFactory.CreateSettings(unitSettings));
    }
}
