/*
 * Maps two kinds of progress record onto the driver's `Progression` message. A stored progression
 * flags an error when its error enum differs from `NoError`. A config progress treats any
 * non-blank error text as an error, and counts as done only at 100 percent with no error.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.primitives.dto;
using Drivers.Ixraren.V2;

using Progression = dralaria.boilerplate.data.model.Progression;

namespace dralaria.ixraren.driver.module.services.mapper.converters;

public class ProgressionConverter :
    ITypeConverter<Progression, Drivers.Ixraren.V2.Progression>,
    ITypeConverter<ConfigProgress, Drivers.Ixraren.V2.Progression>
{
    public Drivers.Ixraren.V2.Progression Convert(Progression source, Drivers.Ixraren.V2.Progression destination,
        ResolutionContext context)
    {
        return new Drivers.Ixraren.V2.Progression
        {
            Percentage = source.Percentage,
            IsDone = source.IsDone,
            IsError = source.Error != boilerplate.data.enumeration.DataError.NoError,
            Description = source.Description
        };
    }

    public Drivers.Ixraren.V2.Progression Convert(ConfigProgress source, Drivers.Ixraren.V2.Progression destination,
        ResolutionContext context)
    {
        // Whitespace-only error text counts as no error.
        var isError = !string.IsNullOrWhiteSpace(source.Error);
        return new Drivers.Ixraren.V2.Progression
        {
            Percentage = source.Percent,
            IsDone = source.Percent >= 100.0f && !isError,
            IsError = isError,
            Description = isError ? $"{source.NodeName} : {source.Error}" : source.NodeName
        };
    }
}
