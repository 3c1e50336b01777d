/*
 * AutoMapper converter that works in two directions. Settings become a DRAREREX message, and a
 * string dictionary becomes settings built by the factory.
 */
using System.Collections.Generic;
using AutoMapper;
using DRAREREXMisc  = DRAREREX.Misc;
using main = dralaria.primitives;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.adapter.map {
    using poco = dralaria.primitives.poco;
    /// <summary>
    /// Converter for conversion of <see cref="poco.interfaces.ISettings"/> and <see cref="DRAREREXMisc.Msg"/>
    /// </summary>
    public class ConverterSettings : ITypeConverter<poco.interfaces.ISettings, DRAREREXMisc.Msg>
                                   , ITypeConverter<IDictionary<string,string> , poco.interfaces.ISettings >
    {
        private readonly IFactory _factory;
        ///<summary>Constructor</summary>
        public ConverterSettings(IFactory factory)
        {
            _factory = factory;
        }
        
        /// <inheritdoc />
        public DRAREREXMisc.Msg Convert(poco.interfaces.ISettings source, DRAREREXMisc.Msg destination, ResolutionContext context)
        {
            // A new message is always built and any given destination is discarded. SourceId and
            // SourceType come from the objid and objtype settings and default to empty. Those two
            // keys are also copied as ordinary params by the loop below.
            destination = new DRAREREXMisc.Msg(""){SourceId = source.Get<string>("objid", ""), SourceType = source.Get<string>("objtype", "")};
            foreach (var name in source.Names)
                destination.SetParam(name, source.Get(name));

            return destination;
        }

        /// <inheritdoc />
        public poco.interfaces.ISettings Convert(IDictionary<string,string> source, poco.interfaces.ISettings destination, ResolutionContext context)
        {
            // The dictionary's values become string-typed settings.
            return _factory.CreateSettings<string>(source);
        }

    }
}
