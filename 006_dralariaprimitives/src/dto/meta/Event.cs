/*
 * Immutable event description with an id, a name, optional parameters, an integer Alarm and a
 * SkipDbSave flag. new Event() fills empty strings, an empty Params array, 0 and false, while
 * default(Event) bypasses that constructor and leaves Id, Name and Params null.
 */
using dralaria.primitives.consts;
using System;

namespace dralaria.primitives.dto.meta
{
    public readonly record struct Event
    {        
        public string Id { get; init; }
        public string Name { get; init; }
        public Param[]? Params { get; init; }
        public int Alarm { get; init; }
        public bool SkipDbSave { get; init; }

        public Event() { 
            Id = ""; Name = "";            
            Params = Array.Empty<Param>();
            Alarm = 0;  
            SkipDbSave = false;
        }
        /// <summary>
        /// Stores the arguments as given, so Params can be null here, unlike with the parameterless
        /// constructor.
        /// </summary>
        public Event(string id, string name, Param[]? @params, int alarm, bool skipDbSave) { 
            Id = id;                        
            Params = @params;
            Name = name;
            Alarm = alarm;
            SkipDbSave = skipDbSave;
        }
    }
}
