/*
 * AutoMapper converter that fills a given vehicle-inspection event from a notification: time,
 * account, ID, picture, place, direction of movement, admission decision, number plate, model,
 * manufacturer and colour are copied as they are, with no checks or conversion, and the same
 * destination object is returned.
 */
using dralaria.driver.integral.module.api.events.interfaces;
using dralaria.driver.integral.module.utils;
using AutoMapper;

namespace dralaria.driver.integral.module.map;

public class VehicleInspectionSystemConverter : ITypeConverter<NotificationEvent, IVehicleInspectionSystemEvent>
{
    public IVehicleInspectionSystemEvent Convert(
        NotificationEvent source, 
        IVehicleInspectionSystemEvent destination,
        ResolutionContext context)
    {
        destination.Time = source.Time;
        destination.Account = source.Account;
        destination.ID = source.ID;
        destination.Picture = source.Picture;
        destination.Place = source.Place;
        destination.DirectionOfMovement = source.DirectionOfMovement;
        destination.AdmissionDecision = source.AdmissionDecision;
        destination.NumberPlate = source.NumberPlate;
        destination.Model = source.Model;
        destination.Manufacturer = source.Manufacturer;
        destination.Color = source.Color;

        return destination;
    }
}
