/*
 * AutoMapper converter that builds an IStates from a read-only collection of states. It passes the
 * collection to the injected factory and leaves the destination argument unused.
 */
using System.Collections.Generic;
using AutoMapper;
using msg = dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.service.interfaces;

namespace dralaria.driver.adapter.map 
{
    /// <inheritdoc />
    public class ConverterStates: ITypeConverter<IReadOnlyCollection<msg.IState> , msg.IStates>
    {        
        private readonly IFactory _factory;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="factory"><see cref="IFactory"/></param>
        public ConverterStates(IFactory factory) => _factory = factory;
        
        /// <inheritdoc />
        public msg.IStates Convert(IReadOnlyCollection<msg.IState> source, msg.IStates destination, ResolutionContext context)
        {
            return _factory.CreateStates(source);    
        }
    }
}
