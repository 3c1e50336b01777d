/*
 * AutoMapper converter that turns a read-only collection of events into an IEvents. It hands the
 * work entirely to the injected factory and ignores the destination the mapper supplies.
 */
using System.Collections.Generic;
using AutoMapper;
using poco = dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.adapter.map 
{
    /// <inheritdoc />
    public class ConverterEvents: ITypeConverter< IReadOnlyCollection<IEvent>, IEvents> {        
        private readonly IFactory _factory;
        ///<summary>Constructor</summary>
        public ConverterEvents(IFactory factory) => _factory= factory;
        
        /// <inheritdoc />
        public IEvents Convert(IReadOnlyCollection<IEvent> source, IEvents destination, ResolutionContext context)
        {
            return _factory.CreateEvents(source);    
        }
    }
}
