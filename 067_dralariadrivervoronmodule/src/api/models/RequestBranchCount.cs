/*
 * Builds the fixed GET_B_COUNT command text; it has no fields, so every instance sends the same
 * request.
 */
using MediatR;
using dralaria.boilerplate.common;
using dralaria.lib.driver;
using dralaria.primitives;

namespace dralaria.driver.voron.module.api.models;

/// <summary>
/// Запрос у сервера конфигурации с количеством отделений
/// </summary>
public record struct RequestBranchCount() : IVoronCommand
{
    /// <summary>
    /// Matches digits only, and also matches an empty string.
    /// </summary>
    public static string Pattern => @"^\d*$";
 
    public string GetCommand()
    {
        return $"GET_B_COUNT";
    }

    public static RequestBranchCount Create()
    {
        return new RequestBranchCount();
    }
}
