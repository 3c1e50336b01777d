/*
 * Converts a panel query result into a unit. It requires a parent, derives the unit id from the
 * parent's Uid and the panel type string, and stores the panel's id, name and MAC address as
 * settings. The factory then builds the unit under the "AX_ODYSSEY_SYSTEM" owner.
 */
using System;
using System.Collections.Generic;
using dralaria.driver.selnora.module.api.rest.api.Panels;
using dralaria.driver.selnora.module.consts;
using AutoMapper;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.service.interfaces;
using System.Collections.Concurrent;

namespace dralaria.driver.selnora.module.map;

public class QueryPanelConverter : ITypeConverter<QueryPanel, IUnit>
{
    private readonly IUidGenerator<IUnit> _uidGenerator;
    private readonly IFactory _unitFactory;
    
    public QueryPanelConverter(IUidGenerator<IUnit> uidGenerator, IFactory unitFactory)
    {
        _uidGenerator = uidGenerator;
        _unitFactory = unitFactory;
    }

    public IUnit Convert(QueryPanel source, IUnit destination, ResolutionContext context)
    {
        // Conversion cannot derive an id without the parent, so it stops here with an exception.
        if (source.Parent == null)
        {
            throw new ArgumentNullException("source.Parent");
        }
        
        var uid = _uidGenerator.CreateId(source.Parent.Uid, "AX_ODYSSEY_PANEL", source.Parent);
        
        IDictionary<string, object> unitSettings = new ConcurrentDictionary<string, object>();
        unitSettings.Add(PARAMS.ODYSSEY_ID, source.Id);
        unitSettings.Add(PARAMS.ODYSSEY_NAME, source.Name);
        // Unlike the door, the panel's MAC address is stored as it comes, with no fallback value.
        unitSettings.Add(PARAMS.ODYSSEY_MAC, source.PanelMacAddress);
        
        // The display name and the stored name setting both come from source.Name.
        return _unitFactory.CreateUnit(
            "AX_ODYSSEY_SYSTEM",
            uid,
            source.Name,
            "AX_ODYSSEY_PANEL",
            _unitFactory.CreateSettings(unitSettings));
    }
}
