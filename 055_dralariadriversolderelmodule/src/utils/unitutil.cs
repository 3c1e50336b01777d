/*
 * Turns IState and IEvent instances into record structs, which compare by value, through
 * constructors that copy each member. StateEx also gains an AlarmLevel computed from the state
 * text.
 */
using dralaria.primitives.poco.interfaces.messages;

using System;
namespace dralaria.driver.solderel.module.utils
{
    internal record struct StateEx(
        string Uid,
        string UnitName,
        string State,
        string FriendlyName,
        bool IsActive,
        string? Description,
        DateTime WasOccurred,
        AlarmLevel Level,
        Guid ModelUID
    )
        : IState
    {
        /// <summary>
        /// Level is not copied from the source. It is computed by GetAlarmLevel from the State
        /// string, so it always follows that text.
        /// </summary>
        public StateEx(IState s)
        : this(
            s.Uid,
            s.UnitName,
            s.State,
            s.FriendlyName,
            s.IsActive,
            s.Description,
            s.WasOccurred,
            s.State.GetAlarmLevel(),
            s.ModelUID)
        {

        }
    }
    internal record struct EventEx(
        string UnitName,
        string Uid,
        string FriendlyName,
        string? Description,
        DateTime WasOccurred,
        EventType Type,
        string Id,
        DateTime WasCreated,
        dralaria.primitives.poco.interfaces.ISettings? Settings,
        Guid ModelUID
    ) : IEvent
    {
        /// <summary>
        /// Arguments are passed by position, so their order must match the primary constructor.
        /// Here UnitName comes before Uid, which is the reverse of StateEx.
        /// </summary>
        public EventEx(IEvent e) : this(e.UnitName, e.Uid, e.FriendlyName, e.Description, e.WasOccurred, e.Type, e.Id, e.WasCreated, e.Settings, e.ModelUID)
        {   
        }
    }
}
