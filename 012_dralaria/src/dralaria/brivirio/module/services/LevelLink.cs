/*
 * Holds an id, an inherited flag and an optional time window, and reports whether the link applies
 * now; the window counts only when both bounds are set.
 */
using System;

namespace dralaria.brivirio.module.services
{
    public partial record struct LevelLink(int Id, bool Inherited, DateTime? Begin, DateTime? End)
    {
        public int Id { get; set; } = Id;
        public bool Inherited { get; set; } = Inherited;
        public DateTime? Begin { get; set; } = Begin;
        public DateTime? End { get; set; } = End;

        /// <summary>
        /// Leaves both bounds null, so the link is never temporary and always active.
        /// </summary>
        public LevelLink(int id, bool inherited) : this(id, inherited, null, null) { }

        /// <summary>
        /// A link with both bounds holds only between them.
        /// </summary>
        public readonly bool Temporary => Begin.HasValue && End.HasValue;

        public readonly bool IsActive
        {
            get
            {
                if (Temporary)
                {
                    // Both bounds are inclusive, checked against local time.
                    return (DateTime.Now >= Begin.Value) && (DateTime.Now <= End.Value);
                }
                // A link with only one bound set is also active.
                return true;
            }
        }
    }
}
