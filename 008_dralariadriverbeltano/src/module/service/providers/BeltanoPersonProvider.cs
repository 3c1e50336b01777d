/*
 * Exposes the employee records of IBeltanoApi as a Person data provider by streaming every
 * employee from GetAllEmployees, converting each with ToPerson and filtering in memory. No
 * server-side filtering is used, so each search reads the stream from its start. GetAllPaged
 * instead groups the converted people into pages of 100.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.beltano.module.api;
using dralaria.boilerplate.data.model;
using dralaria.boilerplate.data.service;
using Microsoft.Extensions.Logging;

namespace dralaria.driver.beltano.module.service.providers
{
    
    public class BeltanoPersonProvider : IDataProvider<Person>
    {
        private IBeltanoApi _api;
        
        public BeltanoPersonProvider(IBeltanoApi api, ILogger logger)
        {
            _api = api;
        }

        /// <summary>
        /// Returns the first converted employee whose Probe call succeeds and stops reading the
        /// stream there, or null when no employee matches or the stream is empty.
        /// </summary>
        public async ValueTask<Person> Find(Person probe, CancellationToken token)
        {
            await foreach (var empRawData in _api.GetAllEmployees(token))
            {
                var emp = empRawData.ToPerson();
                if (emp.Probe(probe))
                    return emp;
            }

            return null;
        }

        public async IAsyncEnumerable<Person> FindAll(Person probe, [EnumeratorCancellation] CancellationToken token)
        {
            await foreach (var empRawData in _api.GetAllEmployees(token))
            {
                var emp = empRawData.ToPerson();
                if (emp.Probe(probe))
                    yield return emp;
            }
        }

        /// <summary>
        /// An employee is yielded when it matches any probe, and only once even if several match;
        /// an empty probe array yields nothing.
        /// </summary>
        public async IAsyncEnumerable<Person> FindAll(Person[] probe, [EnumeratorCancellation] CancellationToken token)
        {
            await foreach (var empRawData in _api.GetAllEmployees(token))
            {
                var emp = empRawData.ToPerson();
                if (probe.Any(x => emp.Probe(x)))
                    yield return emp;
            }
        }

        public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person probe, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public IAsyncEnumerable<PagedResponse<Person>> FindAllPaged(Person[] probe, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public ValueTask<Person> Get(string uid, CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public IAsyncEnumerable<Person> GetAll(CancellationToken token)
        {
            throw new NotImplementedException();
        }

        public async IAsyncEnumerable<PagedResponse<Person>> GetAllPaged([EnumeratorCancellation] CancellationToken token)
        {
            // Pages hold 100 people; idx counts every employee read so far and start is the offset
            // of the current page.
            var list = new List<Person>(100);
            var idx = 0;
            var start = 0;
            await foreach (var employee in _api.GetAllEmployees(token))
            {
                token.ThrowIfCancellationRequested();
                list.Add(employee.ToPerson());
                idx++;
                if (list.Count == 100)
                {
                    // ToList copies the buffer, so the Clear below cannot empty a page already
                    // yielded. With 250 employees the page tokens are (100,0,100), (100,100,200)
                    // and then (100,200,250).
                    yield return new PagedResponse<Person>(new PageToken(100, start, idx), list.ToList());
                    start += 100;
                    list.Clear();
                }
            }

            // A count that is a multiple of 100 leaves nothing here, so 200 employees give two
            // pages and none give no pages.
            if (list.Count > 0)
                yield return new PagedResponse<Person>(new PageToken(100, start, idx), list.ToList());
        }
    }
}
