/*
 * Mutable value pair of an integer Id and a Name, compared by value.
 */
namespace dralaria.driver.solderel.module.api.models;

public record struct Header(int Id, string Name)
{
    public int Id { get; set; } = Id;
    public string Name { get; set; } = Name;
}
