/*
 * Pairs a JSON type label and message text with a parsed element.
 */
using System.Text.Json;

namespace dralaria.driver.perco.module.services.api.models;

public record struct RawJson(
    string JsonType,
    string JsonMessage,
    JsonElement JElement
);
