/*
 * Fills the gas-analysis event it is given from a parsed notification with time, comment,
 * concentration and its limit, gas type, ID and place, then returns that instance. The
 * concentration values come from the envelope converter as strings, which are empty when the
 * message lacked them.
 */
using dralaria.driver.integral.module.api.events;
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class GasAnalysisConverter : ITypeConverter<NotificationEvent, IGasAnalysisEvent>
{
    public IGasAnalysisEvent Convert(
        NotificationEvent source, 
        IGasAnalysisEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Comment = source.Comment;
        destination.ConcentrationLimit = source.ConcentrationLimit;
        destination.Concentration = source.Concentration;
        destination.GasType = source.GasType;
        destination.ID = source.ID;
        destination.Place = source.Place;

        return destination;
    }
}
