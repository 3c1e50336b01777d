/*
 * Empty payload record that serializes as an empty JSON object.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData;
public record PacsaxisGetAccessProfileList{}
