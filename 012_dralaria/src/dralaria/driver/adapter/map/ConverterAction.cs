/*
 * Turns an IAction into a new message holding the action's Id and each named setting as a string
 * parameter.
 */
using AutoMapper;
using dralaria.primitives.poco.interfaces.messages;
using itvm = DRAREREX.Misc;

namespace dralaria.driver.adapter.map
{
    /// <summary>
    /// Converter type <see cref="IAction"/>
    /// </summary>
    public class ConverterAction: ITypeConverter<IAction, itvm.Msg>
    {
        /// <inheritdoc />
        public itvm.Msg Convert(IAction source, itvm.Msg destination, ResolutionContext context)
        {
            // The destination supplied by the mapper is ignored.
            var m = new itvm.Msg("", "", source.Id);
            
            foreach(var name in source.Settings.Names)
                m.SetParam(name, source.Settings.Get<string>(name));

            return m;
        }
    }
}
