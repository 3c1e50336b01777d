using System.Diagnostics.CodeAnalysis;

namespace dralaria.boilerplate.data.models;

/// <summary>
/// Класс, описывающий единичное событие прохода
/// </summary>
public record Passage
{
    /// <summary>
    /// Номер события в системе
    /// </summary>
    public int Id { set; get; }

    /// <summary>
    /// Идентификатор персоны, в тоске среза которой было зафиксировано событие
    /// </summary>
    public required string PersonId { set; get; }

    /// <summary>
    /// Идентификатор зоны пребывания, на которую был совершен переход
    /// </summary>
    public required string RegionPassInId { get; set; }

    /// <summary>
    /// Идентификатор зоны пребывания, покинутой посетителем
    /// </summary>
    public required string RegionPassOutId { get; set; }

    /// <summary>
    /// Идентификатор контроллера СКУД, в дверь которого был совершен проход
    /// </summary>
    public required string AccessPointId { get; set; }

    /// <summary>
    /// Дата и время фиксации события прохода
    /// </summary>
    public required string PassageTime { get; set; }

    /// <summary>
    /// Without this attribute, the record's `with` copies would fail to compile, because the
    /// compiler would still demand every required member in an initializer. The constructor assigns
    /// all of them.
    /// </summary>
    [SetsRequiredMembers]
    protected Passage(Passage original)
    {
        Id = original.Id;
        PersonId = original.PersonId;
        RegionPassInId = original.RegionPassInId;
        RegionPassOutId = original.RegionPassOutId;
        AccessPointId = original.AccessPointId;
        PassageTime = original.PassageTime;
    }

    /// <summary>
    /// Once a constructor is declared, the implicit parameterless one is gone. Object initializers
    /// such as the one in CreatePassage need this constructor.
    /// </summary>
    public Passage() { }
}
