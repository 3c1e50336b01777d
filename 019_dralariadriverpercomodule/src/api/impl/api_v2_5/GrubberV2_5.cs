/*
 * Reads a Perco controller's identity and layout through the BaseApi message channels and turns
 * the replies into a ReadConfigResponse. DownloadConfiguration requests sysinfo, collects every
 * reader from a subscription stream, then walks the exec stream so that fillExec can attach the
 * matching readers to each exec as child devices. Each stream helper subscribes with a five-second
 * limit, yields only replies whose status field is "ok", and unsubscribes once the stream
 * finishes. GetDevice returns the same device header without children, and the user, username and
 * time-zone members throw NotSupportedException.
 */
using dralaria.driver.perco.module.api.api_result;
using dralaria.driver.perco.module.api.impl.data;
using dralaria.driver.perco.module.api.impl.api_v3;
using dralaria.driver.perco.module.api.interfaces;
using dralaria.driver.perco.module.interfaces;
using dralaria.driver.perco.module.api.model;
using dralaria.driver.perco.module.api.models;
using dralaria.driver.perco.module.api.models.v4;
using dralaria.driver.perco.module.api.models.v2_5.config.executor;
using dralaria.driver.perco.module.api.models.v2_5.rep.input;
using dralaria.driver.perco.module.api.models.v2_5.config.io;
using dralaria.driver.perco.module.api.models.SmartModel.output.oneway.Reset;
using dralaria.driver.perco.module.api.models.v3.card;
using dralaria.driver.perco.module.api.models.v3.desfire;
using dralaria.driver.perco.module.api.models.v3.config.reader;
using dralaria.driver.perco.module.api.models.v3.config.io;
using dralaria.driver.perco.module.api.models.v3.config.keyboard;
using dralaria.driver.perco.module.api.models.v3.config.sound;
using dralaria.driver.perco.module.api.models.v3.desfire.list;
using dralaria.driver.perco.module.api.models.v3.desfire.put;
using dralaria.driver.perco.module.api.models.v3.desfire.save;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using dralaria.driver.perco.module.api.model.v3;
using Microsoft.Extensions.Logging;
using dralaria.driver.perco.module.api.models.v2_5.config.reader;
using dralaria.driver.perco.module.api.models.v2_5.config.system;
using System.Text.Json.Serialization;

namespace dralaria.driver.perco.module.api.impl.api_v2_5
{
    public sealed class GrubberV2_5 : BaseApi, IGrubberApi
    {
        /// <summary>
        /// Used only to fill the "address" setting of the returned device, formatted with
        /// IPAddress.ToString.
        /// </summary>
        IPAddress _address;
        public   GrubberV2_5(ILogger logger,
               ChannelWriter<DataContainer<Object>> writer, ChannelReader<RawJson> reader,IPAddress address) :
               base(logger,writer,reader) 
        {
            _address = address;
        }
        public async Task<ApiResult<ReadConfigResponse>> DownloadConfiguration(CancellationToken token = default)
		{
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Grubber API Perco v3: Download configuration");

            var get = new GetCommand()
            {
                Get = "sysinfo",
            };
            // The reply body supplies the MAC, application version and product name reported in
            // the response.
            var sys = await PushMessage<Sysinfo>(get.Get,get,token);
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v2_5 sys is got: Result {sys}", sys);

            var internalDevices = new List<IInternalDevice>();

            var readers = new List<Reader>();
          
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting readers");

            // Readers must be fully collected before execs are walked, because fillExec matches
            // each exec against the whole reader list.
            await foreach (var rd in getReaders(token))
            {
                readers.Add(rd);
            }
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting executers");

            await foreach (var exec in this.getExec(token))
            {
                // A foreach iteration variable is read-only and cannot be passed by ref, so the
                // exec is copied into a local first.
                var ex = exec;
                fillExec(ref internalDevices,ref ex, readers);
            }
            
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Getting IO");

            // Product is upper-cased for type_device, password is always empty and is_server is
            // always 0, while internalDevices holds one entry per "ok" exec reply.
            return new ApiResult<ReadConfigResponse>(true, "", 0, new ReadConfigResponse("", "DRALARIA_PERCO",
                new Dictionary<string, Object>() {
                    {"address", _address.ToString() },
                    {"mac",sys.Body.MAC },
                    {"password","" },
                    {"version" ,sys.Body.VersionApp  },
                    {"type_device" ,sys.Body.Product.ToUpper()  },
                    {"is_server",0  },
                }, internalDevices) {
                });
        }
        public async Task<ApiResult<ReadConfigResponse>> GetDevice(CancellationToken token = default)
		{
            var get = new GetCommand()
            {
                Get = "sysinfo",
            };
            var sys = await PushMessage<Sysinfo>(get.Get,get,token);
           
            return new ApiResult<ReadConfigResponse>(true, "", 0, new ReadConfigResponse("", "DRALARIA_PERCO",
                new Dictionary<string, Object>() {
					{"address", _address.ToString() },
					{"mac",sys.Body.MAC },
                    {"password","" },
                    {"version" ,sys.Body.VersionApp  },
                    {"type_device" ,sys.Body.Product.ToUpper()  },
                    {"is_server",0  },
				}, Array.Empty<IInternalDevice>()) {
            });
        }
        /// <summary>
        /// Builds one exec device and appends it to internalDevices. Its children are the readers
        /// whose ExdevNumber equals the exec's Number, or a single placeholder reader when that
        /// filter yields default(Reader).
        /// </summary>
        void fillExec(ref List<IInternalDevice> internalDevices,ref Exec exec, List<Reader> readers)
        {
            var execNumber = exec.Number;
            // This is a lazy query, so Count, FirstOrDefault and Select each filter the reader
            // list again.
            var rds = readers.Where(x => x.ExdevNumber == execNumber);
            Logger.LogDebug(new EventId(108, "Perco S-30"),"Perco v2_5 exec readers found: {0}", rds.Count());
            // Exec numbers are shifted by one. For example, exec 0 gets device Address 1 and
            // settings address 1. The byte cast wraps modulo 256, so exec 255 gets Address 0 while
            // the int setting stays 256.
            var dev = new InternalDevice()
            {
                Address = (byte)(execNumber + 1),
                DeviceType = "DRALARIA_PERCO_EXEC",
            };
          
            dev.Settings = new Dictionary<string, object>()
                {
                     { "address", execNumber+1 },
                };
            // With no usable reader, the child is an RS-485 reader with direction 0, Address
            // execNumber+4 and settings address execNumber+5, for example 4 and 5 for exec 0.
            // Otherwise each reader keeps its own Number as Address, uses Number+1 as its settings
            // address, and copies its Type and ExdevDirection.
            dev.Children =  (rds.FirstOrDefault().Equals(default(Reader)) ?
                new List<IInternalDevice>() {
                       new InternalDevice()
                       {
                           Address = (byte)(execNumber + 4),
                           DeviceType = "DRALARIA_PERCO_READER",
                             Settings = new Dictionary<string, object>()
                            {
                                 { "address", execNumber + 5 },
                                 { "type", "rs485" },
							{ "direction",
                                       0 },
                            }
                       },
                }
                : rds.Select(x => new InternalDevice()
                {
                    Address = (byte)(x.Number),
                    DeviceType = "DRALARIA_PERCO_READER",
                      Settings = new Dictionary<string, object>()
                            {
                                 { "address", x.Number+1 },
                                 { "type", x.Type },
								{ "direction",
                                       x.ExdevDirection },
                            }
                }).ToList());
            // The list is passed by ref but only mutated here and never reassigned.
            internalDevices.Add(dev);
           
        }
     
     
        /// <summary>
        /// An expression-bodied throw in a non-async method throws at call time instead of
        /// returning a faulted Task. The same applies to GetUsername and GetDeviceTimeZoneOffset.
        /// </summary>
        public Task<ApiResult<int>> GetUserCount(CancellationToken token = default)
            => throw new NotSupportedException();
        public Task<ApiResult<string>> GetUsername(string acct, CancellationToken token)
            => throw new NotSupportedException();
       
