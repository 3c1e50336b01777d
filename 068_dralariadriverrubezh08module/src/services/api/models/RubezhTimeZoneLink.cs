/*
 * Adds a device reference to a link record and includes it in printing, equality, hashing and
 * copying. The overrides read the private field so that two links compare equal only when their
 * base members and devices match, and a copy made by the copy constructor carries the same device.
 */
using System.Text;

namespace dralaria.driver.rubezh_08.module.services.api.models
{
    /// <inheritdoc />
    public record RubezhTimeZoneLink : RubezhLink
    {
        /// <summary>
        /// Backing field of RubezhDevice; equality, hashing and the copy constructor read it
        /// directly.
        /// </summary>
        private RubezhDevice device;

        /// <summary>
        /// Устройство
        /// </summary>
        public RubezhDevice RubezhDevice
        {
            get => device;
            set => device = value;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("RubezhTimeZoneLink");
            stringBuilder.Append(" { ");
            // PrintMembers here always returns true, so output reads like "RubezhTimeZoneLink { …,
            // RubezhDevice = … }", with a space before the closing brace.
            if (PrintMembers(stringBuilder))
                stringBuilder.Append(' ');
            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }

        /// <inheritdoc />
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The comma is added only when the base printed at least one member.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("RubezhDevice = ");
            // A null device appends nothing, leaving "RubezhDevice = " with no value.
            builder.Append((object?) this.RubezhDevice);
            return true;
        }

        /// <inheritdoc />
        public override int GetHashCode() 
            => base.GetHashCode() *  -1521134295 + EqualityComparer<RubezhDevice>.Default.GetHashCode(this.device);

        /// <inheritdoc />
        public virtual bool Equals(RubezhTimeZoneLink? other)
            => (object) this == (object) other
               || base.Equals((RubezhLink?) other)
               && EqualityComparer<RubezhDevice>.Default.Equals(this.device, other.device);

        /// <inheritdoc />
        protected RubezhTimeZoneLink(RubezhTimeZoneLink original)
            : base((RubezhLink)original)
            => this.device = original.device;

        /// <inheritdoc />
        public RubezhTimeZoneLink()
        { }
    }
}
