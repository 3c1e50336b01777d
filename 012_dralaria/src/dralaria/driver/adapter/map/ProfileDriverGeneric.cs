/*
 * AutoMapper profile that registers five type maps, each handled entirely by a custom converter.
 * ConverterSettings covers settings to message and dictionary to settings, and ConverterAction
 * covers action to message. State and event collections go to their container types through the
 * factory-based converters. Because converters are named by type and need an IFactory, the mapper
 * must be able to construct them with that dependency.
 */
using System.Collections.Generic;
using AutoMapper;
using DRAREREXMisc  = DRAREREX.Misc;
using main = dralaria.primitives;
using msg = dralaria.primitives.poco.interfaces.messages;

namespace dralaria.driver.adapter.map
{
    using poco = dralaria.primitives.poco;
    
    /// <summary>
    /// Provides a mapper for converting messages from DRAREREX and other types to native messages and stack unions
    /// </summary>
    public class ProfileDriverGeneric : Profile 
    {
        #region Macro
#pragma warning disable 1591
        public ProfileDriverGeneric()
        {
            CreateMap<poco.interfaces.ISettings, DRAREREXMisc.Msg>()
                  .ConvertUsing<ConverterSettings>();
            CreateMap<IDictionary<string, string> , poco.interfaces.ISettings >()
                  .ConvertUsing< ConverterSettings >();
            CreateMap<msg.IAction,         DRAREREXMisc.Msg>()
                  .ConvertUsing<ConverterAction  >();

            CreateMap<IReadOnlyCollection< msg.IState >, msg.IStates >()
                    .ConvertUsing<ConverterStates>();
            
            CreateMap< IReadOnlyCollection<msg.IEvent>, msg.IEvents >()
                    .ConvertUsing<ConverterEvents>();
        }

#pragma warning restore 1591
        #endregion
    }
}
