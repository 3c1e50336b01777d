/*
 * Turns a stored passage record into the PassageLog message by copying its ids and converting its
 * text timestamp.
 */
using AutoMapper;
using dralaria.boilerplate.data.models;
using Passage = dralaria.boilerplate.data.models.Passage;
using PassageLog = Ixraren.Am.Internal.PassageRequest.Types.PassageLog;
using Google.Protobuf.WellKnownTypes;

namespace dralaria.lib.am.client.module.access_manager.mapper.converters
{
    public class PassageConverter : ITypeConverter<Passage, PassageLog>
    {
        public PassageLog Convert(Passage source, PassageLog destination, ResolutionContext context)
        {
            // DateTime.Parse uses the current culture and throws on text it cannot read. A time
            // with no offset is treated as local and shifted to UTC, which Timestamp.FromDateTime
            // requires.
            var dt = System.DateTime.Parse(source.PassageTime).ToUniversalTime();
            destination = new PassageLog();
            destination.AccessPointId = source.AccessPointId;
            destination.PersonId = source.PersonId;
            destination.RegionPassInId = source.RegionPassInId;
            destination.RegionPassOutId = source.RegionPassOutId;
            destination.PassageTime = Timestamp.FromDateTime(dt);
            return destination;
        }
    }
}
