/*
 * Groups parking area and vehicle group contacts, slot counts and notification flags into one
 * value.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;
/// <summary>
/// Equality compares every field, and the properties stay settable.
/// </summary>
public record struct VehicleParking(string AreaAdminMail,
    string AreaAdminMobile,
    string AreaName,
    int AreaSlot,
    string GroupAdminMail,
    string GroupAdminMobile,
    int PGSlot,
    bool SendMailToAreaAdmin,
    bool SendMailToGroupAdmin,
    bool SendSMSToAreaAdmin,
    bool SendSMSToGroupAdmin,
    string VehicleGroupName);
