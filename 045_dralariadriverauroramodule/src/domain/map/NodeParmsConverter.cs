/*
 * Turns an Aurora node into a settings dictionary keyed by Params constants. A local iterator
 * chooses its pairs from the runtime type of source.Value, and the dictionary is built from those
 * pairs. The destination argument is ignored, so each call returns a new dictionary. Every
 * supported type yields aurora_id, holding the ID in string form, and aurora_name. Readers also
 * yield direction.
 */
using AutoMapper;
using dralaria.driver.aurora.module.domain.infrastructure;
using dralaria.driver.aurora.module.domain;
using static dralaria.driver.aurora.module.Params;

namespace dralaria.driver.aurora.module.domain.map
{
    public class NodeParmsConverter : ITypeConverter<IAuroraNode, IDictionary<string, object>>
    {
        public IDictionary<string, object> Convert(IAuroraNode source,
            IDictionary<string, object>? destination,
            ResolutionContext context)
        {
            // This is a lazy iterator, so its cases, including the exception for an unsupported
            // type, run only when the dictionary below enumerates it.
            IEnumerable<(string key, object Value)> Tuples()
            {
                switch (source.Value)
                {
                    case AuroraSite site:
                        yield return (AURORA_ID, site.ID.ToString());
                        yield return (AURORA_NAME, site.Name);
                        break;
                    case AuroraControlUnit controlUnit:
                        yield return (AURORA_ID, controlUnit.ID.ToString());
                        yield return (AURORA_NAME, controlUnit.Name);
                        break;
                    case AuroraDoor door:
                        yield return (AURORA_ID, door.ID.ToString());
                        yield return (AURORA_NAME, door.Name);
                        break;
                    case AuroraReader reader:
                        yield return (AURORA_ID, reader.ID.ToString());
                        yield return (AURORA_NAME, reader.Name);
                        // The direction is stored as an int so that Reader's constructor can read
                        // it with Get<int> and cast it back; for example, Out becomes 1.
                        yield return (DIRECTION, (int)reader.Direction);
                        break;
                    default:
                        // A null Value matches no case and lands here, and the message then has no
                        // type name appended.
                        throw new NotSupportedException("Unrecognized aurora object " + source.Value?.GetType().Name);
                }
            }

            // The Dictionary constructor would throw on a duplicate key, but each case yields
            // distinct keys.
            return new Dictionary<string, object>(Tuples().Select(t => KeyValuePair.Create(t.key, t.Value)));
        }
    }
}
