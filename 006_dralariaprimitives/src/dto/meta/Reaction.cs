/*
 * Immutable reaction description holding an id, a name and input and output parameter arrays. new
 * Reaction() sets empty strings and empty arrays, but default(Reaction) skips that constructor and
 * leaves all four null; the second constructor stores its arguments unchecked.
 */
using dralaria.primitives.consts;
using System;

namespace dralaria.primitives.dto.meta
{
    public readonly record struct Reaction
    {       
        public string Id { get; init; }
        public string Name { get; init; }       
        public Param[] Input { get; init; }
        public Param[] Output { get; init; }

        public Reaction() { 
            Id = "";
            Name = "";
            Input = Array.Empty<Param>();
            Output = Array.Empty<Param>();
        }
        public Reaction(string id, string name, Param[] input, Param[] output) {
            Id = id;
            Name = name;
            Input = input;
            Output = output;
        }        
    }
}
