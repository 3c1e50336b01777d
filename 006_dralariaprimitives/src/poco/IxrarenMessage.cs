using dralaria.primitives.poco.interfaces;

namespace dralaria.primitives.poco;

/// <summary>
///     Message, which unit use between methods of methods and here to order to do something. Base
///     implementation of <see cref="IMessage" /> interface.
/// </summary>
public class IxrarenMessage : IMessage
{
    /// <summary>
    /// Name of action, which reflects the purpose of the message. It is used to understand what we want to do with message and our future steps.
    /// </summary>
    public string Id { get; set; } = null!;

    /// <summary>
    /// Collection of pairs parameter/value for parameters, which we need for future using in operations as information.
    /// All operations have different type of abstract parameters. Concrete parameters and its names can be specified in description for each unit or operation, that use this message.
    /// </summary>
    public IReadOnlyDictionary<string, object> GetAllParams() => ((IxrarenSettings<object>)Settings).Settings;

    /// <summary>
    /// Specify a description to operation. Optional.
    /// </summary>
    public string? Description { get; set; } = "";

    /// <summary>
    /// Property defines creation data time. Using for info purpose.
    /// </summary>
    public DateTime WasCreated { get; set; } = DateTime.UtcNow;

    /// <summary>
    /// Each message gets a new ModelUID, which only subclasses can replace.
    /// </summary>
    public virtual Guid ModelUID { get; protected set; } = Guid.NewGuid();

    /// <summary>
    /// Class, that holds all settings.
    /// </summary>
    public ISettings Settings { get; protected set; } = new IxrarenSettings<object>();

    /// <summary>
    /// Property defines friendly name of object, which is sender of this message. Using for info purpose. Also can be used to present in a logs with objects.
    /// </summary>
    public string FriendlyName { get; set; } = "";

    /// <summary>
    /// Starts with an empty parameter set, so lookups by name find nothing until parameters are
    /// added.
    /// </summary>
    public IxrarenMessage(string action)
    {
        Id = action;
        Settings = new IxrarenSettings<object>(new Dictionary<string, object>());
    }

    public IxrarenMessage(string action, IDictionary<string, object>? @params)
    {
        Id = action;
        // The dictionary is copied into a ConcurrentDictionary, so later changes to the caller's
        // dictionary are not seen. A null argument makes that copy constructor throw
        // ArgumentNullException.
        Settings = new IxrarenSettings<object>(@params!);
    }

    /// <summary>
    /// Settings is kept exactly as given. GetAllParams casts Settings to
    /// IxrarenSettings&lt;object&gt;, so any other ISettings passed here makes GetAllParams throw
    /// InvalidCastException.
    /// </summary>
    public IxrarenMessage(string action, ISettings @params)
    {
        Id = action;
        Settings = @params;
    }

    /// <summary>
    /// Id is not assigned here and stays null.
    /// </summary>
    public IxrarenMessage(IDictionary<string, object>? @params) => Settings = new IxrarenSettings<object>(@params!);

    /// <summary>
    /// Method, that tries to ger parameter. If it doesn't exist or can't be cast to generic type<typeparamref name="TParam"/>, it throws an error.
    /// </summary>
    /// <typeparam name="TParam">Type of requested parameter.</typeparam>
    /// <param name="paramName">Name of requested parameter.</param>
    /// <returns>Casted param.</returns>
    /// <exception cref="CoreException">If param doesn't exist or can't be cast to generic type<typeparamref name="TParam"/>.</exception>
    public TParam? GetParam<TParam>(string paramName) => Settings.Get<TParam>(paramName);
}
