/*
 * Binds a JSON object whose capitalized ExtensionModule key holds one ExtensionModule.
 */
using System.Text.Json.Serialization;

namespace dralaria.driver.hikvision.module.models;

public record ExtensionModuleWrapper([property: JsonPropertyName("ExtensionModule")] ExtensionModule ExtensionModule);
