/*
 * Models a department as a tree: each record holds child departments, its people and extra
 * parameters.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace dralaria.boilerplate.data.model
{
    public record Department(string Uid, string Name, IReadOnlyCollection<Department> Departments, IReadOnlyCollection<Person> People, IReadOnlyDictionary<string, object> AdditionalParams)
    {
        /// <summary>
        /// Parameterless constructor gives empty strings, shared empty arrays and a new empty
        /// dictionary.
        /// </summary>
        public Department() : 
            this(string.Empty, string.Empty, Array.Empty<Department>(), Array.Empty<Person>(), new ConcurrentDictionary<string, object>())
        {

        }
    }
}
