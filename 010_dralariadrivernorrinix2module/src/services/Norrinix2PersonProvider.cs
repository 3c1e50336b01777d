/*
 * Turns the Norrinix API's employee and card records into Person objects for a generic data
 * provider. GetAll fetches every employee and every card-to-employee link once, then asks for the
 * formatted code of each card linked to an employee and keeps the codes that parse as Wiegand 26,
 * 34 or 36 values. Find and FindAll stream through GetAll and filter with Person.Probe, so each
 * lookup repeats all the API calls. Get and the paged methods throw NotSupportedException.
 */
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.driver.norrinix2.module.api;
using AutoMapper;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.norrinix2.module.services
{
    class Norrinix2PersonProvider : IDataProvider<Person>{
        private readonly IMapper _mapper;
        private readonly ILogger _logger;
        private readonly INorrinixApi _api;
        

        

        public Norrinix2PersonProvider( IMapper mapper, INorrinixApi api, ILogger logger )
        {
            _api = api;
            _mapper = mapper;
            _logger = logger;
        }

        /// <summary>
        /// Returns the first match. Leaving the loop early stops enumeration, so no card requests
        /// are made for the employees after it.
        /// </summary>
        public async  ValueTask<Person?> Find( Person probe, CancellationToken token ) {
            await foreach (var person in this.GetAll( token )) {
                if (person.Probe(probe)) return person;
            }
            return null;
        }

        public async IAsyncEnumerable<Person> FindAll( Person probe, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token ) {
            await foreach (var person in this.GetAll( token )) {
                if( person.Probe(probe) ) yield return person;
            }
        }
        /// <summary>
        /// A person is yielded at most once, if it matches any probe. An empty probes array yields
        /// nothing.
        /// </summary>
        public async IAsyncEnumerable<Person> FindAll( Person[] probes, [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token ) {
            await foreach (var person in this.GetAll( token )) {
                if (probes.Any( x => person.Probe(x) ))
                    yield return person;
            }
        }

        public ValueTask<Person?> Get( string uid, CancellationToken token ) {
            throw new System.NotSupportedException();
        }

        public async IAsyncEnumerable<Person> GetAll( [System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken token ) {

            // This check runs when enumeration starts, not when GetAll is called, because the
            // iterator body runs lazily.
            if( _api == null ) {
                throw new InvalidOperationException("API client is not initialized");
            }

            var employees = await _api.GetEmployees( token );
            // A null or empty employee list ends the sequence before the card links are requested.
            if( employees is null || employees.Length == 0 ) {
                yield break;
            }

            // A null card list is treated as empty, so employees are still yielded, just with no
            // identifiers.
            var cards = await _api.GetCardsToEmployees( token: token ) ?? System.Array.Empty<CardsToEmployees>();
            
            foreach( var employee in employees ) {
                // Scans the whole card list for each employee, so the work grows with employees
                // times cards.
                var empCards = cards.Where( c => c.employeeId == employee.id ).ToArray();
                
                var identifiers = new List<IIdentifier>();
                DateTime? expirationDate = null;
                DateTime? startDate = null;
                foreach (var card in empCards) {
                    // Makes one API call per linked card, awaited one after another.
                    var cardCode = await _api.GetFormatCards( card.cardId, token );
                    if (cardCode is not null) {
                        // For example, format "W34" with formattedValue "12,3456" gives
                        // Wiegand(12, 3456, 34). A value that doesn't split into exactly two
                        // unsigned integers, or any other format, gives null and the card is
                        // skipped.
                        IIdentifier? identifier = cardCode.format switch {
                            "W26" => cardCode.formattedValue.Split( ',' ) is string[] p26 && p26.Length == 2 && uint.TryParse( p26[0], out var facilityW26 ) && uint.TryParse( p26[1], out var cardW26 ) ? new Identifier<Wiegand>( new Wiegand( facilityW26, cardW26, 26 ) ) : null,
                            "W36" => cardCode.formattedValue.Split( ',' ) is string[] p36 && p36.Length == 2 && uint.TryParse( p36[0], out var facilityW36 ) && uint.TryParse( p36[1], out var cardW36 ) ? new Identifier<Wiegand>( new Wiegand( facilityW36, cardW36, 36 ) ) : null,
                            "W34" => cardCode.formattedValue.Split( ',' ) is string[] p34 && p34.Length == 2 && uint.TryParse( p34[0], out var facilityW34 ) && uint.TryParse( p34[1], out var cardW34 ) ? new Identifier<Wiegand>( new Wiegand( facilityW34, cardW34, 34 ) ) : null,
                            _ => null
                        };
                        if( identifier is not null ) {
                            identifiers.Add( identifier );
                            // The dates come from the last card that produced an identifier, and
                            // each later card overwrites them. They stay null if no card
                            // qualified.
                            expirationDate = card.expirationDate;
                            startDate = card.startDate;
                        }
                    }
                }
                var bio = new Bio( "", employee.name, "" );
                // A null isBlocked counts as not blocked.
                var properties = new Properties( isBlocked: employee.isBlocked ?? false, isGuest: false, antipassback: false, begin: startDate, expired: expirationDate );
                var access = new dralaria.boilerplate.data.model.AccessData( Array.Empty<Level>(), identifiers);
                // The employee id is kept in meta under the external-id key. It is the only value
                // here that ties the Person back to its source record.
                var meta = new Dictionary<string, object>() {
                    [Consts.PRM_EXTERNAL_ID] = employee.id
                };
                var person = new dralaria.boilerplate.data.model.Person("", 0, bio, properties, access, new(), meta, Array.Empty<Vehicle>() );
                yield return person;
            }
        }

        public IAsyncEnumerable<PagedResponse<Person>> GetAllPaged( CancellationToken token ) {
            throw new System.NotSupportedException();
        }

        public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged( Person probe, CancellationToken token ) {
            throw new System.NotSupportedException();
        }

        public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged( Person[] probe, CancellationToken token ) {
            throw new System.NotSupportedException();
        }
    }
}
