/*
 * Adapts a remote person client to IDataProvider<Person>, turning single lookups and paged list
 * calls into Person objects through AutoMapper. Get and Find catch any exception, log it and
 * return null. The streaming methods let client exceptions propagate. They reuse one request, set
 * a fresh page token on each pass and add the configured page size to the offset until shouldBreak
 * stops the loop. Every descriptor goes through tryMapPerson, which logs and drops null
 * descriptors and mapping failures. The array overloads run the single-probe search once per probe
 * in turn, so a person matching several probes can be yielded more than once.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Ixraren.Am;
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using dralaria.lib.am.client.module.access_manager;
using dralaria.lib.am.client.module.access_manager.options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace dralaria.ixraren.driver.module.access_manager.services.data_providers;

internal class PersonProvider : IDataProvider<Person>
{
    private readonly ILogger              _logger;
    private readonly IMapper              _mapper;
    private readonly IRequestFactory      _requestFactory;
    private readonly PersonClient         _client;
    private readonly IOptions<AmOptions> _amOptions;

    public PersonProvider(ILogger<PersonProvider>  logger,
                          PersonClient             client,
                          IMapper                  mapper,
                          IRequestFactory          factory,
                          IOptions<AmOptions>   amOptions)
    {
        _logger         = logger;
        _client         = client;
        _mapper         = mapper;
        _requestFactory = factory;
        _amOptions      = amOptions;
    }

    /// <summary>
    /// Returns null when the client call throws or mapping fails, so callers must treat null as
    /// "not available", not as an error signal.
    /// </summary>
    public async ValueTask<Person> Get(string id, CancellationToken token)
    {
        var request = new GetPersonRequest
        {
            Id = id
        };

        try
        {
            var response  = await _client.GetPerson(request, token);
            var descriptor = response.Person;
            // A response without a person gives a null descriptor, which tryMapPerson logs as a
            // warning and turns into null.
            return tryMapPerson(descriptor);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to get person. Id: {id}.", id);
            return null;
        }
    }

    public async IAsyncEnumerable<Person> GetAll([EnumeratorCancellation] CancellationToken token)
    {
        // The paging that the factory sets here is replaced on every pass at the page-token
        // assignment below, so only the request's other fields come from the factory.
        var request  = _requestFactory.CreatePeopleRequest(0, _amOptions.Value.ListRequestConfiguration.Person.PageSize);
        var pageSize = _amOptions.Value.ListRequestConfiguration.Person.PageSize;

        try
        {
            // With page size 50 and a reported total of 120, the loop sends requests at offsets 0,
            // 50, 100 and 150. The call at 150 gives 150 >= 120, so it stops after three yielded
            // pages.
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };

                var response = await _client.ListPeople(request, token);

                // The check runs before yielding, so any items on the page that triggers the stop
                // are discarded.
                if (shouldBreak(response, offset))
                    break;

                foreach (var descriptor in response.People)
                {
                    if (tryMapPerson(descriptor) is {} person)
                        yield return person;
                }
            }
        }
        finally
        {
            // The finally block also runs when the consumer stops enumerating early or the client
            // call throws, so the trace is written in every case.
            _logger.LogTrace("[{service}] {method} finished", nameof(PersonProvider), nameof(GetAll));
        }
    }

    public async ValueTask<Person> Find(Person probe, CancellationToken token)
    {
        // Offset 0 and size 1 with the probe as filter make Find map only the first match, if
        // there is one.
        var request = _requestFactory.CreatePeopleRequest(0, 1, probe);

        try
        {
            var response   = await _client.ListPeople(request, token);
            var descriptor = response.People.FirstOrDefault();
            return tryMapPerson(descriptor);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to find person.");
            return null;
        }
    }

    public async IAsyncEnumerable<Person> FindAll(Person probe, [EnumeratorCancellation] CancellationToken token)
    {
        // The int.MaxValue size is overwritten on every pass by the page token, so the real page
        // size is the configured one.
        var request  = _requestFactory.CreatePeopleRequest(0, int.MaxValue, probe);
        var pageSize = _amOptions.Value.ListRequestConfiguration.Person.PageSize;

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };

                var response = await _client.ListPeople(request, token);

                if (shouldBreak(response, offset))
                    break;

                foreach (var descriptor in response.People)
                {
                    if (tryMapPerson(descriptor) is {} person)
                        yield return person;
                }
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(PersonProvider), nameof(FindAll));
        }
    }

    /// <summary>
    /// Probes are searched one after another. Results are not deduplicated across probes.
    /// </summary>
    public async IAsyncEnumerable<Person> FindAll(Person[] probe, [EnumeratorCancellation] CancellationToken token)
    {
        foreach (var person in probe)
        await foreach (var candidate in FindAll(person, token))
            yield return candidate;
    }

    public async IAsyncEnumerable<PagedResponse<Person>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
    {
        var request  = _requestFactory.CreatePeopleRequest(0, _amOptions.Value.ListRequestConfiguration.Person.PageSize);
        var pageSize = _amOptions.Value.ListRequestConfiguration.Person.PageSize;

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };

                var response  = await _client.ListPeople(request, token);
                // Mapping and its error logging run as the page is built; unmapped people are dropped.
                var responses = response.People.Select(tryMapPerson).Where(x => x != null);

                // The stop test counts raw descriptors, not mapped ones, so a page whose
                // descriptors all fail mapping is still yielded with an empty item list.
                if (shouldBreak(response, offset))
                    break;

                // Each page carries its own token, so a consumer can see the offset and total
                // along with the items.
                yield return new PagedResponse<Person>
                {
                    PageToken  = createPageToken(response.Token, offset),
                    Items      = responses.ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(PersonProvider), nameof(GetAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person probe,
                                                                  [EnumeratorCancellation] CancellationToken token)
    {
        var request  = _requestFactory.CreatePeopleRequest(0, int.MaxValue, probe);
        var pageSize = _amOptions.Value.ListRequestConfiguration.Person.PageSize;

        try
        {
            for (var offset = 0;; offset += pageSize)
            {
                request.Token = new Ixraren.Am.PageToken { PageSize = pageSize, PageOffset = offset };

                var response  = await _client.ListPeople(request, token);
                // Unlike the unfiltered paging, the filter stays on the request across passes, and
                // only the page token changes.
                var responses = response.People.Select(tryMapPerson).Where(x => x != null);

                if (shouldBreak(response, offset))
                    break;

                yield return new PagedResponse<Person>
                {
                    PageToken  = createPageToken(response.Token, offset),
                    Items      = responses.ToList()!
                };
            }
        }
        finally
        {
            _logger.LogTrace("[{service}] {method} finished", nameof(PersonProvider), nameof(FindAllPaged));
        }
    }

    public async IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person[] probe,
                                                                  [EnumeratorCancellation] CancellationToken token)
    {
        // Pages from successive probes are concatenated. Their tokens restart at offset 0 for each
        // probe.
        foreach (var person in probe)
        await foreach (var candidate in FindAllPaged(person, token))
            yield return candidate;
    }
    
    /// <summary>
    /// A null return means "skip". Callers either filter it out or pass it on as the result.
    /// </summary>
    private Person tryMapPerson(PersonDescriptor person)
    {
        if (person is null)
        {
            _logger.LogWarning("Person descriptor is null.");
            return null;
        }

        try
        {
            return _mapper.Map<Person>(person);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Failed to map person. Id: {id}. Name: {name}.", person.Id, person.Name);
            return null;
        }
    }
    
    /// <summary>
    /// Ends paging on an empty page or once the offset reaches the server-reported total. For
    /// example, offset 100 against a total of 100 stops, while 50 against 100 goes on.
    /// </summary>
    private static bool shouldBreak(ListPeopleResponse response, int pageOffset) =>
        response.People.Count == 0 || pageOffset >= response.Token.Size;

    /// <summary>
    /// Combines the server's page size and total with the locally tracked offset, not an offset
    /// taken from the server token.
    /// </summary>
    private static dralaria.boilerplate.data.model.PageToken createPageToken(Ixraren.Am.PageToken token, int pageOffset)
        => new(token.PageSize, pageOffset, token.Size);
}
