/*
 * Nested tree node: each unit lists its child units under Devices.
 */
namespace dralaria.driver.rubezh_strazh_driver.module.api.api_models;

public record InternalUnit(
        string Name,
        string Type,
        IDictionary<string, object> Properties,
        List<InternalUnit> Devices);
