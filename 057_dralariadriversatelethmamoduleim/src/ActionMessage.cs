using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.satel_ethma.module.impl;

/// <summary>
///     Implements the <see cref="IMessage" />
/// </summary>
/// <seealso cref="IMessage" />
/// <seealso cref="IIxrarenModel" />
internal class ActionMessage : IMessage, IIxrarenModel
{
    #region IMessage Members

    /// <summary>
    ///     Идентификатор
    /// </summary>
    /// <value>The identifier.</value>
    public string Id { get; set; } = default!;

    /// <summary>
    ///     Время
    /// </summary>
    /// <value>The was created.</value>
    public DateTime WasCreated { get; set; }

    /// <summary>
    ///     Настройки
    /// </summary>
    /// <value>The settings.</value>
    public ISettings Settings { get; set; } = default!;

    /// <summary>
    ///     Model Identifier
    /// </summary>
    /// <value>The unique identifier.</value>
    public Guid ModelUID { get; set; }

    /// <summary>
    ///     Friendly name of action
    /// </summary>
    /// <value>The friendly nae.</value>
    public string FriendlyName { get; } = "";

    #endregion

    /// <summary>
    ///     Friendly Descriptionof action
    /// </summary>
    /// <value>The description.</value>
    public string Description { get; } = "";
}
