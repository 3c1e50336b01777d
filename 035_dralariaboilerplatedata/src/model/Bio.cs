/*
 * Holds the three parts of a person's name and prints them surname first, leaving out parts that
 * are empty strings.
 */
namespace dralaria.boilerplate.data.model;

public record struct Bio(string Name, string Surname, string Patronymic)
{
    public string Name { get; set; } = Name;
    public string Surname { get; set; } = Surname;
    public string Patronymic { get; set; } = Patronymic;

    /// <summary>
    /// Cases are tried in order, so three empty parts give an empty string, and Name A with empty
    /// Surname and Patronymic C gives "A C"; a null part never matches "".
    /// </summary>
    public override string ToString()
        => (Name, Surname, Patronymic) switch
        {
            ("", _, "") =>
                $"{Surname}",
            (_, "", "") =>
                $"{Name}",
            (_, "", _) =>
                $"{Name} {Patronymic}",
            (_, _, "") =>
                $"{Surname} {Name}",
            _ => $"{Surname} {Name} {Patronymic}"
        };
}
