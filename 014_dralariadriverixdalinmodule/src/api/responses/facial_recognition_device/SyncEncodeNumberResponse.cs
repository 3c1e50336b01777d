/*
 * Result of an encode number sync, with nothing added to the base response.
 */
namespace dralaria.driver.ixdalin.module.api.responses.facial_recognition_device;

public record SyncEncodeNumberResponse : BaseResponse;
