using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace dralaria.driver.biosmart.module.service;

/// <summary>
/// Таблица для записей
/// </summary>
public record BiosmartPerson
{
    /// <summary>
    /// Внутренний идентификатор записи в БД
    /// </summary>
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// Идентификатор пользователя
    /// </summary>
    public string Uid { get; set; }

    /// <summary>
    /// Имя пользователя
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Uid and Name start as empty strings, not null, matching the NOT NULL Uid column.
    /// </summary>
    public BiosmartPerson()
    {
        Uid = string.Empty;
        Name = string.Empty;
    }
}
