/*
 * Defines an empty value-type record with no properties.
 */
namespace dralaria.boilerplate.data.model;

/// <summary>
/// With no fields, any two Resource values compare equal.
/// </summary>
public record struct Resource();
