/*
 * Empty payload record that serializes as an empty JSON object.
 */
namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;
public record PacsaxisGetAccessPointList{}
