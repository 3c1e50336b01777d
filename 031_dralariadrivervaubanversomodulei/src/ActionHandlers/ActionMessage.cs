/*
 * Carries a message record: Id and names default to empty strings and WasCreated to local time at
 * construction, while Settings stays null and ModelUID stays Guid.Empty until set.
 */
using System;
using dralaria.primitives.poco.interfaces;

namespace dralaria.driver.vauban_verso.module.impl.ActionHandlers
{
    internal class ActionMessage : IMessage, IIxrarenModel
    {
        public string Id { get; set; } = string.Empty;
        public DateTime WasCreated { get; set; } = DateTime.Now;
        public string FriendlyName { get; set; } = string.Empty;
        public string Description { get; set; } = string.Empty;
        public ISettings Settings { get; set; }
        public Guid ModelUID { get; set; }
    }
}
