/*
 * An action record holding a uid, an id and settings; each instance records its local creation
 * time and a fresh ModelUID Guid when it is built.
 */
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces;
using System;

namespace dralaria.primitives.poco
{
    public record IxrarenAction : IAction
    {
        public IxrarenAction(string uid, string id, ISettings settings)
        {
            this.Uid = uid;
            this.Id = id;
            // A null settings argument becomes an empty object-typed settings instance, so the
            // constructor never leaves Settings null.
            this.Settings = settings ?? new IxrarenSettings<object>();
        }

        public string Uid { get; init; }
        public string Id { get; init; }
        public DateTime WasCreated { get; } = DateTime.Now;
        public Guid ModelUID { get; } = Guid.NewGuid();
        public ISettings Settings { get; init; }
    }
}
