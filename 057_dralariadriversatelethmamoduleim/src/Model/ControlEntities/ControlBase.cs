using System.Runtime.CompilerServices;
using dralaria.driver.satel_ethma.module.impl.Emulators;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.satel_ethma.module.impl.Model.ControlEntities
{
    /// <summary>
    /// Represents a base class for control entities that notify changes in property values.
    /// </summary>
    internal abstract class ControlBase : NotifyChanged
    {
        /// <summary>
        /// Gets or sets the logger instance used for logging within the control base.
        /// </summary>
        protected readonly ILogger _logger = Logger.Log;
        /// <summary>
        /// Gets or sets a dictionary representing properties that have been modified.
        /// </summary>
        protected Dictionary<string, dynamic> modifiedProperties = new Dictionary<string, dynamic>();
        /// <summary>
        /// Gets or sets the events emulator used within the control base.
        /// </summary>
        protected EventsEmulator _eventsEmulator = EventsEmulator.GetInstance();
        /// <summary>
        /// Gets or sets the state emulator used within the control base.
        /// </summary>
        protected StateEmulator _stateEmulator = StateEmulator.GetInstance();

        protected ControlBase()
        {

        }

        /// <summary>
        /// Records the property's value from before its first change since the last clear. Later
        /// changes keep that first recorded value.
        /// </summary>
        protected void Update<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!modifiedProperties.ContainsKey(propertyName))
            {
                // Reflection looks the property up by the caller's name, so this must be called
                // from inside a property setter whose name matches a public property, or
                // GetProperty returns null.
                modifiedProperties.Add(propertyName, GetType().GetProperty(propertyName).GetValue(this));
            }

            SetProperty(ref field, value, "Update");
        }

        /// <summary>
        /// Clearing starts a new tracking window, so the next change records a fresh original
        /// value.
        /// </summary>
        public void ClearModifiedDictionary()
        {
            modifiedProperties.Clear();
        }

        /// <summary>
        /// Checks whether a specified property key exists in the modified properties dictionary.
        /// </summary>
        /// <param name="propertyName">The name of the property to check for modifications.</param>
        /// <returns>True if the property has been modified; otherwise, false.</returns>
        public bool IsPropertyModified(string propertyName)
        {
            return modifiedProperties.ContainsKey(propertyName);
        }

    }
}
