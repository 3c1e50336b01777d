/*
 * Enumerations for notification sources, user roles, extra privileges, notification severity and
 * identification methods. Each member's wire string comes from its EnumMember value. The two
 * interfaces serve as generic constraints in the client contract: IIdentifiable for updates and
 * deletes, and IRubezhEvent for paged event reads.
 */
using System.Runtime.Serialization;

namespace dralaria.driver.rubezh_strazh_driver.module.models;

public enum NotificationSource
{
    [EnumMember(Value = "HARDWARE")]
    HARDWARE,

    [EnumMember(Value = "NETWORK")]
    NETWORK,

    [EnumMember(Value = "SERVICE")]
    SERVICE,

    [EnumMember(Value = "SECURITY")]
    SECURITY
}

public enum UserRole
{
    [EnumMember(Value = "admin")]
    Admin,

    [EnumMember(Value = "user")]
    User
}

public enum ExtPrivileges
{
    [EnumMember(Value = "SET_AP_STATE")]
    SET_AP_STATE,

    [EnumMember(Value = "SET_ON_GUARD")]
    SET_ON_GUARD,

    [EnumMember(Value = "UNSET_ON_GUARD")]
    UNSET_ON_GUARD,

    [EnumMember(Value = "START_AUTOMATION")]
    START_AUTOMATION,

    [EnumMember(Value = "CONFIRM_ACCESS")]
    CONFIRM_ACCESS
}

public enum NotificationType
{
    [EnumMember(Value = "INFO")]
    INFO,
    [EnumMember(Value = "WARN")]
    WARN,
    [EnumMember(Value = "ALERT")]
    ALERT,

}

public enum IdentMethod
{
    [EnumMember(Value = "card")]
    Card,
    [EnumMember(Value = "card_and_pin")]
    CardAndPin,
    [EnumMember(Value = "card_or_pin")]
    CardOrPin,
    [EnumMember(Value = "bio")]
    Bio,
    [EnumMember(Value = "multi_factor")]
    MultiFactor,
    [EnumMember(Value = "lpr")]
    Lpr,
    [EnumMember(Value = "lpr_and_card")]
    LprAndCard
}

/// <summary>
/// Lets generic update and delete calls reach an entity's identifier without knowing its concrete
/// type.
/// </summary>
public interface IIdentifiable
{
    string Uuid { get; }
}
/// <summary>
/// The settable Timestamp lets paged event reads work on any event type through one shared member.
/// </summary>
public interface IRubezhEvent
{
    long Timestamp { get; set; }
}
