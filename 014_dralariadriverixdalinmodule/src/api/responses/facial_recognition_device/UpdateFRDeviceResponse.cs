/*
 * Device update returns exactly the same shape as the add-device response.
 */
namespace dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;

public record UpdateFRDeviceResponse : AddFRDeviceResponse;
