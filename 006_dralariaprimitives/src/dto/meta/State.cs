/*
 * Immutable id, name and integer type; new State() gives empty strings and 0, while default(State)
 * leaves both strings null.
 */
using dralaria.primitives.consts;

namespace dralaria.primitives.dto.meta
{
    public readonly record struct State
    {
        public string Id { get; init; }
        public string Name { get; init; }       
        public int Type { get; init; }

        public State() { Id = ""; Name = ""; Type = 0; }
        public State(string id, string name, int type) { Id = id; Name = name; Type = type; }
    }
}
