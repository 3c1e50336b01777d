/*
 * Static helpers that drive an access controller over HTTP. Each one builds one request object,
 * sends it with SendRequestAsync using the device's pooled client, address, port, login and
 * password, and turns the reply into a list, a token, a bool or an ApiResult. Most catch
 * HttpRequestException, log it when a logger is passed, and report failure as null, false or a
 * failed ApiResult, while a few let exceptions reach the caller. The person, credential and
 * access-profile methods also keep an IAxisRepository in step by pairing the Nth token the device
 * returns with the Nth item sent. Access profiles must be stored before persons are added or
 * updated, or those access points are left out of the credentials, and AddPersons writes person
 * rows before AddCredentials reads them back.
 */
using AutoMapper;
using dralaria.boilerplate.data.model;
using dralaria.driver.axis.module.api.requests;
using dralaria.driver.axis.module.api.requests.AccessControlService;
using dralaria.driver.axis.module.api.requests.DoorControlService;
using dralaria.driver.axis.module.api.requests.DoorControlService.commands;
using dralaria.driver.axis.module.api.requests.EventLoggerService;
using dralaria.driver.axis.module.api.requests.EventLoggerService.FetchEvents;
using dralaria.driver.axis.module.api.requests.IdpointService;
using GetAccessControllerServiceData = dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessControllerServiceData;
using GetAccessPointListData = dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessPointListData;
using GetAccessProfileListData = dralaria.driver.axis.module.api.requests.AccessControlService.GetAccessProfileListData;
using GetCredentialListData = dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;
using GetDoorListData = dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorListData;
using GetDoorStateData = dralaria.driver.axis.module.api.requests.DoorControlService.GetDoorStateData;
using GetIdpointListData = dralaria.driver.axis.module.api.requests.IdpointService.GetIdpointListData;
using SetAccessProfileRequestData = dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;
using GetServiceCapabilitiesData = dralaria.driver.axis.module.api.requests.DoorControlService.GetServiceCapabilitiesData;
using dralaria.driver.axis.module.api.requests.ScheduleService;
using dralaria.driver.axis.module.api.requests.UserService;
using dralaria.driver.axis.module.api.utils;
using dralaria.driver.axis.module.devices;
using dralaria.driver.axis.module.interfaces;
using dralaria.driver.axis.module.models;
using dralaria.driver.axis.module.utils;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.nodes;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace dralaria.driver.axis.module.api
{
    /// <summary>
    /// The class has no fields. Every method takes the target device and reads its connection
    /// details from it on each call, so nothing is cached between calls here.
    /// </summary>
    public static class AxisApi
    {
        /// <summary>
        /// Sends a capabilities request as a reachability check and reports true when a response
        /// object comes back. Unlike the logger overload further down, nothing is caught here, so
        /// an HttpRequestException or a cancellation reaches the caller instead of turning into
        /// false.
        /// </summary>
        public static async ValueTask<bool> Ping(AxisDevice device, CancellationToken token)
        {
            GetServiceCapabilities serviceCapabilitiesRequest = new();

            // Only whether a response object arrives matters; the capabilities content itself is
            // never read.
            GetServiceCapabilitiesData.GetServiceCapabilitiesResponse? response = await serviceCapabilitiesRequest.SendRequestAsync<GetServiceCapabilitiesData.GetServiceCapabilitiesResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);

            return response != null;
        }

        /// <summary>
        /// Reads the current state of one door, given its device token, and converts the reply to
        /// DriverDoorState through AutoMapper. A network failure is not reported on its own: the
        /// response becomes null and is still handed to the mapper.
        /// </summary>
        public static async ValueTask<GetDoorStateData.DriverDoorState?> UpdateDoorState(AxisDevice device, string doorToken, IMapper mapper, CancellationToken token)
        {
            // The request is built for a single door token, so one call covers one door.
            GetDoorStateData.GetDoorState request = GetDoorStateData.GetDoorState.Create(doorToken);

            GetDoorStateData.GetDoorStateResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetDoorStateData.GetDoorStateResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                // A failed request leaves response null instead of aborting, so the caller sees
                // only what the mapper makes of a null source. No log is written because this
                // method takes no logger.
                response = null;
            }

            // What a null response becomes depends on the mapping configuration registered for
            // GetDoorStateResponse; the method returns whatever the mapper produces.
            GetDoorStateData.DriverDoorState result = mapper.Map<GetDoorStateData.DriverDoorState>(response);

            return result;
        }

        /// <summary>
        /// Fetches a single event from the event log and returns it, or null when the request fails
        /// with HttpRequestException or the device sends no event.
        /// </summary>
        public static async ValueTask<AxisEvent?> GetLastEvent(AxisDevice device, CancellationToken token)
        {
            // The first argument is the event count, the same slot GetLastEvents fills with its
            // numEvents value; here it asks for exactly one event.
            FetchEvents request = new(1, true);

            FetchEventsResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<FetchEventsResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                // HttpRequestException is absorbed without logging, so a failed request and an
                // empty log look the same to the caller: both end as null.
                response = null;
            }

            // A null response returns before the Events list is touched.
            if (response == null)
            {
                return null;
            }

            // An empty or null Events list gives null.
            AxisEvent? result = response.Events?.FirstOrDefault();

            return result;
        }


        /// <summary>
        /// Fetches up to numEvents events and returns them in the reverse of the order the device
        /// sent them. Returns null when the request fails with HttpRequestException or deserializes
        /// to null.
        /// </summary>
        public static async ValueTask<List<AxisEvent>?> GetLastEvents(AxisDevice device, int numEvents, CancellationToken token)
        {
            // The count goes straight into the request with no range check here, so a zero or
            // negative value is passed to the device as is.
            FetchEvents request = new(numEvents, true);

            FetchEventsResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<FetchEventsResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                // As in GetLastEvent, the failure is absorbed silently and becomes a null result.
                response = null;
            }

            if (response == null)
            {
                return null;
            }

            // On a List<T> this calls the instance Reverse, not the LINQ extension, so the
            // response's own list is reordered in place. For events sent as A, B, C the caller
            // gets C, B, A.
            response.Events!.Reverse();

            // The list returned is the response's own list object after reversal, not a copy.
            List<AxisEvent>? result = response.Events!;

            return result;

        }


        /// <summary>
        /// Builds the unit tree under root: one IUnit per access controller, each paired with
        /// root.Uid as its parent. All four lists are downloaded before anything is yielded, so a
        /// failure in any of them stops enumeration before the first item and the caller never gets
        /// a partial tree.
        /// </summary>
        public static async IAsyncEnumerable<(string parentUid, IUnit unit)> GetConfiguration(IUnit root, AxisDevice device, IMapper mapper, ILogger logger, [EnumeratorCancellation] CancellationToken token)
        {
            // These calls use the overloads without a logger, which turn an HttpRequestException
            // into null. The null checks below then raise a plain Exception naming the list that
            // failed.
            List<GetAccessControllerServiceData.AccessController>? accessControllers = await device.GetAccessControllers(token);

            if (accessControllers == null)
            {
                // A general Exception is thrown, not HttpRequestException, so callers enumerating
                // GetConfiguration must catch Exception to handle a failed download.
                throw new Exception("Download AccessControllerList failure");
            }

            // Doors are downloaded once and shared by every controller built below.
            List<GetDoorListData.Door>? doors = await device.GetDoorsList(token);

            if (doors == null)
            {
                throw new Exception("Download Doors failure");
            }

            // Access points are downloaded once for the whole device; each controller later keeps
            // only the ones it lists.
            List<GetAccessPointListData.AccessPoint>? accessPoints = await device.GetAccessPointList(token);

            if (accessPoints == null)
            {
                throw new Exception("Download AccessPointsList failure");
            }

            // Identification points are the last download; after this check all four lists are
            // known to be non-null.
            List<GetIdpointListData.IdPoint>? idPoints = await device.GetIdPointList(token);

            if (idPoints == null)
            {
                throw new Exception("Download idpoints failure");
            }

            // Each controller is copied with a record with-expression, so the downloaded objects
            // stay unchanged. Every copy gets the full door list, while its access points are
            // limited to those whose Token appears in the controller's AccessPoint collection.
            foreach (var ac in accessControllers.Select(ac =>
            {
                return ac with
                {
                    Parent = root,
                    Doors = doors,
                    AccessPoints = accessPoints.Select(ap =>
                    {
                        // Each access point copy is linked to the first door for which
                        // DoorExistEntity accepts that door's token; when none matches, an empty
                        // Door is used instead of null. Its IdPoints are every identification
                        // point that IdpointIsOwner accepts.
                        return ap with
                        {
                            Door = doors.FirstOrDefault(d => ap.DoorExistEntity(d.Token)) ?? new GetDoorListData.Door(),
                            IdPoints = idPoints.Where(idp => ap.IdpointIsOwner(idp.token)).ToList()
                        };
                    })
                    .Where(ap => ac.AccessPoint.Contains(ap.Token))
                    .ToList()
                };
            }))
            {
                // The inner Select and Where run lazily, once per controller, as this loop reaches
                // it; the enriched controller record then goes through AutoMapper to become the
                // IUnit.
                IUnit result = mapper.Map<IUnit>(ac);

                // Every unit is yielded with root's Uid, so all controllers end up as direct
                // children of root.
                yield return (root.Uid, result);
            }
        }

        /// <summary>
        /// Returns list of my access controlers
        /// </summary>
        /// <param name="device"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetAccessControllerServiceData.AccessController>?> GetAccessControllers(this AxisDevice device, CancellationToken token)
        {
            // Failures are swallowed without logging; the logger overload further down sends the
            // same request but records the exception first. Exceptions other than
            // HttpRequestException pass through.
            GetAccessControllerList request = new();

            GetAccessControllerServiceData.GetAccessControllerListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetAccessControllerServiceData.GetAccessControllerListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                // Null here is what GetConfiguration turns into its download failure exception.
                response = null;
            }

            if (response == null)
            {
                return null;
            }

            // A response whose AccessControllers list is null also gives null, which callers
            // cannot tell apart from a failed request.
            List<GetAccessControllerServiceData.AccessController>? result = response.AccessControllers;

            return result;
        }

        /// <summary>
        /// Returns my list of access points
        /// </summary>
        /// <param name="device"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetAccessPointListData.AccessPoint>?> GetAccessPointList(this AxisDevice device, CancellationToken token)
        {
            // Same pattern as GetAccessControllers: one list request, HttpRequestException
            // absorbed, null on any failure.
            GetAccessPointList request = new();

            GetAccessPointListData.GetAccessPointListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetAccessPointListData.GetAccessPointListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                response = null;
            }

            if (response == null)
            {
                return null;
            }

            // The response's AccessPoints list is returned as sent, possibly null.
            List<GetAccessPointListData.AccessPoint>? result = response.AccessPoints;

            return result;
        }

        /// <summary>
        /// Returns my doors list
        /// </summary>
        /// <param name="device"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetDoorListData.Door>?> GetDoorsList(this AxisDevice device, CancellationToken token)
        {
            // Downloads the device's door list; a transport error or a null reply both give null
            // with no log.
            GetDoorList request = new();

            GetDoorListData.GetDoorListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetDoorListData.GetDoorListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                response = null;
            }

            if (response == null)
            {
                return null;
            }

            // The Doors list from the reply is returned unfiltered; GetConfiguration hands the
            // whole list to every controller.
            List<GetDoorListData.Door>? result = response.Doors;

            return result;
        }

        /// <summary>
        /// Returns my Idpoint list
        /// </summary>
        /// <param name="device"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetIdpointListData.IdPoint>?> GetIdPointList(this AxisDevice device, CancellationToken token)
        {
            // Downloads the identification point list; failures become null without logging.
            GetIdpointList request = new();

            GetIdpointListData.GetIdPointListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetIdpointListData.GetIdPointListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException)
            {
                response = null;
            }

            if (response == null)
            {
                return null;
            }

            // The reply property is named IdPoint but holds the whole list.
            List<GetIdpointListData.IdPoint>? result = response.IdPoint;

            return result;
        }



        /// <summary>
        /// Same request as the overload without a logger; the only difference is that an
        /// HttpRequestException is logged with its message and stack trace before null is returned.
        /// Other exception types pass through in both overloads.
        /// </summary>
        public static async ValueTask<List<GetAccessControllerServiceData.AccessController>?> GetAccessControllers(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            GetAccessControllerList request = new();

            GetAccessControllerServiceData.GetAccessControllerListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetAccessControllerServiceData.GetAccessControllerListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;

                // The {0} and {1} holes are filled in order by the logger, first with the
                // exception message, then with the stack trace.
                logger.LogError("GetAccessControllers error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            // A reply that deserialized to null falls through to the final null, same as a
            // failure.
            if (response != null)
            {
                return response.AccessControllers;
            }

            return null;
        }

        /// <summary>
        /// Logged variant of GetAccessPointList; behaviour on failure is the same null result, plus
        /// an error log entry.
        /// </summary>
        public static async ValueTask<List<GetAccessPointListData.AccessPoint>?> GetAccessPointList(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            GetAccessPointList request = new();

            GetAccessPointListData.GetAccessPointListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetAccessPointListData.GetAccessPointListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;

                // Message and stack trace go into one error entry so the failing call can be
                // traced.
                logger.LogError("GetAccessPointList error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                return response.AccessPoints;
            }

            return null;
        }

        /// <summary>
        /// Logged variant of GetDoorsList; null means the request failed or the reply was empty.
        /// </summary>
        public static async ValueTask<List<GetDoorListData.Door>?> GetDoorsList(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            GetDoorList request = new();

            GetDoorListData.GetDoorListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetDoorListData.GetDoorListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;

                logger.LogError("GetDoorsList error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                return response.Doors;
            }

            return null;
        }

        /// <summary>
        /// Logged variant of GetIdPointList with the same null-on-failure contract.
        /// </summary>
        public static async ValueTask<List<GetIdpointListData.IdPoint>?> GetIdPointList(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            GetIdpointList request = new();

            // The local is declared non-nullable but starts as null! and is reset to null! in the
            // catch, so after a failure it really holds null; the check below is what handles that
            // case.
            GetIdpointListData.GetIdPointListResponse response = null!;

            try
            {
                response = await request.SendRequestAsync<GetIdpointListData.GetIdPointListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null!;

                logger.LogError("GetIdPointList error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                return response.IdPoint;
            }

            return null;
        }

        /// <summary>
        /// Ping
        /// </summary>
        /// <param name="device"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> Ping(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            // Reachability check with the same capabilities request as the first Ping, except an
            // HttpRequestException is logged and reported as false. A reply that deserializes to
            // null also counts as false.
            GetServiceCapabilities serviceCapabilitiesRequest = new();

            GetServiceCapabilitiesData.GetServiceCapabilitiesResponse? serviceCapabilitiesResponse = null;

            try
            {
                serviceCapabilitiesResponse = await serviceCapabilitiesRequest.SendRequestAsync<GetServiceCapabilitiesData.GetServiceCapabilitiesResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                serviceCapabilitiesResponse = null;
                // The error is logged and the method goes on to return false instead of
                // rethrowing.
                logger.LogError("Ping error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            // True only when a response object came back; its content is not inspected.
            if (serviceCapabilitiesResponse != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Return credentials list from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetCredentialListData.Credential>?> GetCredentials(this AxisDevice device, ILogger logger, CancellationToken token)
        {
            // Downloads the full credential list from the controller; null on a failed request or
            // a null reply, otherwise the reply's Credential list as sent.
            GetCredentialList request = new();

            GetCredentialListData.GetCredentialListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetCredentialListData.GetCredentialListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;
                logger.LogError("GetCredentials error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                // The Credential property of the reply holds the list that is returned, possibly
                // null.
                return response.Credential;
            }

            return null;
        }

        /// <summary>
        /// Get Credential
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialId"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetCredentialListData.Credential>?> GetCredential(this AxisDevice device, string credentialId, ILogger logger, CancellationToken token)
        {
            // Requests one credential by id. The reply uses the same list response type as the
            // full listing, so the result is a list even for a single id.
            GetCredential request = requests.AccessControlService.GetCredential.Create(credentialId);

            GetCredentialListData.GetCredentialListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetCredentialListData.GetCredentialListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;
                logger.LogError("GetCredential error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                // The caller gets the list as the device sent it; no check is made here that it
                // holds the requested id.
                return response.Credential;
            }

            return null;
        }

        /// <summary>
        /// Get Credentials list
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialIdsList"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetCredentialListData.Credential>?> GetCredentials(this AxisDevice device, List<string> credentialIdsList, ILogger logger, CancellationToken token)
        {
            // One GetCredential request carries every id in credentialIdsList, and the device
            // answers in a single list response.
            GetCredential request = requests.AccessControlService.GetCredential.Create(credentialIdsList);

            GetCredentialListData.GetCredentialListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetCredentialListData.GetCredentialListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;
                logger.LogError("GetCredentials error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            if (response != null)
            {
                return response.Credential;
            }


            return null;
        }

        /// <summary>
        /// Get User by credential..
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialId"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<UserInfo?> GetUserByCredential(this AxisDevice device, string credentialId, ILogger logger, CancellationToken token)
        {
            // Looks up the user that owns a credential token and returns the first entry of the
            // reply, or null when the request fails or the list is empty.
            GetUserByCredentialToken request = GetUserByCredentialToken.Create(credentialId);

            GetUserInfoListResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<GetUserInfoListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                response = null;
                logger.LogError("GetUserByCredential error: {0}\n\r{1}", ex.Message, ex.StackTrace);
            }

            // Only the first UserInfo is used; any further entries in the reply are ignored.
            if (response != null && response.UserInfo.Count > 0)
            {
                return response.UserInfo[0];
            }

            return null;
        }

        /// <summary>
        /// Add person to controller and save to repo
        /// </summary>
        /// <param name="device"></param>
        /// <param name="person"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> AddPerson(AxisDevice device, Person person,
                                                        IAxisRepository repository,
                                                        ILogger logger, CancellationToken token)
        {
            // Wraps the person in a one-item list and delegates to AddPersons, so the repository
            // writes and the credential step are the same as for a batch.
            var result = await AddPersons(device, [person], repository, logger, token);

            // The single device user token is returned, or null when any step of AddPersons
            // failed.
            if ((result != null) && (result.Count > 0)) { return result[0]; }

            return null;
        }

        /// <summary>
        /// Add persons list
        /// </summary>
        /// <param name="device"></param>
        /// <param name="persons"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<string>?> AddPersons(AxisDevice device, List<Person> persons, 
                                                        IAxisRepository repository,
                                                        ILogger logger, CancellationToken token)
        {
            // Two phases: one AddUser request creates all users, then one AddCredentials request
            // gives each new user its identifiers and access profiles. Both lists are sized to the
            // number of persons, and index i in every list refers to persons[i].
            List<AddUserData> persList = new(persons.Count);
            List<AddCredentialData> addCredentials = new(persons.Count);

            foreach (Person p in persons)
            {
                // Each device user is built from the person's Uid, name and surname; the last
                // field is always an empty string here.
                AddUserData pData = AddUserData.Create(p.Uid, p.Bio.Name, p.Bio.Surname, "");

                persList.Add(pData);
            }

            // All persons go in a single request; the code below relies on Tokens[i] belonging to
            // persons[i].
            AddUser addUserRequest = AddUser.Create(persList);

            SetUserResponse? result = null;

            try
            {
                result = await addUserRequest.SendRequestAsync<SetUserResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token); ;

                // A null reply is turned into HttpRequestException so it takes the same logging
                // path as a network error in the catch below.
                if (result == null)
                {
                    throw new HttpRequestException("Result is null");
                }

                // Person rows are written as tokens arrive, storing the device user token as
                // UserId for this controller. AddCredentials later finds each person by that
                // UserId and throws if it is missing, so this step must come first. The loop runs
                // over Tokens.Count, so only as many persons as tokens returned are stored.
                for (int i = 0; i < result.Tokens.Count; i++)
                {
                    await repository.UpdatePerson(new AxisDBPerson { Uid = persons[i].Uid, UserId = result.Tokens[i], ControllerUid = device.Uid }, token);
                }
            }
            catch (HttpRequestException ex)
            {
                // Reached for a transport failure, for the null reply above, and also for an
                // HttpRequestException from repository.UpdatePerson, because that call sits inside
                // the same try.
                logger.LogError("AddPersons AddUser error: {0}\n\r{1}", ex.Message, ex.StackTrace);

                // Clearing result skips the credential phase and makes the method return null,
                // even if some person rows were already written.
                result = null;
            }

            if (result != null)
            {
                // This loop runs over persons.Count and reads result.Tokens[i], so it expects at
                // least as many tokens as persons.
                for (int i = 0; i < persons.Count; i++)
                {
                    List<IdDatum> idDatas = new List<IdDatum>();

                    // Identifiers are matched by runtime type; a type not listed in the switch
                    // adds nothing to the credential.
                    foreach (IIdentifier id in persons[i].AccessData.Identifiers!)
                    {
                        switch (id)
                        {
                            case Identifier<Pin> pinCode:
                                // A PIN becomes one PIN entry holding the code text unchanged.
                                idDatas.Add(IdDatum.CreatePIN(pinCode.Id.Code!));
                                // code
                                continue;
                            // A Wiegand card always yields a decimal CardNr and an uppercase hex
                            // Card built from the facility shifted left by 16 bits OR'd with the
                            // card number. A non-zero facility also gets its own FacilityCode
                            // entry.
                            case Identifier<Wiegand> card:
                                // facility code && card nr
                                if (card.Id.Facility == 0) {
                                    // With facility 0 the shift adds nothing, so cardnr equals the
                                    // card number: card 12345 gives CardNr "12345" and Card
                                    // "3039".
                                    uint cardnr = (card.Id.Facility << 16) | card.Id.Card;

                                    idDatas.Add(IdDatum.CreateCardNr(cardnr.ToString()));
                                    idDatas.Add(IdDatum.CreateCard(cardnr.ToString("X")));

                                }
                                else {
                                    // Example: facility 10 and card 12345 give FacilityCode "10",
                                    // CardNr "12345", and Card from (10 << 16) | 12345 = 667705,
                                    // written as "A3039".
                                    idDatas.Add(IdDatum.CreateFacilityCode(card.Id.Facility.ToString()));
                                    idDatas.Add(IdDatum.CreateCardNr(card.Id.Card.ToString()));
                                    uint cardnr = (card.Id.Facility << 16) | card.Id.Card;

                                    idDatas.Add(IdDatum.CreateCard(cardnr.ToString("X")));
                                }
                                continue;
                            case Identifier<SmartCard> smartCard:
                                // card nr
                                idDatas.Add(IdDatum.CreateCardNr(smartCard.Id.Card));
                                // The hex Card entry is added only when the smart card string
                                // parses as a decimal 32-bit number.
                                if (uint.TryParse(smartCard.Id.Card, out uint smartCardNr))
                                {
                                    // Example: "305419896" parses and adds Card "12345678"; a
                                    // value such as "04A1B2" fails to parse and leaves only the
                                    // CardNr entry.
                                    idDatas.Add(IdDatum.CreateCard(smartCardNr.ToString("X")));
                                }
                                continue;
                        }
                    }

                    // Collects the device access-profile tokens for this person with one lookup
                    // per access point of each level, so a level spanning three access points of
                    // this controller can add three tokens.
                    List<string> accessLevels = new List<string>();

                    foreach (var accessLevel in persons[i].AccessData.Levels)
                    {
                        foreach (var accessPoint in accessLevel.AccessPoints)
                        {
                            logger.LogTrace("Add access_level {0} to person {1}", accessLevel.Uid, persons[i]);

                            // The repository access point is found by the level's access point
                            // Uid; its Token is the device-side access point token used in the
                            // profile lookup below.
                            AxisDBAccessPoint? dbAccessPoint = await repository.GetAccessPoint(accessPoint.Uid, token);

                            if (dbAccessPoint == null)
                            {
                                logger.LogTrace("Access_point {0} not found on repository", accessPoint.Uid);

                                continue;
                            }

                            // Access points whose repository Uid does not contain this
                            // controller's Uid are skipped without a log.
                            if (!dbAccessPoint.Uid.Contains(device.Uid))
                            {
                                continue;
                            }

                            // The profile must match the level, the controller-side access point
                            // token and this controller. If none is found, the access point is
                            // skipped.
                            AxisDBAccessProfile? dbAccessProfile =
                                await repository.GetAccessProfile(c => c.Uid.Contains(accessLevel.Uid) &&
                                                                   c.AccessPointUid == dbAccessPoint.Token && c.ControllerUid == device.Uid
                                                                   , token);

                            if (dbAccessProfile == null)
                            {
                                logger.LogTrace("Access_level {0} not found on repository", accessLevel.Uid);

                                continue;
                            }

                            // No duplicate check is made on accessLevels; each resolved profile
                            // token is appended as found.
                            accessLevels.Add(dbAccessProfile.Token);
                        }
                    }

                    // This runs even when the count is zero, so a person with no resolvable access
                    // points still gets a credential carrying only identifiers.
                    logger.LogTrace("Add accessLevels (count = {0}) to person {1}", accessLevels.Count, persons[i]);

                    // The credential is tied to the device user token from AddUser and is enabled
                    // unless the person is blocked; Begin and Expired are passed through
                    // unchanged.
                    AddCredentialData addCredential = AddCredentialData.Create(result.Tokens[i],
                                                                               idDatas,
                                                                               accessLevels,
                                                                               !persons[i].Properties.IsBlocked,
                                                                               persons[i].Properties.Begin,
                                                                               persons[i].Properties.Expired);
                    
                    addCredentials.Add(addCredential);
                }

                // All credentials go out in one request; AddCredentials also writes the repository
                // credential rows.
                List<string>? addCretResult = await AddCredentials(device, addCredentials, repository, logger, token);

                // A credential failure makes the whole call return null even though the users
                // already exist on the device and in the repository.
                if (addCretResult == null)
                {
                    return null;
                }

                // On success the caller gets the device user tokens, not the credential tokens.
                return result.Tokens;
            }

            return null;
        }

        /// <summary>
        /// Update Person on controller and repository
        /// </summary>
        /// <param name="device"></param>
        /// <param name="personToken"></param>
        /// <param name="person"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> UpdatePerson(AxisDevice device, string personToken, Person person,
                                                              IAxisRepository repository,
                                                              ILogger logger, CancellationToken token)
        {
            // Updates the device user first, then rewrites the person's stored credential through
            // UpdateCredential. The user is addressed by its existing device token, and the other
            // fields mirror AddPersons, including the empty last field.
            UpdateUserData payloadUpdateUser = UpdateUserData.Create(personToken, person.Uid, person.Bio.Name, person.Bio.Surname, "");

            UpdateUser updateUserRequest = UpdateUser.Create(payloadUpdateUser);

            SetUserResponse? result = null;

            try
            {
                // A single user is updated per call, so the reply's first token is the one used
                // below.
                result = await updateUserRequest.SendRequestAsync<SetUserResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("UpdatePerson error: {0}\n\r{1}", ex.Message, ex.StackTrace);

                result = null;
            }

            if (result != null)
            {
                // The credential id to update comes from the repository row for this person Uid
                // and controller, not from the device.
                AxisDBCredential? credBD = await repository.GetCredential(c => c.UserUid == person.Uid && c.ControllerUid == device.Uid, token);

                if (credBD == null)
                {
                    logger.LogWarning("Credential for personUid {0} not found", person.Uid);

                    return null;
                }

                // UpdateCredential throws KeyNotFoundException if the person row is missing for
                // this controller; that exception is not caught here.
                string? result_update_credential = await UpdateCredential(device, credBD.CredentialId, person, repository, logger, token);

                if (result_update_credential == null)
                {
                    return null;
                }

                // The update reply must carry at least one token for this index to be valid; that
                // token is returned only when both the user and the credential updates succeeded.
                return result.Tokens[0];
            }

            return null;
        }

        /// <summary>
        /// Delete person on controller and repository
        /// </summary>
        /// <param name="device"></param>
        /// <param name="personToken"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> DeletePerson(AxisDevice device, string personToken,
                                                        IAxisRepository repository,
                                                        ILogger logger, CancellationToken token)
        {
            // Wraps the single token in a list and defers to DeletePersons, so the credential
            // cleanup is the same as for a batch.
            var tokens = new List<string> { personToken };
            bool result = await DeletePersons(device, tokens, repository, logger, token);

            return result;
        }

        /// <summary>
        /// Delete persons list on controller and repository
        /// </summary>
        /// <param name="device"></param>
        /// <param name="personTokens"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> DeletePersons(AxisDevice device, List<string> personTokens,
                                                        IAxisRepository repository,
                                                        ILogger logger, CancellationToken token)
        {
            // An empty list succeeds at once without contacting the device.
            if (personTokens.Count == 0) { return true; }

            // All users are removed in one request; their credentials are removed afterwards in a
            // second request.
            RemoveUser removeUserRequest = RemoveUser.Create(personTokens);

            RemoveUserResponse? result = null;

            try
            {
                result = await removeUserRequest.SendRequestAsync<RemoveUserResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                // Only the message is logged here, without the stack trace.
                logger.LogError("DeletePersons {0}", ex.Message);

                result = null;
            }

            // Once the users are gone, their credential records are gathered: each token is
            // resolved to a repository person by UserId and controller, then to that person's
            // credential. Tokens with no person row are skipped without a log.
            if (result != null)
            {
                var credentialTokens = new List<string>();
                var axisDBCredentials = new List<AxisDBCredential>();

                for (int i = 0; i < personTokens.Count; i++)
                {
                    // Persons are matched by device user token and controller together, so the
                    // same user token on another controller does not match.
                    var personDb = await repository.GetPerson(c => c.UserId == personTokens[i] && c.ControllerUid == device.Uid, token);
                    
                    if (personDb != null)
                    {
                        var credentialDb = await repository.GetCredential(c => c.UserUid == personDb.Uid && c.ControllerUid == device.Uid, token);
                        
                        if (credentialDb != null) {
                            axisDBCredentials.Add(credentialDb);
                            credentialTokens.Add(credentialDb.CredentialId);
                        }
                        else
                        {
                            logger.LogWarning("Credential with token {0} not found", personTokens[i]);
                        }
                    }
                }

                // Found credentials are removed from the device in one call, and repository
                // credential rows are deleted only when that call succeeds; the method's result is
                // then the removal result.
                if (credentialTokens.Count > 0) {

                    bool removeResult = await RemoveCredentials(device, credentialTokens, logger, token);

                    if (removeResult)
                    {
                        foreach(var credentialDb in axisDBCredentials)
                        {
                            // Rows are deleted by credential Uid and controller; person rows are
                            // left in the repository by this method.
                            await repository.DeleteCredential(credentialDb.Uid, credentialDb.ControllerUid, token);
                        }
                    }

                    return removeResult;
                }
                else
                {
                    // Users were removed but no credentials were on record, which still counts as
                    // success.
                    return true;
                }
            }

            // False means the RemoveUser request itself failed; no repository change was made.
            return false;
        }

        /// <summary>
        /// Get user info list from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<UserInfo>?> GetUserInfoList(AxisDevice device, ILogger logger, CancellationToken token)
        {
            // Downloads all device users. No exception is caught, so a transport error reaches the
            // caller; null comes back only when the reply deserializes to null. The logger
            // parameter is not used.
            GetUserInfoList requestUpdateUsers = new();

            GetUserInfoListResponse? result = await requestUpdateUsers.SendRequestAsync<GetUserInfoListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);

            if (result == null)
            {
                return null;
            }

            return result.UserInfo;
        }

        /// <summary>
        /// Get Schedule list from controller (Timezones)
        /// </summary>
        /// <param name="device"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<Schedule>?> GetScheduleList(AxisDevice device, ILogger logger, CancellationToken token)
        {
            // Downloads the device's schedules with no try/catch, so failures surface as
            // exceptions; null only for a null reply. The logger is not used here either.
            GetScheduleList request = new();

            GetScheduleListResponse? result = await request.SendRequestAsync<GetScheduleListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);

            if (result == null)
            {
                return null;
            }

            return result.Schedules;
        }

        /// <summary>
        /// Add Schedule to controller (TimeZone)
        /// </summary>
        /// <param name="device"></param>
        /// <param name="timezone"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> AddSchedule(AxisDevice device, Timezone timezone, ILogger logger, CancellationToken token)
        {
            // ConvertTimeZoneToSchedule turns the timezone into the calendar text sent to the
            // device.
            string tzCalendar = timezone.ConvertTimeZoneToSchedule();

            // The timezone name fills both of the first two schedule fields.
            AddScheduleData timezone_to_add = AddScheduleData.Create(timezone.Name, timezone.Name, tzCalendar);

            AddSchedule request = requests.ScheduleService.AddSchedule.Create(timezone_to_add);

            SetUserResponse? response = null;

            try
            {
                // The reply is read as SetUserResponse; only its token list is used.
                response = await request.SendRequestAsync<SetUserResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AddSchedule {0}", ex.Message);

                response = null;
            }

            if (response != null)
            {
                // The first token of the reply is returned, which expects the reply to hold at
                // least one token. Nothing is written to the repository here.
                return response.Tokens[0];
            }

            return null;
        }

        /// <summary>
        /// Add Schedule list to controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="timezones"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<string>?> AddSchedules(AxisDevice device, List<Timezone> timezones, ILogger logger, CancellationToken token)
        {
            // Every timezone is converted and sent in one request, so the returned list has one
            // entry per token the device sends back.
            List<AddScheduleData> schedules_to_add = new(timezones.Count);

            foreach (var tz in timezones)
            {
                string tzCalendar = tz.ConvertTimeZoneToSchedule();

                AddScheduleData data = AddScheduleData.Create(tz.Name, tz.Name, tzCalendar);

                schedules_to_add.Add(data);
            }

            AddSchedule request = requests.ScheduleService.AddSchedule.Create(schedules_to_add);

            SetScheduleResponse? addSchedulesResult = null;

            try
            {
                addSchedulesResult = await request.SendRequestAsync<SetScheduleResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AddSchedules {0}", ex.Message);

                addSchedulesResult = null;
            }

            if (addSchedulesResult != null)
            {
                // The token list goes back as received; storing it against the timezones is left
                // to the caller.
                return addSchedulesResult.Tokens;
            }

            return null;
        }

        /// <summary>
        /// Remove Schedule from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="scheduleToken"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveSchedule(AxisDevice device, string scheduleToken, ILogger logger, CancellationToken token)
        {
            // Single-token wrapper around RemoveSchedules, with the same true-on-empty and
            // false-on-failure rules.
            var schedulesTokens = new List<string> { scheduleToken };

            bool result = await RemoveSchedules(device, schedulesTokens, logger, token);

            return result;
        }

        /// <summary>
        /// Remove schedules list from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="scheduleTokens"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveSchedules(AxisDevice device, List<string> scheduleTokens, ILogger logger, CancellationToken token)
        {
            // An empty list is success with no request sent.
            if (scheduleTokens.Count == 0)
            {
                return true;
            }

            RemoveSchedule request = requests.ScheduleService.RemoveSchedule.Create(scheduleTokens);

            RemoveScheduleResponse? removeSchedulesResult = null;

            try
            {
                removeSchedulesResult = await request.SendRequestAsync<RemoveScheduleResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("RemoveSchedules {0}", ex.Message);

                removeSchedulesResult = null;
            }

            // Any non-null reply counts as success; its contents are not inspected.
            if (removeSchedulesResult != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Remove access profile (AccessLevel) from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="accessProfile"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveAccessProfile(AxisDevice device, string accessProfile, ILogger logger, CancellationToken token)
        {
            // Single-profile wrapper around RemoveAccessProfiles.
            var accessProfileList = new List<string> { accessProfile };
            bool result = await RemoveAccessProfiles(device, accessProfileList, logger, token);

            return result;
        }

        /// <summary>
        /// Remove access profile (AccessLevel) list from controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="accessProfiles"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveAccessProfiles(AxisDevice device, List<string> accessProfiles, ILogger logger, CancellationToken token)
        {
            // An empty list returns true without a request. Only the device is changed;
            // AxisDBAccessProfile rows in the repository are not touched here.
            if (accessProfiles.Count == 0)
            {
                return true;
            }

            // All profile tokens go in one request, so success or failure is reported for the
            // batch as a whole.
            RemoveAccessProfile requestDeleteAccessProfiles = requests.AccessControlService.RemoveAccessProfile.Create(accessProfiles);

            RemoveAccessProfileResponse? deleteAccessprofileResult = null;

            try
            {
                deleteAccessprofileResult = await requestDeleteAccessProfiles.SendRequestAsync<RemoveAccessProfileResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("RemoveAccessProfiles {0}", ex.Message);

                deleteAccessprofileResult = null;
            }

            if (deleteAccessprofileResult != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get access profiles list from controller (AccessLevels list)
        /// </summary>
        /// <param name="device"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<GetAccessProfileListData.AccessProfile>?> GetAccessProfilesList(AxisDevice device, ILogger logger, CancellationToken token)
        {
            // Downloads all access profiles with no try/catch; an HttpRequestException reaches the
            // caller, and null means the reply was null.
            GetAccessProfileList getAccessProfileList = new();

            GetAccessProfileListData.GetAccessProfileListResponse? result = await getAccessProfileList.SendRequestAsync<GetAccessProfileListData.GetAccessProfileListResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);

            if (result == null)
            {
                return null;
            }

            return result.AccessProfiles;
        }

        /// <summary>
        /// Add access profile to controller (AccessLevel)
        /// </summary>
        /// <param name="device"></param>
        /// <param name="level"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> AddAccessProfile(AxisDevice device, Level level,
                                                              IAxisRepository repository,
                                                              ILogger logger, CancellationToken token)
        {
            // Returns only the first profile token, even when the level yields several, one per
            // qualifying access point.
            var data = await AddAccessProfiles(device, [level], repository, logger, token);

            if (data != null)
            {
                if(data.Count > 0)
                {
                    return data[0];
                }
               
            }

            return null;
        }

        /// <summary>
        /// Add access profiles list to controller
        /// </summary>
        /// <param name="device"></param>
        /// <param name="levels"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<string>?> AddAccessProfiles(AxisDevice device, List<Level> levels,
                                                              IAxisRepository repository,
                                                              ILogger logger, CancellationToken token)
        {
            // Builds one device profile per qualifying access point of each level, not one per
            // level, so the profile list and the returned tokens can outnumber the levels.
            var profiles = new List<SetAccessProfileRequestData.AddAccessProfileData>();

            foreach (Level accessLevel in levels)
            {
                foreach (AccessPoint accessPoint in accessLevel.AccessPoints)
                {
                    // Access points whose timezone is never are left out entirely, so holders of
                    // that level get no profile for them.
                    if (accessPoint.Timezone.IsNever()) { continue; }

                    // This check runs on the level's access point Uid before the repository
                    // lookup, so only access points of this controller are looked up.
                    if (!accessPoint.Uid.Contains(device.Uid)) { continue; }

                    // An access point unknown to the repository is skipped because its device
                    // token is needed for the profile.
                    AxisDBAccessPoint? dBAccessPoint = await repository.GetAccessPoint(accessPoint.Uid, token);

                    if (dBAccessPoint == null)
                    {
                        continue;
                    }

                    // A regular timezone needs its device schedule token from the repository for
                    // this controller; if none was stored, the access point is skipped without a
                    // log, so schedules must be stored before profiles.
                    if (!accessPoint.Timezone.IsAlways())
                    {
                        AxisDBTimeZone? tz = await repository.GetTimeZone(accessPoint.Timezone.Uid, device.Uid, token);
                      
                        if (tz == null)
                        {
                            continue;
                        }

                        // The profile is made from the level name (empty when null), the level
                        // Uid, the schedule token and the device access point token.
                        var data = SetAccessProfileRequestData.AddAccessProfileData.Create(accessLevel.Name ?? "", accessLevel.Uid, tz.Token, dBAccessPoint.Token);
                        profiles.Add(data);
                    }
                    else
                    {
                        // An always timezone uses the fixed schedule token "standard_always" and
                        // needs no repository lookup.
                        var data = SetAccessProfileRequestData.AddAccessProfileData.Create(accessLevel.Name ?? "", accessLevel.Uid, "standard_always", dBAccessPoint.Token);
                        profiles.Add(data);
                    }
                }
            }

            // Every collected profile goes out in one request.
            AddAccessProfile requestAddAccessProfile = requests.AccessControlService.AddAccessProfile.Create(profiles);

            SetAccessProfileRequestData.SetAccessProfileResponse? result = null;

            try
            {
                result = await requestAddAccessProfile.SendRequestAsync<SetAccessProfileRequestData.SetAccessProfileResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AddAccessProfiles {0}", ex.Message);

                // A transport failure returns null at once, before any repository write.
                return null;
            }

            if (result != null)
            {
                // Tokens[i] is stored against profiles[i]: the row keeps the profile's Description
                // as Uid, its first access policy's access point, its first schedule and the
                // device token. AddPersons and UpdateCredential later find these rows by level
                // Uid, access point token and controller.
                for (int i = 0; i < result.Tokens.Count; i++)
                {
                    await repository.UpdateAccessProfile(new AxisDBAccessProfile
                    {
                        Uid = profiles[i].Description,
                        AccessPointUid = profiles[i].AccessPolicies[0].AccessPoint,
                        TimezoneUid = profiles[i].Schedules[0],
                        Token = result.Tokens[i],
                        ControllerUid = device.Uid
                    }, token);
                }

                // The device tokens are returned as received, one per stored profile row.
                return result.Tokens;
            }

            return null;
        }

        /// <summary>
        /// Add credential to device.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credential"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> AddCredential(AxisDevice device, AddCredentialData credential, IAxisRepository repository, ILogger logger, CancellationToken token)
        {
            // Single-credential wrapper around AddCredentials; it returns the first credential
            // token or null.
            List<AddCredentialData> credentials = new() { credential };

            var result = await AddCredentials(device, credentials, repository, logger, token);

            if (result != null )
            {
                if (result.Count > 0)
                {
                    return result[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Add credentials list to device.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentials"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<List<string>?> AddCredentials(AxisDevice device, List<AddCredentialData> credentials, IAxisRepository repository, ILogger logger, CancellationToken token)
        {
            // Sends all credentials in one request, then records each returned token in the
            // repository against the person whose UserId equals that credential's UserToken.
            AddCredential request = requests.AccessControlService.AddCredential.Create(credentials!);

            SetCredentialResponse? result = null;

            try
            {
                result = await request.SendRequestAsync<SetCredentialResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AddCredentials {0}", ex.Message);

                return null;
            }

            if (result != null)
            {
                for (int i = 0; i < result.Tokens.Count; i++)
                {
                    // Tokens[i] is paired with credentials[i]; the person must already be stored
                    // for this controller.
                    AxisDBPerson? person = await repository.GetPerson(c => c.UserId == credentials[i].UserToken && c.ControllerUid == device.Uid, token)!;

                    if(person == null) { 
                        // This exception is not caught here, so it escapes to the caller after the
                        // device has already created the credentials; rows written for earlier
                        // indexes stay.
                        throw new KeyNotFoundException("User " + credentials[i].UserToken + " not found");
                    }

                    // Only the CardNr and PIN entries are stored, and a missing entry is saved as
                    // an empty string. For a Wiegand card with facility 10 and card 12345 the
                    // stored Card is "12345", the decimal CardNr, not the hex Card entry.
                    IdDatum? idDatumCardNr = credentials[i].IdDatas.FirstOrDefault(c => c.Name == "CardNr");

                    var cardNr = idDatumCardNr == null ? string.Empty : idDatumCardNr.Value;

                    IdDatum? idDatumPIN = credentials[i].IdDatas.FirstOrDefault(c => c.Name == "PIN");

                    var pin = idDatumPIN == null ? string.Empty : idDatumPIN.Value;

                    // The row is keyed by the person's Uid, used for both Uid and UserUid, with
                    // the device credential token as CredentialId.
                    await repository.UpdateCredential(new AxisDBCredential
                    {
                        Uid = person.Uid,
                        UserUid = person.Uid,
                        Card = cardNr,
                        PIN = pin,
                        CredentialId = result.Tokens[i],
                        ControllerUid = device.Uid
                    }, token);
                }

                return result.Tokens;
            }

            return null;
        }

        /// <summary>
        /// Update credential on device
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialToken"></param>
        /// <param name="newPerson"></param>
        /// <param name="repository"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<string?> UpdateCredential(AxisDevice device, string credentialToken, Person newPerson, IAxisRepository repository, ILogger logger, CancellationToken token)
        {
            // The person must already be stored for this controller; otherwise
            // KeyNotFoundException is thrown before anything is sent to the device.
            AxisDBPerson dbUser = await repository.GetPerson(c => c.Uid == newPerson.Uid && c.ControllerUid == device.Uid, token) ?? throw new KeyNotFoundException("User " + newPerson.Uid + " not found");

            List<IdDatum> idDatas = new List<IdDatum>();

            // Identifier entries are built as in AddPersons, so the same card examples apply.
            foreach (IIdentifier id in newPerson.AccessData.Identifiers!)
            {
                switch (id)
                {
                    case Identifier<Pin> pinCode:
                        idDatas.Add(IdDatum.CreatePIN(pinCode.Id.Code!));
                        // code
                        continue;
                    case Identifier<Wiegand> card:
                        // facility code && card nr
                        if (card.Id.Facility == 0) {
                            // Facility is 0 in this branch, so cardnr is the card number itself.
                            uint cardnr = (card.Id.Facility << 16) | card.Id.Card;

                            idDatas.Add(IdDatum.CreateCardNr(cardnr.ToString()));
                            idDatas.Add(IdDatum.CreateCard(cardnr.ToString("X")));

                        }
                        else {
                            // A non-zero facility gets its own entry, and CardNr carries the bare
                            // card number.
                            idDatas.Add(IdDatum.CreateFacilityCode(card.Id.Facility.ToString()));
                            idDatas.Add(IdDatum.CreateCardNr(card.Id.Card.ToString()));

                            uint cardnr = (card.Id.Facility << 16) | card.Id.Card;

                            idDatas.Add(IdDatum.CreateCard(cardnr.ToString("X")));
                        }

                        continue;
                    case Identifier<SmartCard> smartCard:
                        // card nr
                        idDatas.Add(IdDatum.CreateCardNr(smartCard.Id.Card));
                        if (uint.TryParse(smartCard.Id.Card, out uint smartCardNr))
                        {
                            idDatas.Add(IdDatum.CreateCard(smartCardNr.ToString("X")));
                        }

                        continue;
                }
            }

            // Profile tokens are gathered as in AddPersons, and the resulting list is sent in the
            // update request.
            List<string> accessLevels = new List<string>();

            foreach (var accessLevel in newPerson.AccessData.Levels)
            {
                foreach (var accessPoint in accessLevel.AccessPoints)
                {
                    logger.LogTrace("Update access_level {0} to person {1}", accessLevel.Uid, newPerson.Uid);

                    AxisDBAccessPoint? dbAccessPoint = await repository.GetAccessPoint(accessPoint.Uid, token);

                    if (dbAccessPoint == null)
                    {
                        logger.LogTrace("Access_point {0} not found on repository", accessPoint.Uid);
                        continue;
                    }

                    // Access points of other controllers are skipped, as in AddPersons.
                    if (!dbAccessPoint.Uid.Contains(device.Uid))
                    {
                        continue;
                    }

                    // As in AddPersons, this lookup matches the level, the access point token and
                    // the controller Uid. If none is found, the access point is skipped.
                    AxisDBAccessProfile? dbAccessProfile =
                        await repository.GetAccessProfile(c => c.Uid.Contains(accessLevel.Uid) &&
                                                                c.AccessPointUid == dbAccessPoint.Token && c.ControllerUid == device.Uid
                                                                , token);

                    if (dbAccessProfile == null)
                    {
                        logger.LogTrace("Access_level {0} not found on repository", accessLevel.Uid);

                        continue;
                    }

                    accessLevels.Add(dbAccessProfile.Token);
                }
            }

            // The update addresses the credential by its device token and carries the stored
            // device user id from dbUser.
            UpdateCredentialData updateCredential = UpdateCredentialData.Create(credentialToken,
                                                                                dbUser.UserId,
                                                                                idDatas,
                                                                                accessLevels,
                                                                                newPerson.Properties.IsBlocked,
                                                                                newPerson.Properties.Begin,
                                                                                newPerson.Properties.Expired);

            // A single credential is updated per request.
            UpdateCredential request = requests.AccessControlService.UpdateCredential.Create(updateCredential);

            SetCredentialResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<SetCredentialResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("UpdateCredential {0}", ex.Message);

                response = null;
            }

            if (response != null)
            {
                // After a successful update the repository row is looked up again by person Uid
                // and controller; if it is missing, null is returned even though the device was
                // updated.
                AxisDBCredential? credBD = await repository.GetCredential(c => c.UserUid == newPerson.Uid && c.ControllerUid == device.Uid, token);

                if (credBD == null)
                {
                    logger.LogWarning("Credential for personUid {0} not found", newPerson.Uid);

                    return null;
                }

                // As in AddCredentials, only the CardNr and PIN values from the sent entries go
                // into the repository.
                IdDatum? idDatumCardNr = updateCredential.IdDatas.FirstOrDefault(c => c.Name == "CardNr");

                var cardNr = idDatumCardNr == null ? string.Empty : idDatumCardNr.Value;

                IdDatum? idDatumPIN = updateCredential.IdDatas.FirstOrDefault(c => c.Name == "PIN");

                var pin = idDatumPIN == null ? string.Empty : idDatumPIN.Value;

                // The row is rewritten with the decimal CardNr, the PIN and the first reply token
                // as CredentialId.
                await repository.UpdateCredential(new AxisDBCredential
                {
                    Uid = dbUser.Uid,
                    UserUid = dbUser.Uid,
                    Card = cardNr,
                    PIN = pin,
                    CredentialId = response.Tokens[0],
                    ControllerUid = device.Uid
                }, token);

                // The first reply token is returned to the caller, which UpdatePerson only tests
                // for null.
                return response.Tokens[0];
            }

            return null;
        }


        /// <summary>
        /// Remove Credential
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialToken"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveCredential(AxisDevice device, string credentialToken, ILogger logger, CancellationToken token)
        {
            // Single-token wrapper around RemoveCredentials.
            List<string> tokens = new() { credentialToken };

            bool result = await RemoveCredentials(device, tokens, logger, token);

            return result;
        }


        /// <summary>
        /// Remove Credentias
        /// </summary>
        /// <param name="device"></param>
        /// <param name="credentialTokens"></param>
        /// <param name="logger"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public static async ValueTask<bool> RemoveCredentials(AxisDevice device, List<string> credentialTokens, ILogger logger, CancellationToken token)
        {
            // Empty input is success with no request. Only the device is changed here;
            // DeletePersons deletes the repository rows itself.
            if (credentialTokens.Count == 0) { return true; }

            RemoveCredential request = requests.AccessControlService.RemoveCredential.Create(credentialTokens);

            RemoveCredentialResponse? result = null;

            try
            {
                result = await request.SendRequestAsync<RemoveCredentialResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("RemoveCredentials {0}", ex.Message);

                result = null;
            }

            // Any non-null reply counts as success without its contents being read.
            if (result != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Door commands share one shape: send the command, and return ApiResult(true, "", 0) on a
        /// reply or ApiResult(false, message, -1) otherwise. Exceptions other than
        /// ExecuteActionException and HttpRequestException, cancellation among them, reach the
        /// caller.
        /// </summary>
        public static async Task<ApiResult> AccessDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            AccessDoor request = requests.DoorControlService.commands.AccessDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                // ExecuteActionException carries the fault reported by the device, and its
                // FaultMsg becomes the result message.
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);
                
                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                // For a transport error the exception's own message is passed back instead.
                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            // A null reply without an exception also lands here, with an empty message.
            return new ApiResult(false, message, -1);

        }

        /// <summary>
        /// Same command as AccessDoor but with the three timing values added to the request;
        /// results and error handling match AccessDoor.
        /// </summary>
        public static async Task<ApiResult> AccessOnTimeDoor(AxisDevice device, string doorToken, uint accessTime, uint openTooLongTime, uint preAlarmTime, ILogger logger, CancellationToken token)
        {
            // The three values pass through unchanged, with no range check here.
            AccessDoor request = requests.DoorControlService.commands.AccessDoor.Create(doorToken, accessTime, openTooLongTime, preAlarmTime);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {

                logger.LogError("AccessOnTime {0}", ex.Message);
                
                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }


        /// <summary>
        /// Sends the block command for one door; the ApiResult rules match AccessDoor.
        /// </summary>
        public static async Task<ApiResult> BlockDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            BlockDoor request = requests.DoorControlService.commands.BlockDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {


                logger.LogError("AccessDoor {0}", ex.Message);
                
                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }


        /// <summary>
        /// Sends the double-lock command for one door; success is 0 with an empty message, failure
        /// is -1 with the fault or exception text.
        /// </summary>
        public static async Task<ApiResult> DoubleLockDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            DoubleLockDoor request = requests.DoorControlService.commands.DoubleLockDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);
                
                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the lock command for one door, with the same result and fault handling as the
        /// other door commands.
        /// </summary>
        public static async Task<ApiResult> LockDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            LockDoor request = requests.DoorControlService.commands.LockDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the lockdown command for one door; a device fault or transport error gives a
        /// failed ApiResult carrying its text.
        /// </summary>
        public static async Task<ApiResult> LockDownDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            LockDownDoor request = requests.DoorControlService.commands.LockDownDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the command that releases a lockdown on one door; results follow AccessDoor.
        /// </summary>
        public static async Task<ApiResult> LockDownReleaseDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            LockDownReleaseDoor request = requests.DoorControlService.commands.LockDownReleaseDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the lock-open command for one door; the ApiResult follows the shared door command
        /// rules.
        /// </summary>
        public static async Task<ApiResult> LockOpenDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            LockOpenDoor request = requests.DoorControlService.commands.LockOpenDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the command that releases a lock-open on one door, with the same result codes.
        /// </summary>
        public static async Task<ApiResult> LockOpenReleaseDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            LockOpenReleaseDoor request = requests.DoorControlService.commands.LockOpenReleaseDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the release command for one door; success and failure are reported as in
        /// AccessDoor.
        /// </summary>
        public static async Task<ApiResult> ReleaseDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            ReleaseDoor request = requests.DoorControlService.commands.ReleaseDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

        /// <summary>
        /// Sends the unlock command for one door; a reply gives success with code 0, anything else
        /// code -1 and the error text.
        /// </summary>
        public static async Task<ApiResult> UnlockDoor(AxisDevice device, string doorToken, ILogger logger, CancellationToken token)
        {
            UnlockDoor request = requests.DoorControlService.commands.UnlockDoor.Create(doorToken);

            string message = string.Empty;

            CommandSuccessResponse? response = null;

            try
            {
                response = await request.SendRequestAsync<CommandSuccessResponse>(device.GetHttpClientFromPull(), device.Address.ToString(), device.Port, device.Login, device.Password, token);
            }
            catch (ExecuteActionException ex)
            {
                logger.LogError("AccessDoor {0}", ex.ResponeExceptionMessage.FaultMsg);

                message = ex.ResponeExceptionMessage.FaultMsg;
                response = null;
            }
            catch (HttpRequestException ex)
            {
                logger.LogError("AccessDoor {0}", ex.Message);

                message = ex.Message;
                response = null;
            }

            if (response != null)
            {
                return new ApiResult(true, message, 0);
            }

            return new ApiResult(false, message, -1);
        }

    }
}
