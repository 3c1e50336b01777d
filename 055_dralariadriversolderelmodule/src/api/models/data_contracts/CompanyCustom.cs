/*
 * Value record of an integer Id and three strings, carrying no JSON attributes.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;


public record struct CompanyCustom(
    int Id,
    string Name,
    string Type,
    string Value
);
