using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dralaria.driver.satel_ethma.module.impl;

/// <summary>
///     Class NotifyChanged.
///     Implements the <see cref="INotifyPropertyChanged" />
/// </summary>
/// <seealso cref="INotifyPropertyChanged" />
public class NotifyChanged : INotifyPropertyChanged
{
    #region INotifyPropertyChanged Members

    /// <summary>
    ///     Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>
    ///     Raises the <see cref="PropertyChanged" /> event.
    /// </summary>
    /// <param name="propertyName">Name of the property.</param>
    protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        // The null-conditional invoke skips raising when there are no subscribers.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    ///     Sets the property.
    /// </summary>
    /// <typeparam name="T">The type of the t.</typeparam>
    /// <param name="field">The field.</param>
    /// <param name="value">The value.</param>
    /// <param name="propertyName">Name of the property.</param>
    /// <returns><c>true</c> if the value changed, <c>false</c> otherwise.</returns>
    protected bool SetProperty<T>(
        ref T field,
        T value,
        [CallerMemberName] string? propertyName = null)
    {
        // Uses the default equality comparer, so an equal value neither changes the field nor
        // raises PropertyChanged.
        if (EqualityComparer<T>.Default.Equals(field, value))
        {
            return false;
        }

        // The field is written before the event is raised, so handlers read the new value.
        field = value;
        OnPropertyChanged(propertyName);

        return true;
    }

    #endregion
}