        /// <summary>
        /// Streams the exec configuration replies for the "exdev" request as Exec values.
        /// </summary>
        private async IAsyncEnumerable<Exec> getExec([EnumeratorCancellation] CancellationToken token)            
        {
           
            var get = new ExecGet(new ParamsClass(), "exdev");
            using var cs = CancellationTokenSource.CreateLinkedTokenSource(token);
            // The linked source fires after 5000 ms or when the caller's token is cancelled,
            // whichever comes first, which bounds how long the subscription is read.
            cs.CancelAfter(5000);
            await foreach (var exec in Subscribe<ExecAnswerResult>(get.Get, get, cs.Token))
            {
                Logger.LogDebug(new EventId(108, "Perco S-30"),"Perco v2_5 exec is got: Result {result}", exec);
                // Replies whose Exdev status is anything other than "ok" are skipped without being
                // reported.
                if (exec.Answer.Exdev == "ok")
                {
                    yield return exec.Exdev;
                }
            }
            // Unsubscribe receives the caller's token rather than the timed one, which may already
            // have fired by this point.
            await Unsubscribe(get.Get, token);
        }
        /// <summary>
        /// Follows the same subscribe, filter and unsubscribe pattern as getExec for the "pad"
        /// request, yielding IO blocks.
        /// </summary>
        private async IAsyncEnumerable<IO> getIO([EnumeratorCancellation] CancellationToken token)
        {
            var get = new IOConfigGet(new ParamsClass(), "pad");
            using var cs = CancellationTokenSource.CreateLinkedTokenSource(token);
            cs.CancelAfter(5000);
            await foreach (var pd in Subscribe<IOConfigAnswer>(get.Get, get, cs.Token))
            {
                Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v2_5 io is got: Result {result}", pd);
                if (pd.PadAnswer.IO == "ok")
                {
                    yield return pd.Pad;
                }
            }
            await Unsubscribe(get.Get, token);
        }
		public Task<ApiResult<DateTimeOffset>> GetDeviceTimeZoneOffset(CancellationToken token)
			=> throw new NotSupportedException();

        private async IAsyncEnumerable<Reader> getReaders([EnumeratorCancellation] CancellationToken token)
        {
            var get = new ReaderConfigGet(new ParamsClass(), "reader");
            using var cs = CancellationTokenSource.CreateLinkedTokenSource(token);
            cs.CancelAfter(5000);

            // Subscribes and later unsubscribes under the literal key "reader", not get.Get as the
            // other helpers do.
            await foreach (var pd in Subscribe<ReaderGetResult>("reader", get, cs.Token))
            {
                Logger.LogDebug(new EventId(108, "Perco S-30"),"Perco v2_5 reader is got: Result {result}", pd);
                if (pd.Answer.Reader == "ok")
                {
                    yield return pd.Reader;
                }
            }
            Logger.LogDebug(new EventId(108, "Perco S-30"), "Perco v2_5 getting readers is finished");
            // Runs only after the stream has ended, once every "ok" reader has been yielded to the
            // caller.
            await Unsubscribe("reader", token);
        }
    }
}
