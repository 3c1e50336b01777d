/*
 * Copies the five door state fields from an Axis door state response into a new DriverDoorState.
 */
using System;
using AutoMapper;
using dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;


namespace dralaria.driver.axis.module.map
{
    public class   DriverDoorStateConverter: ITypeConverter<GetDoorStateResponse,DriverDoorState>
    {
        /// <summary>
        /// The destination passed by AutoMapper is ignored, so every call returns a new object. The
        /// values are assigned as they are, with no conversion.
        /// </summary>
        public DriverDoorState Convert(GetDoorStateResponse source, DriverDoorState destination, ResolutionContext context)
        {
            var driverDoorState = new DriverDoorState
            {
                AlarmState = source.AlarmState,
                DoorPhysicalState = source.DoorPhysicalState
            ,
                DoubleLockPhysicalState = source.DoubleLockPhysicalState
            ,
                LockPhysicalState = source.LockPhysicalState
            ,
                State = source.State
            };
            return driverDoorState;
        }
    }
}
