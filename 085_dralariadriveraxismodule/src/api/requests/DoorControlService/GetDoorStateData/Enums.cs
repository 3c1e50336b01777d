/*
 * Door, door-physical, lock-physical and alarm states. The first member of each enum is its
 * default value 0, which is Unknown, or Normal for the alarm state.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData
{
    public enum DoorStates { Unknown, Locked, Unlocked, Accessed, Blocked, LockedDown, LockedOpen, DoubleLocked }
    public enum DoorPhysicalState { Unknown, Open, Closed, Fault }
    public enum LockPhysicalState { Unknown, Locked, Unlocked, Fault }
    public enum AlarmState { Normal, DoorForcedOpen, DoorOpenTooLong }
}
