/*
 * Turns a PerformActionRequest into an IAction for AutoMapper. Each property descriptor becomes a
 * dictionary entry keyed by its Id and holding the value of whichever oneof case is set. The
 * injected factory then wraps that dictionary in settings and builds the action from the request's
 * Uid and Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Drivers.Ixraren.V2;

namespace dralaria.ixraren.driver.module.services.mapper.converters
{
    public class ActionConverter : ITypeConverter<PerformActionRequest, dralaria.primitives.poco.interfaces.messages.IAction>
    {
       
        private readonly dralaria.primitives.service.interfaces.IFactory _factory;

        public ActionConverter(dralaria.primitives.service.interfaces.IFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// The destination argument is ignored, so a new action is built on every call.
        /// </summary>
        public dralaria.primitives.poco.interfaces.messages.IAction Convert(PerformActionRequest source, dralaria.primitives.poco.interfaces.messages.IAction destination,
            ResolutionContext context)
        {
            // The pairs are added one by one, so two properties with the same Id make this
            // constructor throw.
            var d = new Dictionary<string, object>(source.Properties
                .Select(x => KeyValuePair.Create(x.Id, getValue(x))));

            var settings = _factory.CreateSettings<object>(d);

            return _factory.CreateAction(source.Uid, source.Id, settings);
        }

        /// <summary>
        /// An unset value maps to an Empty marker rather than null, so its key still appears in the
        /// settings.
        /// </summary>
        private static object getValue(PropertyDescriptor pd) =>
            pd.ValueCase switch
            {
                PropertyDescriptor.ValueOneofCase.None => new primitives.dto.meta.Empty(),
                PropertyDescriptor.ValueOneofCase.ValueString => pd.ValueString,
                PropertyDescriptor.ValueOneofCase.ValueInt32 => pd.ValueInt32,
                PropertyDescriptor.ValueOneofCase.ValueDouble => pd.ValueDouble,
                PropertyDescriptor.ValueOneofCase.ValueBool => pd.ValueBool,
                PropertyDescriptor.ValueOneofCase.ValueInt64 => pd.ValueInt64,
                PropertyDescriptor.ValueOneofCase.ValueUint64 => pd.ValueUint64,
                PropertyDescriptor.ValueOneofCase.ValueProperties => throw new NotImplementedException(),
                _ => throw new NotImplementedException()
            };
    }

}
