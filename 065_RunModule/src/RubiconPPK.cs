/*
 * Keeps a link to one panel over a network or serial transport and drives it from a single
 * background poll loop. InitConnection chains a loop that connects, handshakes in tryTalkWithPPK,
 * then every 500 ms runs doCfgAndFilesRoutine, checkStatesAndEvents and doReacts until a step
 * fails. After a failure the link is marked lost and a new attempt starts a second later. Callers
 * reach the loop only through shared flags and queues: onMessage and GetConfig raise the read and
 * write flags, while AddReact, EnqueueReact, AddSUToReadCfg and the SprParser handlers fill
 * queues, all gated by TransportReady. Configuration read from the panel becomes create, update
 * and delete messages for the object tree, and writeCfg builds the reverse byte image from the
 * tree.
 */
using SharpUtils;
using dralaria.boilerplate.common;
using dralaria.driver.adapter;
using dralaria.driver.rubicon;
using DRAREREX.Misc;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static RunModule.Protocol;
using brivirio = dralaria.brivirio;

namespace RunModule
{
    /// <summary>
    /// Root unit of the tree. Its trains, SUs, areas, scripts and rules are searched with
    /// FindFirstChild and FindAllChildren throughout, mostly without recursion.
    /// </summary>
    internal class RubiconPPK : RubiconSUBase
    {
        /// <summary>
        /// Holds the index of the last event read. eventsProc starts from it and writes it back
        /// after each record, so a restart resumes where reading stopped.
        /// </summary>
        private AxrbcRegistry _registry;

        /// <summary>
        /// SUs waiting for their own configuration read. doReacts takes at most one per poll cycle,
        /// and AddSUToReadCfg keeps an SU from being queued twice.
        /// </summary>
        private ConcurrentQueue<RubiconSUBase> _suToReadCfgQueue;

        /// <summary>
        /// Request flags are raised from onMessage or GetConfig on the caller's thread and consumed
        /// by doCfgAndFilesRoutine on the poll loop. Each flag is cleared once its step has run.
        /// WRITE_CFG and WRITE_ACS both refuse to start while either write flag is set.
        /// </summary>
        private bool _readCfgFlag;
        private bool _writeCfgFlag;
        /// <summary>
        /// True while _cfgQueue holds a file-write sequence from beginWriteSpr. doReacts then
        /// drains that queue before anything else. processCfgAnswer clears the flag when the queue
        /// is empty, and a new connection in poll also clears it.
        /// </summary>
        private bool _sprInProgress;
        private bool _requestFilesFlag;

        /// <summary>
        /// Result slot of the current GetConfig call. doCfgAndFilesRoutine takes it and sets the
        /// field to null before processing. A read started by READ_CFG has no slot, so its messages
        /// are sent directly instead.
        /// </summary>
        private TaskCompletionSource<IEnumerable<Msg>> _cfg;

        /// <summary>
        /// One-off requests; at most ten are sent per poll cycle. The queue is replaced by an empty
        /// one at the start of work and again on each successful handshake, so anything queued
        /// before the link came up is dropped.
        /// </summary>
        private ConcurrentQueue<TransportReact> _reactQueue;
        /// <summary>
        /// Ordered file-write requests built by beginWriteSpr. The field is null until work first
        /// runs and is only read while _sprInProgress is true.
        /// </summary>
        private ConcurrentQueue<TransportReact> _cfgQueue;

        /// <summary>
        /// Each InitConnection cancels this source and makes a new one, so only the newest loop
        /// holds an uncancelled token.
        /// </summary>
        private CancellationTokenSource _pollCts = new CancellationTokenSource();
        /// <summary>
        /// Starts completed so the first ContinueWith in InitConnection runs at once. Each later
        /// loop is queued behind the previous one instead of running beside it.
        /// </summary>
        private Task _pollTask = Task.FromResult(true);

        /// <summary>
        /// Panel type reported by the last handshake, filled by Utils.TranslatePPKInfo. It is
        /// compared with the PPK_TYPE parameter and passed to the configuration read and write
        /// helpers.
        /// </summary>
        private PPKTypes _exactPPKType;

        /// <summary>
        /// Cleared when GetConfig starts. Set once PPKCfgHelper.Read returns data, which happens
        /// before the tree messages are built on the background task.
        /// </summary>
        internal bool IsTreeReady { get; private set; }

        public override dralaria.primitives.consts.UnitType Type => dralaria.primitives.consts.UnitType.Root;
        /// <summary>
        /// True only between a successful handshake with a matching panel type and the next
        /// doLinkRoutine(false). While it is false, requests from outside are dropped or refused
        /// rather than queued.
        /// </summary>
        internal bool TransportReady { get; private set; }

        /// <summary>
        /// Passes true to the base constructor and creates the queues that callers may touch before
        /// any connection exists. _cfgQueue is created later, in work.
        /// </summary>
        internal RubiconPPK(Msg message) : base(message, true)
        {
            // The registry is keyed by this unit's Uid and by the SourceId of the creating
            // message.
            _registry = new AxrbcRegistry(Uid, message.SourceId);

            _readCfgFlag = false;
            _writeCfgFlag = false;
            _requestFilesFlag = false;
            _sprInProgress = false;
            TransportReady = false;

            _reactQueue = new ConcurrentQueue<TransportReact>();

            _suToReadCfgQueue = new ConcurrentQueue<RubiconSUBase>();
        }

        /// <summary>
        /// Asks the poll loop for a fresh configuration read and waits for the tree messages built
        /// from it. Throws at once when the link is not up. A failed read surfaces here as an
        /// exception. Cancelling the token ends the wait with a cancellation exception, while the
        /// loop still performs the read.
        /// </summary>
        internal async Task<IEnumerable<Msg>> GetConfig(CancellationToken token)
        {
            if (!TransportReady)
            {
                throw new Exception("Transport is not ready");
            }

            // GetConfig returns once the poll loop sees _readCfgFlag and completes this
            // source with the built messages, or once the token is cancelled.
            var cfg = new TaskCompletionSource<IEnumerable<Msg>>();
            // The slot is stored before the flag is raised, so the poll loop finds it when it acts
            // on the flag. A second call made before the first completes replaces the slot.
            _cfg = cfg;
            _readCfgFlag = true;
            IsTreeReady = false;

            // Disposing the registration after the await keeps the callback from firing on a later
            // cancellation of the same token.
            using (token.Register(() => cfg.TrySetCanceled()))
            {
                return await cfg.Task;
            }
        }

        internal override NetDevTypes SUType => NetDevTypes.PPK;

        /// <summary>
        /// The panel has no per-SU configuration block, so this override always throws. writeCfg
        /// builds the panel's image separately.
        /// </summary>
        protected override List<byte> getCfgData()
        {
            throw new InvalidOperationException("Standard configuration no avaliable for PPK");
        }

        /// <summary>
        /// Turns a parameter holding the CoreId of an access point into that reader's SNID,
        /// searching the whole tree recursively. A blank parameter, no matching access point, or a
        /// match without a TCSNID gives SNID.Empty. writeCfg stores the result at offsets 22 and 28
        /// of the common block, and getPPKControlReaderId reads it back from those offsets.
        /// </summary>
        private SNID getControlReaderSNID(string idParamName)
        {
            var id = DrarerexParams.GetParam(idParamName);

            if (string.IsNullOrWhiteSpace(id))
            {
                return SNID.Empty;
            }

            var reader = FindFirstChild<RubiconTCOAccessPoint>(ap => ap.CoreId == id && ap.TCSNID != null, true);

            if (reader != null)
            {
                return reader.TCSNID;
            }

            return SNID.Empty;
        }

        /// <summary>
        /// Packs an address parameter as its address bytes; a missing or unparsable value gives
        /// four zero bytes. The fixed offsets that follow in writeCfg assume four bytes per
        /// address, as an IPv4 address gives.
        /// </summary>
        private byte[] packIPParam(string paramName)
        {
            if (!IPAddress.TryParse(DrarerexParams.GetParam(paramName), out var ipAddr))
            {
                return Enumerable.Repeat((byte)0, 4).ToArray();
            }

            return ipAddr.GetAddressBytes();
        }

        /// <summary>
        /// Builds the full panel configuration from parameters and the child tree and hands it to
        /// PPKCfgHelper.Write. Returns null when the tree fails a check (duplicate SU serials or a
        /// cyclic area link); doCfgAndFilesRoutine then only reports that writing is impossible.
        /// Otherwise it returns the helper's result, and false ends the poll session. Both byte
        /// blocks use the same offsets that processReadedConfiguration parses.
        /// </summary>
        internal async Task<bool?> writeCfg(IPPKTransport transport)
        {
            var ppkCommonData = new List<byte>();

            // Common block layout, 40 bytes in all: 16-bit times at 0 and 2, single bytes at 4 and
            // 5, two 0xFF bytes at 6, bytes at 8 and 9, flags at 10, the root PIN at 12, zeros at
            // 16, the two reader SNIDs at 22 and 28, and zeros at 34. Values are masked, not
            // range-checked: a blocking time of 70000 is written as 4464.
            ppkCommonData.AddRange(BitConverter.GetBytes((ushort)(DrarerexParams.GetParamAsInt32(RubiconParams.TIME_BLOCKING) & UInt16.MaxValue)));
            ppkCommonData.AddRange(BitConverter.GetBytes((ushort)(DrarerexParams.GetParamAsInt32(RubiconParams.TIME_BACKLIGHT) & UInt16.MaxValue)));
            ppkCommonData.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.BACKLIGHT_MODE) & Byte.MaxValue));
            ppkCommonData.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CURRENT_LANG) & Byte.MaxValue));
            ppkCommonData.AddRange(Enumerable.Repeat((byte)0xFF, 2));
            ppkCommonData.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.CONTRAST) & Byte.MaxValue));
            ppkCommonData.Add((byte)(DrarerexParams.GetParamAsInt32(RubiconParams.ALARM_VIEW_MODE) & Byte.MaxValue));
            ppkCommonData.AddRange(BitConverter.GetBytes((ushort)(DrarerexParams.GetParamAsInt32(RubiconParams.CFG_FLAGS) & UInt16.MaxValue)));

            // The PIN is kept only when it parses as an unsigned number no larger than 999999999.
            // Blank, non-numeric or larger values are written as 0.
            UInt32 rootPin = 0;
            var rootPinStr = DrarerexParams.GetParam(RubiconParams.ROOT_PIN);

            if (string.IsNullOrWhiteSpace(rootPinStr) || !UInt32.TryParse(rootPinStr, out rootPin) || rootPin > 999999999)
            {
                rootPin = 0;
            }

            ppkCommonData.AddRange(BitConverter.GetBytes(rootPin));

            ppkCommonData.AddRange(Enumerable.Repeat((byte)0, 6));
            // Each SNID is expected to take six bytes, because the read side takes a 32-bit and a
            // 16-bit value for each reader at offsets 22 and 28.
            ppkCommonData.AddRange(getControlReaderSNID(RubiconParams.IBTN_RDR_ID).GetBytes(true));
            ppkCommonData.AddRange(getControlReaderSNID(RubiconParams.WGN_RDR_ID).GetBytes(true));

            ppkCommonData.AddRange(Enumerable.Repeat((byte)0, 6));

            // Ethernet block layout, 100 bytes in all: fixed header bytes at 0, address, mask and
            // gateway at 4, 8 and 12, web port at 16, server port at 20, server timeout and
            // interval at 28 and 32, client mode and port at 36 and 38, client timeout and
            // interval at 44 and 48, client name at 52, and DNS addresses at 92 and 96. Ports are
            // cast to 16 bits without a range check.
            var ethernetData = new List<byte>();
            ethernetData.Add(0);
            ethernetData.Add(0);
            ethernetData.Add(0);
            ethernetData.Add(1);
            ethernetData.AddRange(packIPParam(RubiconParams.ETH_IP));
            ethernetData.AddRange(packIPParam(RubiconParams.ETH_MASK));
            ethernetData.AddRange(packIPParam(RubiconParams.ETH_GATEWAY));
            ethernetData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.WEB_PORT)));
            ethernetData.AddRange(Enumerable.Repeat((byte)0, 2));
            ethernetData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.SERVER_PORT)));
            ethernetData.Add(0);
            ethernetData.Add(0);
            ethernetData.Add(0);
            ethernetData.Add(4);
            ethernetData.AddRange(Enumerable.Repeat((byte)0, 2));

            ethernetData.AddRange(BitConverter.GetBytes((uint)DrarerexParams.GetParamAsInt32(RubiconParams.SERVER_TIMEOUT)));
            ethernetData.AddRange(BitConverter.GetBytes((uint)DrarerexParams.GetParamAsInt32(RubiconParams.SERVER_INTERVAL)));
            ethernetData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.CLIENT_MODE)));
            ethernetData.AddRange(BitConverter.GetBytes((ushort)DrarerexParams.GetParamAsInt32(RubiconParams.CLIENT_PORT)));
            ethernetData.Add(0);
            ethernetData.Add(0);
            ethernetData.AddRange(Enumerable.Repeat((byte)0, 2));
            ethernetData.AddRange(BitConverter.GetBytes((uint)DrarerexParams.GetParamAsInt32(RubiconParams.CLIENT_TIMEOUT)));
            ethernetData.AddRange(BitConverter.GetBytes((uint)DrarerexParams.GetParamAsInt32(RubiconParams.CLIENT_INTERVAL)));
            // The name is encoded with code page 1251, the same code page
            // processReadedConfiguration decodes with.
            ethernetData.AddRange(Encoding.GetEncoding(1251).GetBytes(DrarerexParams.GetParam(RubiconParams.CLIENT_NAME)).Take(40));
            // The name is padded with zeros up to offset 92. A longer encoded name is cut to 40
            // bytes.
            ethernetData.AddRange(Enumerable.Repeat((byte)0, 92 - ethernetData.Count));
            ethernetData.AddRange(packIPParam(RubiconParams.CLIENT_DNS1));
            ethernetData.AddRange(packIPParam(RubiconParams.CLIENT_DNS2));

            // Topology and booster values are cast straight to a byte, keeping only their low
            // eight bits.
            var cfg = new PPKCfg(Serial, (byte)DrarerexParams.GetParamAsInt32(RubiconParams.TOPOLOGY), (byte)DrarerexParams.GetParamAsInt32(RubiconParams.BOOSTER), ppkCommonData, ethernetData);

            // Only direct SU children with both a serial and a network id take part. Each one
            // supplies its own entry through GetCfgItem.
            cfg.SUs = FindAllChildren<RubiconSUBase>(su => su.Serial != 0 && su.NetID != 0, false).Select(su => su.GetCfgItem()).ToList();
            // Each SU looks for another entry with the same serial that is not yet recorded,
            // records it and reports the serial. For a pair A and B sharing serial 5, A records B
            // and then B records A, so the pair yields two messages. Any recorded entry blocks the
            // write.
            var duplSusSerials = new List<SUCfg>();

            foreach (var su in cfg.SUs)
            {
                SUCfg duplSu;

                if ((duplSu = cfg.SUs.FirstOrDefault(s => !duplSusSerials.Contains(s) && s != su && s.SuSNID.Serial == su.SuSNID.Serial)) != null)
                {
                    duplSusSerials.Add(duplSu);
                    sendSystemMessage(string.Format("Дублирование серийного номера {0}.", su.SuSNID.Serial));
                }
            }

            if (duplSusSerials.Count > 0)
            {
                return null;
            }

            // Each area's link chain is checked with a fresh visited list. On a cycle, the message
            // lists the visited ids masked with 0x3FFF and then repeats the first one, so ids
            // 0x4005 and 0x4007 print as "5,7,(5)".
            var allAreas = FindAllChildren<RubiconArea>(area => area.NetID != 0, false);
            List<RubiconArea> areasChecked;

            foreach (var area in allAreas)
            {
                areasChecked = new List<RubiconArea>();

                if (!area.TryEvolveLinkRecoursively(allAreas, areasChecked))
                {
                    sendSystemMessage(string.Format("Циклическая ссылка: {0},({1})", string.Join(",", areasChecked.Select(a => a.AreaSNID.NetID & 0x3FFF)), areasChecked.First().AreaSNID.NetID & 0x3FFF));
                    return null;
                }
            }

            cfg.Areas = allAreas.Select(area => area.GetCfgItem()).ToList();

            System.Collections.Generic.List<TrainCfg> adjacentTrain;
            RubiconPPKTrain ppkTrain;

            // The panel's own two lines are handled in two passes: 0x1201 & 3 is 1 and 0x1202 & 3
            // is 2. These pick the train with that Number and fill TrainLine1 and TrainLine2. Only
            // devices with a non-zero address are written.
            ushort trainFid = 0x1201;

            while (trainFid <= 0x1202)
            {
                adjacentTrain = trainFid == 0x1201 ? cfg.TrainLine1 : cfg.TrainLine2;
                ppkTrain = FindFirstChild<RubiconPPKTrain>(tr => tr.Number == (trainFid & 3), false);

                if (ppkTrain != null)
                {
                    adjacentTrain.AddRange(ppkTrain.FindAllChildren<RubiconAUBase>(au => au.Address != 0, false).Select(au => new TrainCfg(au.Address, au.TRType, au.Serial, au.GetCfgData())));
                }

                trainFid++;
            }

            // Scripts with a network id follow. The write helper receives the panel type from the
            // last handshake and reports progress through system messages.
            cfg.Scripts = FindAllChildren<RubiconScript>(script => script.NetID != 0, false).Select(script => script.GetCfgItem()).ToList();

            var result = await PPKCfgHelper.Write(Serial, cfg, s => sendSystemMessage(s), _exactPPKType, transport);

            return result;
        }

        /// <summary>
        /// Queues a command for doReacts on behalf of an initiator. While the link is down the
        /// request is silently dropped.
        /// </summary>
        internal void AddReact(RubiconTreeBase initiator, Commands command, params byte[] data)
        {
            if (TransportReady)
            {
                _reactQueue.Enqueue(new TransportReact(initiator, new PPKRequest(Serial, command, data), false));
            }
        }

        /// <summary>
        /// Asks doReacts to read one SU's configuration. The request is dropped while the link is
        /// down or when that SU is already waiting.
        /// </summary>
        internal void AddSUToReadCfg(RubiconSUBase su)
        {
            if (TransportReady && !_suToReadCfgQueue.Contains(su))
            {
                _suToReadCfgQueue.Enqueue(su);
            }
        }

        /// <summary>
        /// Starts or restarts the connection loop. The old token is cancelled first. The new loop
        /// is chained with ContinueWith, which runs however the previous task ended, so it begins
        /// only after the old loop has left its delay or poll. Unwrap makes _pollTask follow the
        /// inner async loop rather than the outer task that merely returns it.
        /// </summary>
        internal void InitConnection()
        {
            _pollCts.Cancel();
            _pollCts = new CancellationTokenSource();
            var token = _pollCts.Token;

            _pollTask = _pollTask.ContinueWith<Task>(async t =>
            {
                // Holds the last error text, so a repeating failure sends LINK_LOST once instead
                // of every second.
                var lastFatalErrorMessage = string.Empty;

                while (!token.IsCancellationRequested)
                {
                    var logger = RubiconModule.RLogger;

                    try
                    {
                        logger.LogDebug("Rubicon init connection");
                        await work(token);
                    }
                    catch (Exception ex)
                    {
                        logger.LogError(ex.Message);
                        logger.LogError(ex.StackTrace);
                        var errMsg = ex is AggregateException ? ex.InnerException.Message : ex.Message;

                        if (lastFatalErrorMessage != errMsg)
                        {
                            lastFatalErrorMessage = errMsg;
                            sendMessage("LINK_LOST", lastFatalErrorMessage);
                        }
                    }

                    // Runs after every session, whether work returned or threw, so the link is
                    // marked lost and every child is told before the next attempt.
                    doLinkRoutine(false, lastFatalErrorMessage);
                    // Once the token is cancelled this delay throws. That ends the loop and lets
                    // any loop chained after it begin.
                    await Task.Delay(1000, token);
                }
            }).Unwrap();
        }

        /// <summary>
        /// Runs one connection session. It opens the transport chosen by PPK_ITF, runs poll on it
        /// until either poll or the transport's own work task finishes, and then disposes the
        /// transport. Bad parameters throw before anything is opened, and InitConnection reports
        /// the exception text as LINK_LOST.
        /// </summary>
        private async Task work(CancellationToken token)
        {
            var logger = RubiconModule.RLogger;

            // Fresh queues, so nothing left over from a previous session is replayed.
            _reactQueue = new ConcurrentQueue<TransportReact>();
            _cfgQueue = new ConcurrentQueue<TransportReact>();

            if (Serial == 0)
            {
                throw new ArgumentException("Серийный номер не задан");
            }

            IPPKTransport transport;

            // 0 selects the network transport, with a timeout taken from Settings that defaults to
            // 3000. 1 selects the serial port. Any other value throws.
            switch (DrarerexParams.GetParamAsInt32(RubiconParams.PPK_ITF))
            {
                case 0:
                    if (!IPAddress.TryParse(DrarerexParams.GetParam(RubiconParams.PPK_IP), out var ipAddress)
                        || !UInt16.TryParse(DrarerexParams.GetParam(RubiconParams.PPK_PORT), out var port))
                    {
                        throw new ArgumentException("Некорректные параметры подключения по сети");
                    }

                    transport = await PPKNetworkTransport.Connect(new EthernetParams(ipAddress, port), Settings.Get<uint>("timeout", 3000), token);
                    break;
                case 1:
                    var portName = DrarerexParams.GetParam(RubiconParams.PPK_COM_PORT);

                    if (!Int32.TryParse(DrarerexParams.GetParam(RubiconParams.PPK_COM_BAUD), out var portBaud))
                    {
                        throw new ArgumentException("Некорректные параметры подключения COM порту");
                    }

                    transport = await PPKSerialTransport.Connect(new RsParams(portName, portBaud), token);
                    break;
                default:
                    throw new ArgumentException("Некорректный тип интерфейса связи");
            }

            // A null transport ends the session without an error. The InitConnection loop still
            // marks the link lost and retries.
            if (transport != null)
            {
                try
                {
                    // WhenAny returns whichever task finished first. Awaiting that task again
                    // rethrows its exception, so a transport failure reaches the catch below.
                    await await Task.WhenAny(poll(transport, token), transport.WorkTask);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex.Message);
                    logger.LogError(ex.StackTrace);
                    transport.Dispose();
                    throw;
                }

                transport.Dispose();
            }
        }

        /// <summary>
        /// Reconnects only when one of the listed connection parameters changed. Other parameter
        /// edits leave the running session alone.
        /// </summary>
        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);

            if (!Utils.IsAllParamEqual(oldParams, DrarerexParams, RubiconParams.PPK_IP, RubiconParams.PPK_PORT, RubiconParams.PC_IP, RubiconParams.PC_PORT, RubiconParams.PPK_COM_PORT, RubiconParams.PPK_COM_BAUD, RubiconParams.PPK_ITF, RubiconParams.PPK_TYPE, RubiconParams.SERIAL))
            {
                InitConnection();
            }
        }

        /// <summary>
        /// Same as AddReact, but for a request that is already built. Dropped while the link is
        /// down.
        /// </summary>
        internal void EnqueueReact(TransportReact react)
        {
            if (TransportReady)
            {
                _reactQueue.Enqueue(react);
            }
        }

        /// <summary>
        /// Handles user commands. With no link every command is refused with a system message. The
        /// three configuration actions only raise flags for the poll loop, while GET_TIME and
        /// SET_TIME enqueue RTC_WORK requests directly. Unknown actions are ignored.
        /// </summary>
        protected override void onMessage(Msg message)
        {
            if (!TransportReady)
            {
                sendSystemMessage("Действие отклонено. Нет связи с ППК.");
                return;
            }

            switch (message.Action)
            {
                // A READ_CFG read has no GetConfig slot, so doCfgAndFilesRoutine sends the
                // resulting tree messages itself.
                case "READ_CFG":
                    if (_readCfgFlag)
                    {
                        sendSystemMessage("Действие отклонено. Вычитка конфигурации уже в процессе.");
                    }
                    else
                    {
                        _readCfgFlag = true;
                    }
                    break;
                // The configuration write and the ACS file write exclude each other: either flag
                // blocks both requests.
                case "WRITE_CFG":
                    if (_writeCfgFlag || _requestFilesFlag)
                    {
                        sendSystemMessage("Действие отклонено. Запись конфигурации уже в процессе.");
                    }
                    else
                    {
                        _writeCfgFlag = true;
                    }
                    break;
                case "WRITE_ACS":
                    if (_requestFilesFlag || _writeCfgFlag)
                    {
                        sendSystemMessage("Действие отклонено. Запись данных картотеки уже в процессе.");
                    }
                    else
                    {
                        _requestFilesFlag = true;
                    }
                    break;
                case "GET_TIME":
                    // doReacts matches this { 5, 1 } prefix in the answer to report the panel's
                    // clock.
                    _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.RTC_WORK, new byte[] { 5, 1 }), "Запрос времени", false));
                    break;
                case "SET_TIME":
                    HandleSetTime();
                    break;
            }
        }

        /// <summary>
        /// Sets the panel clock from local time, counted in whole seconds since
        /// Utils.RUBICON_START_TIME and sent after the { 5, 2 } prefix. doReacts converts clock
        /// answers back using the same base time.
        /// </summary>
        internal void HandleSetTime()
        {
            var setData = new List<byte> { 5, 2 };
            setData.AddRange(BitConverter.GetBytes((uint)(DateTime.Now - Utils.RUBICON_START_TIME).TotalSeconds));
            _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.RTC_WORK, setData), false));
        }

        /// <summary>
        /// Reports the OK state and subscribes to SprParser's user, time zone and level change
        /// events, so edits are pushed to the panel. Then it starts the connection loop.
        /// </summary>
        protected override void onInit(Msg message)
        {
            base.onInit(message);

            SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, "OK"));

            var spr = brivirio.module.services.SprParser.Get();
            spr.OnLevelDynamic += onLevelDynamic;
            spr.OnTimeZoneDynamic += onTimeZoneDynamic;
            spr.OnUserDynamic += onUserDynamic;

            InitConnection();
        }

        /// <summary>
        /// Only cancels the loop's token. The loop stops at its next token check or delay.
        /// </summary>
        protected override void onDelete()
        {
            _pollCts.Cancel();
        }

        /// <summary>
        /// Publishes the link state both as a unit state and as a LINK_OK or LINK_LOST message
        /// carrying the given info. A lost link also clears TransportReady and tells every
        /// descendant through ProcessPPKLink(false). A restored link tells the children nothing
        /// here.
        /// </summary>
        private void doLinkRoutine(bool isLink, string info = "")
        {
            compareAndSendNewStates(isLink ? "LINK_OK" : "LINK_LOST");
            sendMessage(isLink ? "LINK_OK" : "LINK_LOST", info);

            if (!isLink)
            {
                TransportReady = false;
                FindAllChildren<RubiconTreeBase>(c => true, true).ForEach(c => c.ProcessPPKLink(false));
            }
        }

        public override void Release()
        {
            // Same as onDelete: cancelling the token is all it does.
            _pollCts.Cancel();
        }

        /// <summary>
        /// Returns the ids parent.CoreId + ".1" to ".999" that no direct child of type T uses, in
        /// ascending order. For parent "3" with children "3.1" and "3.4", the queue starts "3.2",
        /// "3.3", "3.5". Callers dequeue one id per new object.
        /// </summary>
        private Queue<string> getFreeObjectIds<T>(RubiconTreeBase parent) where T : RubiconTreeBase
        {
            var curObjIds = parent.FindAllChildren<T>(c => true, false).Select(c => c.CoreId).ToList();
            var freeObjIds = new Queue<string>();

            for (var i = 1; i < 1000; i++)
            {
                var newId = string.Format("{0}.{1}", parent.CoreId, i);

                if (!curObjIds.Contains(newId))
                {
                    freeObjIds.Enqueue(newId);
                }
            }

            return freeObjIds;
        }

        /// <summary>
        /// Same as the overload above, except that only children whose runtime type equals
        /// childType count as taken. Ids held by children of other types stay in the queue.
        /// </summary>
        private Queue<string> getFreeObjectIds<T>(Type childType, RubiconTreeBase parent) where T : RubiconTreeBase
        {
            var curObjIds = parent.FindAllChildren<T>(c => childType == c.GetType(), false).Select(c => c.CoreId).ToList();
            var freeObjIds = new Queue<string>();

            for (var i = 1; i < 1000; i++)
            {
                var newId = string.Format("{0}.{1}", parent.CoreId, i);

                if (!curObjIds.Contains(newId))
                {
                    freeObjIds.Enqueue(newId);
                }
            }

            return freeObjIds;
        }

        /// <summary>
        /// Reads a six-byte reader SNID (a 32-bit value, then a 16-bit value) from the common
        /// block. It maps the SNID to the CoreId of the access point created or updated for it.
        /// Only a KD2 type is accepted; any other type, a null SNID or an unknown reader gives an
        /// empty string. tcSync must already be filled by getAreaTCMessages.
        /// </summary>
        private string getPPKControlReaderId(byte[] ppkCommonDataArray, int dataShift, Dictionary<SNID, Tuple<string, RubiconTCOBase>> tcSync)
        {
            var tcSnid = SNID.Create(BitConverter.ToUInt32(ppkCommonDataArray, dataShift), BitConverter.ToUInt16(ppkCommonDataArray, dataShift + 4));

            if (tcSnid == null || tcSnid.NetType != NetDevTypes.KD2)
            {
                return string.Empty;
            }

            // FirstOrDefault on a dictionary yields a default pair with a null key when nothing
            // matches, which is why both parts are checked below.
            var readerCoreId = tcSync.FirstOrDefault(s => s.Key.IsEqual(tcSnid.Serial, tcSnid.NetType, tcSnid.NetID));

            if (readerCoreId.Key != null && readerCoreId.Value != null)
            {
                return readerCoreId.Value.Item1;
            }

            return string.Empty;
        }

        /// <summary>
        /// Turns the device list of a Ladoga-type SU into messages for its children, walking
        /// addresses 1 to RK_ADDR_MAX. An address absent from the config deletes an existing child;
        /// a known device type creates or updates one; an unknown type is skipped. Each device
        /// handled goes into ladogaSync so getAreaTCMessages can resolve area nodes to it. parentSu
        /// is null when the SU itself is being created, and ids are then made under parentSuCoreId.
        /// </summary>
        private void processReadedLadogaTrainDevicesConfiguration(RubiconSUBase parentSu, LadogaCfg config, string parentSuCoreId, List<Msg> messages, Dictionary<LadogaSNID, Tuple<string, string, LadogaChildBase>> ladogaSync)
        {
            // Free ids are kept per core type. Two devices of one type take consecutive ids, while
            // a device of another type draws from its own queue.
            var freeTrainTypesSlots = new Dictionary<string, Queue<string>>();

            for (var i = 1; i <= LadogaChildBase.RK_ADDR_MAX; i++)
            {
                var cfbItem = config.Devices.FirstOrDefault(tr => tr.Number == i);
                var exTrain = parentSu == null ? null : parentSu.FindFirstChild<LadogaChildBase>(tr => tr.Address == i, false);

                if (cfbItem == null)
                {
                    if (exTrain != null)
                    {
                        // удалить контейнер
                        messages.Add(CoreMessageHelper.GetDeleteObjectMessage(exTrain.CoreType, exTrain.CoreId));
                    }
                }
                else
                {
                    string suTrainCoreType;
                    Type suTrainObjType;
                    string suTrainClass;

                    if (Utils.TryGetLadogaTrainData(cfbItem.TrainType, out suTrainCoreType, out suTrainObjType, out suTrainClass))
                    {
                        Queue<string> freeTrainDevIds;

                        if (!freeTrainTypesSlots.ContainsKey(suTrainCoreType))
                        {
                            if (parentSu == null)
                            {
                                freeTrainDevIds = new Queue<string>();

                                // A new SU has no children yet, so ids parentSuCoreId.1 to .1000
                                // are all free.
                                Enumerable.Range(1, 1000).ToList().ForEach(s => freeTrainDevIds.Enqueue(string.Format("{0}.{1}", parentSuCoreId, s)));
                            }
                            else
                            {
                                freeTrainDevIds = getFreeObjectIds<LadogaChildBase>(suTrainObjType, parentSu);
                            }

                            freeTrainTypesSlots[suTrainCoreType] = freeTrainDevIds;
                        }
                        else
                        {
                            freeTrainDevIds = freeTrainTypesSlots[suTrainCoreType];
                        }

                        // Parameters decoded from the device's raw data, plus its address and
                        // serial.
                        var prms = LadogaChildBase.CreateConfigParams(cfbItem.ConfigData);

                        prms.Add(RubiconParams.NUMBER, i);
                        prms.Add(RubiconParams.SERIAL, cfbItem.Serial);

                        if (exTrain == null)
                        {
                            var coreId = freeTrainDevIds.Dequeue();

                            // The sync key stores the address zero-based, so address 1 becomes 0.
                            // getAreaTCMessages matches on type, address and serial only.
                            ladogaSync[new LadogaSNID(config.SuSNID.Serial, (byte)(i - 1), 0, cfbItem.TrainType)] = new Tuple<string, string, LadogaChildBase>(suTrainCoreType, coreId, null);

                            // создать объект
                            if (parentSu != null)
                            {
                                messages.Add(CoreMessageHelper.GetCreateObjectMessage(suTrainCoreType, coreId, parentSu.CoreId, prms));
                            }
                            else
                            {
                                messages.Add(CoreMessageHelper.GetCreateObjectMessage(suTrainCoreType, coreId, parentSuCoreId, prms));
                            }
                        }
                        else
                        {
                            ladogaSync[new LadogaSNID(config.SuSNID.Serial, (byte)(i - 1), 0, cfbItem.TrainType)] = new Tuple<string, string, LadogaChildBase>(exTrain.CoreType, exTrain.CoreId, exTrain);

                            // обновить параметры объекта
                            if (exTrain.TRType == cfbItem.TrainType)
                            {
                                messages.Add(CoreMessageHelper.GetUpdateObjectMessage(exTrain.CoreType, exTrain.CoreId, prms));
                            }
                            else
                            {
                                // A device whose type changed is deleted and created again under a
                                // new id with the same parameters.
                                messages.Add(CoreMessageHelper.GetDeleteObjectMessage(exTrain.CoreType, exTrain.CoreId));
                                messages.Add(CoreMessageHelper.GetCreateObjectMessage(suTrainCoreType, freeTrainDevIds.Dequeue(), parentSuCoreId, prms));    // создать объект
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same job for the two device lines of the panel or of an SU; T is the train
        /// class and suTrainCoreType its core type. Each line becomes a train child numbered 1 or
        /// 2, created if missing. Each address 1 to 255 on that line is created, updated, deleted,
        /// or skipped for an unknown type. Each device handled goes into auSync under a TrainSNID
        /// built from the SU's type and serial, the line and the address.
        /// </summary>
        private void processReadedTrainDevicesConfiguration<T>(RubiconSUBase parentSU, string suTrainCoreType, string parentSuCoreId, SUCfgWithLines config, List<Msg> messages, Dictionary<TrainSNID, Tuple<string, string, RubiconAUBase>> auSync) where T : RubiconTrainBase
        {
            Queue<string> freeTrainIds;

            if (parentSU != null)
            {
                freeTrainIds = getFreeObjectIds<T>(parentSU);
            }
            else
            {
                freeTrainIds = new Queue<string>();

                // A new SU gets train ids parentSuCoreId.1 to .10, of which only the first two are
                // used.
                Enumerable.Range(1, 10).ToList().ForEach(s => freeTrainIds.Enqueue(string.Format("{0}.{1}", parentSuCoreId, s)));
            }

            var trainSync = new Dictionary<int, Tuple<string, T>>();

            for (var i = 1; i <= 2; i++)
            {
                var trSns = i == 1 ? config.TrainLine1 : config.TrainLine2;
                var exTrain = parentSU == null ? null : parentSU.FindFirstChild<T>(tr => tr.Number == i, false);

                if (exTrain == null)
                {
                    // A missing train is created first, so the devices below can name it as their
                    // parent through trainSync.
                    trainSync[i] = new Tuple<string, T>(freeTrainIds.Dequeue(), null);
                    messages.Add(CoreMessageHelper.GetCreateObjectMessage(suTrainCoreType, trainSync[i].Item1, parentSuCoreId, new Dictionary<string, object>() { { RubiconParams.NUMBER, i } }));
                }
                else
                {
                    trainSync[i] = new Tuple<string, T>(exTrain.CoreId, exTrain);
                }

                var freeDevIds = new Dictionary<string, Queue<string>>();

                for (var n = 1; n <= 255; n++)
                {
                    var cfbItem = trSns.FirstOrDefault(tr => tr.Number == n);
                    var exTrainDev = exTrain == null ? null : exTrain.FindFirstChild<RubiconAUBase>(tr => tr.Address == n, false);

                    if (cfbItem == null)
                    {
                        if (exTrainDev != null)
                        {
                            // удалить контейнер
                            messages.Add(CoreMessageHelper.GetDeleteObjectMessage(exTrainDev.CoreType, exTrainDev.CoreId));
                        }
                    }
                    else
                    {
                        string auCoreType;
                        Type auObjType;
                        CreateConfigParamsDelegate prmCreator;
                        string auClass;
                        Queue<string> freeTrainDevIds;

                        // The first argument selects the panel's own device table when the line
                        // belongs to the panel rather than to an SU.
                        if (Utils.TryGetTrainData(suTrainCoreType == "AXRBC_PPK_TRAIN", cfbItem.TrainType, out auCoreType, out auObjType, out prmCreator, out auClass))
                        {
                            if (!freeDevIds.ContainsKey(auCoreType))
                            {
                                if (exTrain == null)
                                {
                                    freeTrainDevIds = new Queue<string>();

                                    Enumerable.Range(1, 1000).ToList().ForEach(s => freeTrainDevIds.Enqueue(string.Format("{0}.{1}", trainSync[i].Item1, s)));
                                }
                                else
                                {
                                    freeTrainDevIds = getFreeObjectIds<RubiconAUBase>(auObjType, exTrain);
                                }

                                freeDevIds[auCoreType] = freeTrainDevIds;
                            }
                            else
                            {
                                freeTrainDevIds = freeDevIds[auCoreType];
                            }

                            var prms = prmCreator(cfbItem.ConfigData);

                            prms.Add(RubiconParams.NUMBER, n);
                            prms.Add(RubiconParams.SERIAL, cfbItem.Serial);

                            var auSnid = new TrainSNID(config.SuSNID.NetType, config.SuSNID.Serial, i == 1 ? TrainSNID.Trains.A : TrainSNID.Trains.B, (byte)n, 0);

                            if (exTrainDev == null)
                            {
                                var trainDevCoreId = freeTrainDevIds.Dequeue();
                                auSync[auSnid] = new Tuple<string, string, RubiconAUBase>(auCoreType, trainDevCoreId, null);

                                // создать объект
                                if (exTrain != null)
                                {
                                    messages.Add(CoreMessageHelper.GetCreateObjectMessage(auCoreType, trainDevCoreId, exTrain.CoreId, prms));
                                }
                                else
                                {
                                    messages.Add(CoreMessageHelper.GetCreateObjectMessage(auCoreType, trainDevCoreId, trainSync[i].Item1, prms));
                                }
                            }
                            else
                            {
                                auSync[auSnid] = new Tuple<string, string, RubiconAUBase>(exTrainDev.CoreType, exTrainDev.CoreId, exTrainDev);

                                // обновить параметры объекта
                                if (exTrainDev.TRType == cfbItem.TrainType)
                                {
                                    messages.Add(CoreMessageHelper.GetUpdateObjectMessage(exTrainDev.CoreType, exTrainDev.CoreId, prms));
                                }
                                else
                                {
                                    messages.Add(CoreMessageHelper.GetDeleteObjectMessage(exTrainDev.CoreType, exTrainDev.CoreId));
                                    messages.Add(CoreMessageHelper.GetCreateObjectMessage(auCoreType, freeTrainDevIds.Dequeue(), exTrain.CoreId, prms));    // создать объект
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles the SU children with config.SUs and returns a map from each SU's SNID to its
        /// core type, id and existing object. The panel itself is seeded into the map, so area
        /// nodes that name it resolve to this unit. SUs whose NetID and type no longer appear are
        /// deleted. The rest are grouped by network type and matched to existing children by NetID,
        /// and then their lines or Ladoga devices are handled.
        /// </summary>
        private Dictionary<SNID, Tuple<string, string, RubiconSUBase>> processReadedSuConfiguration(PPKCfg config, List<Msg> messages, Dictionary<TrainSNID, Tuple<string, string, RubiconAUBase>> trSync, Dictionary<LadogaSNID, Tuple<string, string, LadogaChildBase>> ladogaSYNC)
        {
            var suSync = new Dictionary<SNID, Tuple<string, string, RubiconSUBase>>();
            suSync.Add(SNID.Create(SUType, Serial, NetID), new Tuple<string, string, RubiconSUBase>(CoreType, CoreId, this));

            var sus = config.SUs.GroupBy(su => su.SuSNID.NetType);

            messages.AddRange(FindAllChildren<RubiconSUBase>(su => true, false)
                .Where(su => config.SUs.FirstOrDefault(csu => csu.SuSNID.NetID == su.NetID && csu.SuSNID.NetType == su.SUType) == null)
                .Select(su => CoreMessageHelper.GetDeleteObjectMessage(su.CoreType, su.CoreId)));

            foreach (var su in sus)
            {
                string suCoreType;
                Type cfbType;
                CreateConfigParamsDelegate prmCreator;

                // Network types unknown to Utils.TryGetSUData are skipped without any message.
                if (Utils.TryGetSUData(su.Key, out suCoreType, out cfbType, out prmCreator))
                {
                    // One id queue per type group, so several new SUs of the same type take
                    // consecutive free ids.
                    var newIds = getFreeObjectIds<RubiconSUBase>(cfbType, this);

                    foreach (var item in su)
                    {
                        var prms = prmCreator(item.ConfigData);

                        prms.Add(RubiconParams.SERIAL, item.SuSNID.Serial);
                        // The stored id is the network id minus 0x5000, so 0x5003 is stored as 3.
                        prms.Add(RubiconParams.RBC_ID, item.SuSNID.NetID - 0x5000);

                        var exSu = FindFirstChild<RubiconSUBase>(c => c.NetID == item.SuSNID.NetID, false);
                        string parentId;

                        if (exSu == null)
                        {
                            // создать объект
                            parentId = newIds.Dequeue();
                            suSync[item.SuSNID] = new Tuple<string, string, RubiconSUBase>(suCoreType, parentId, null);

                            messages.Add(CoreMessageHelper.GetCreateObjectMessage(suCoreType, parentId, CoreId, prms));
                        }
                        else
                        {
                            parentId = exSu.CoreId;
                            suSync[item.SuSNID] = new Tuple<string, string, RubiconSUBase>(exSu.CoreType, exSu.CoreId, exSu);

                            // обновить параметры объекта
                            messages.Add(CoreMessageHelper.GetUpdateObjectMessage(exSu.CoreType, exSu.CoreId, prms));
                        }

                        // exSu is null for a new SU, so the child handlers generate ids under
                        // parentId instead of looking at existing children.
                        if (item is SUCfgWithLines)
                        {
                            processReadedTrainDevicesConfiguration<RubiconKA2Train>(exSu, "AXRBC_KA2_TRAIN", parentId, item as SUCfgWithLines, messages, trSync);
                        }
                        else if (item is LadogaCfg)
                        {
                            processReadedLadogaTrainDevicesConfiguration(exSu, item as LadogaCfg, parentId, messages, ladogaSYNC);
                        }
                    }
                }
            }

            return suSync;
        }

        /// <summary>
        /// Builds all tree messages for a configuration read from the panel, and the order matters.
        /// Panel lines and SUs fill the device and SU maps, then areas and scripts fill theirs.
        /// Only then can getAreaTCMessages resolve area nodes, and it fills tcSync, which the
        /// reader ids in the panel's own parameters need. The panel's update message comes last.
        /// </summary>
        private List<Msg> processReadedConfiguration(PPKCfg config)
        {
            var messages = new List<Msg>();

            var trainAUSync = new Dictionary<TrainSNID, Tuple<string, string, RubiconAUBase>>();
            var ladogaSync = new Dictionary<LadogaSNID, Tuple<string, string, LadogaChildBase>>();

            processReadedTrainDevicesConfiguration<RubiconPPKTrain>(this, "AXRBC_PPK_TRAIN", CoreId, config, messages, trainAUSync);

            var suSync = processReadedSuConfiguration(config, messages, trainAUSync, ladogaSync);

            var freeAreas = getFreeObjectIds<RubiconArea>(this);
            var areaSync = new Dictionary<ushort, Tuple<string, RubiconArea>>();
            var processedAreasForTCs = new List<Tuple<AreaCfg, string, RubiconArea>>();

            foreach (var area in config.Areas)
            {
                var data = area.ConfigData.ToArray();

                // Area data is eight 16-bit values at offsets 0 to 14. The stored id is NetID
                // minus 0x4000.
                var prms = new Dictionary<string, object>()
                {
                    { RubiconParams.RBC_ID, area.NetID - 0x4000 },
                    { RubiconParams.RBC_NAME, area.PPKName },
                    { RubiconParams.SNS_NUM_TO_FIRE, BitConverter.ToUInt16(data, 0) },
                    { RubiconParams.AUTOREC_TIME, BitConverter.ToUInt16(data, 2) },
                    { RubiconParams.RESET_TIME, BitConverter.ToUInt16(data, 4) },
                    { RubiconParams.EXTING_DELAY, BitConverter.ToUInt16(data, 6) },
                    { RubiconParams.DISARM_DELAY, BitConverter.ToUInt16(data, 8) },
                    { RubiconParams.ARM_DELAY, BitConverter.ToUInt16(data, 10) },
                    { RubiconParams.OFF_S_TIME, BitConverter.ToUInt16(data, 12) },
                    { RubiconParams.CFG_FLAGS, BitConverter.ToUInt16(data, 14) }
                };

                var exArea = FindFirstChild<RubiconArea>(a => a.NetID == area.NetID, false);

                if (exArea == null)
                {
                    // создать объект
                    var coreId = freeAreas.Dequeue();

                    // A new area is named from the panel name and its new id, for example "Hall
                    // 5.3" for the name "Hall" and id "5.3".
                    prms.Add("name", string.Format("{0} {1}", area.PPKName, coreId));
                    areaSync[area.NetID] = new Tuple<string, RubiconArea>(coreId, null);

                    messages.Add(CoreMessageHelper.GetCreateObjectMessage("AXRBC_AREA", coreId, CoreId, prms));

                    processedAreasForTCs.Add(new Tuple<AreaCfg, string, RubiconArea>(area, coreId, null));
                }
                else
                {
                    // обновить параметры объекта
                    areaSync[area.NetID] = new Tuple<string, RubiconArea>(exArea.CoreId, exArea);

                    messages.Add(CoreMessageHelper.GetUpdateObjectMessage("AXRBC_AREA", exArea.CoreId, prms));

                    processedAreasForTCs.Add(new Tuple<AreaCfg, string, RubiconArea>(area, exArea.CoreId, exArea));
                }
            }

            var freeScripts = getFreeObjectIds<RubiconScript>(this);
            var scriptSync = new Dictionary<ushort, Tuple<string, RubiconScript>>();

            foreach (var script in config.Scripts)
            {
                // Scripts store NetID minus 0x3000. A new script with a blank panel name gets a
                // default label placed before its id.
                var prms = new Dictionary<string, object>()
                {
                    { RubiconParams.RBC_ID, script.NetID - 0x3000 },
                    { RubiconParams.RBC_NAME, script.PPKName },
                    { RubiconParams.INST_DATA, script.InstructionsData },
                    { RubiconParams.EVCODE, script.EvCode },
                    { RubiconParams.CFG_FLAGS, script.CfgFlags }
                };

                var exScr = FindFirstChild<RubiconScript>(a => a.NetID == script.NetID, false);

                if (exScr == null)
                {
                    // создать объект
                    var coreId = freeScripts.Dequeue();

                    scriptSync[script.NetID] = new Tuple<string, RubiconScript>(coreId, null);

                    prms.Add("name", string.Format("{0} {1}", string.IsNullOrWhiteSpace(script.PPKName) ? "Скрипт" : script.PPKName, coreId));

                    messages.Add(CoreMessageHelper.GetCreateObjectMessage("AXRBC_SCRIPT", coreId, CoreId, prms));
                }
                else
                {
                    // обновить параметры объекта
                    scriptSync[script.NetID] = new Tuple<string, RubiconScript>(exScr.CoreId, exScr);
                    messages.Add(CoreMessageHelper.GetUpdateObjectMessage("AXRBC_SCRIPT", exScr.CoreId, prms));
                }
            }

            // Filled while area nodes are processed, then read when the reader ids are resolved
            // below.
            var tcSync = new Dictionary<SNID, Tuple<string, RubiconTCOBase>>();

            // AddRange enumerates the lazy SelectMany at once, so tcSync is complete before the
            // parameter table below is built.
            messages.AddRange(processedAreasForTCs.SelectMany(t => getAreaTCMessages(suSync, trainAUSync, ladogaSync, areaSync, scriptSync, t.Item1, t.Item2, t.Item3, tcSync)));

            var configDataBytes = config.ConfigData.ToArray();
            var ethernetDataBytes = config.EthernetData.ToArray();

            // Offsets mirror the blocks writeCfg builds. Bytes 6 and 7 and the zero-filled ranges
            // are not read back, and trailing zero characters are trimmed from the client name.
            var prm = new Dictionary<string, object>()
            {
                { RubiconParams.TIME_BLOCKING, BitConverter.ToUInt16(configDataBytes, 0) },
                { RubiconParams.TIME_BACKLIGHT, BitConverter.ToUInt16(configDataBytes, 2) },
                { RubiconParams.BACKLIGHT_MODE, configDataBytes[4] },
                { RubiconParams.CURRENT_LANG, configDataBytes[5] },
                { RubiconParams.CONTRAST, configDataBytes[8] },
                { RubiconParams.ALARM_VIEW_MODE, configDataBytes[9] },
                { RubiconParams.CFG_FLAGS, BitConverter.ToUInt16(configDataBytes, 10) },
                { RubiconParams.ROOT_PIN, BitConverter.ToUInt32(configDataBytes, 12) },
                { RubiconParams.IBTN_RDR_ID, getPPKControlReaderId(configDataBytes, 22, tcSync) },
                { RubiconParams.WGN_RDR_ID, getPPKControlReaderId(configDataBytes, 28, tcSync) },
                { RubiconParams.ETH_IP, new IPAddress(config.EthernetData.GetRange(4, 4).ToArray()) },
                { RubiconParams.ETH_MASK, new IPAddress(config.EthernetData.GetRange(8, 4).ToArray()) },
                { RubiconParams.ETH_GATEWAY, new IPAddress(config.EthernetData.GetRange(12, 4).ToArray()) },
                { RubiconParams.WEB_PORT, BitConverter.ToUInt16(ethernetDataBytes, 16) },
                { RubiconParams.SERVER_PORT, BitConverter.ToUInt16(ethernetDataBytes, 20) },
                { RubiconParams.SERVER_TIMEOUT, BitConverter.ToUInt32(ethernetDataBytes, 28) },
                { RubiconParams.SERVER_INTERVAL, BitConverter.ToUInt32(ethernetDataBytes, 32) },
                { RubiconParams.CLIENT_MODE, BitConverter.ToUInt16(ethernetDataBytes, 36) },
                { RubiconParams.CLIENT_PORT, BitConverter.ToUInt16(ethernetDataBytes, 38) },
                { RubiconParams.CLIENT_TIMEOUT, BitConverter.ToUInt32(ethernetDataBytes, 44) },
                { RubiconParams.CLIENT_INTERVAL, BitConverter.ToUInt32(ethernetDataBytes, 48) },
                { RubiconParams.CLIENT_NAME, Encoding.GetEncoding(1251).GetString(ethernetDataBytes, 52, 40).TrimEnd('\0') },
                { RubiconParams.CLIENT_DNS1, new IPAddress(config.EthernetData.GetRange(92, 4).ToArray()) },
                { RubiconParams.CLIENT_DNS2, new IPAddress(config.EthernetData.GetRange(96, 4).ToArray()) },
                { RubiconParams.TOPOLOGY, config.Topology },
                { RubiconParams.BOOSTER, config.Booster }
            };

            messages.Add(CoreMessageHelper.GetUpdateObjectMessage(CoreType, CoreId, prm));
            return messages;
        }

        /// <summary>
        /// Builds the TCO messages for one area, grouping its nodes by use case. Each node is
        /// resolved through the sync maps to a hardware type, id and element, with empty strings
        /// and 0 when nothing matches. In a new area every node is created. In an existing area a
        /// node updates the child of the same class with equal HW_TYPE, HW_ID and HW_ELEM, or a new
        /// one is created. Children of that core type left unmatched are deleted. Each node's SNID
        /// is added to tcSync.
        /// </summary>
        private List<Msg> getAreaTCMessages(Dictionary<SNID, Tuple<string, string, RubiconSUBase>> suSync, Dictionary<TrainSNID, Tuple<string, string, RubiconAUBase>> auSync, Dictionary<LadogaSNID, Tuple<string, string, LadogaChildBase>> ladogaSync, Dictionary<ushort, Tuple<string, RubiconArea>> areaSync, Dictionary<ushort, Tuple<string, RubiconScript>> scriptSync, AreaCfg area, string areaId, RubiconArea existedArea, Dictionary<SNID, Tuple<string, RubiconTCOBase>> tcSync)
        {
            var messages = new List<Msg>();

            foreach (var ucGroup in area.Nodes.GroupBy(n => n.UseCaseType))
            {
                Tuple<string, Type> tcoUsecaseData;

                // Use cases unknown to Utils.TryGetTCOUsecaseData are skipped. Because the
                // deletion step runs inside this loop, existing TCOs of such a use case are left
                // untouched.
                if (Utils.TryGetTCOUsecaseData((TCUsecases)ucGroup.Key, out tcoUsecaseData))
                {
                    Queue<string> newTcIds;

                    if (existedArea != null)
                    {
                        newTcIds = getFreeObjectIds<RubiconTCOBase>(tcoUsecaseData.Item2, existedArea);
                    }
                    else
                    {
                        newTcIds = new Queue<string>(Enumerable.Range(1, 1000).Select(i => string.Format("{0}.{1}", areaId, i)));
                    }

                    var usefulTCOIdsList = new List<string>();

                    foreach (var node in ucGroup)
                    {
                        string hwType;
                        string hwId;
                        ushort elem;

                        // Area links and scripts are matched by network id alone. Line devices are
                        // matched by train, address and serial, and Ladoga devices by type,
                        // address and serial. Any other node is taken as an SU, matched by serial
                        // and type, with the node's network id as the element.
                        if (node.UseCaseType == (byte)TCUsecases.AREA_LINK)
                        {
                            Tuple<string, RubiconArea> data;
                            var isFound = areaSync.TryGetValue(node.NodeSNID.NetID, out data);

                            hwType = isFound ? "AXRBC_AREA" : string.Empty;
                            hwId = isFound ? data.Item1 : string.Empty;
                            elem = 0;
                        }
                        else if (node.NodeSNID.SystemType == SystemSNIDTypes.SCRIPT)
                        {
                            Tuple<string, RubiconScript> data;
                            var isFound = scriptSync.TryGetValue(node.NodeSNID.NetID, out data);

                            hwType = isFound ? "AXRBC_SCRIPT" : string.Empty;
                            hwId = isFound ? data.Item1 : string.Empty;
                            elem = 0;
                        }
                        else if (node.NodeSNID is TrainSNID)
                        {
                            var auTrain = node.NodeSNID as TrainSNID;
                            var exAu = auSync.FirstOrDefault(s => s.Key.AUTrain == auTrain.AUTrain && s.Key.AUAddress == auTrain.AUAddress && s.Key.Serial == auTrain.Serial);

                            hwType = exAu.Value != null ? exAu.Value.Item1 : string.Empty;
                            hwId = exAu.Value != null ? exAu.Value.Item2 : string.Empty;
                            elem = (ushort)(exAu.Value != null ? auTrain.AUElement : 0);
                        }
                        else if (node.NodeSNID is LadogaSNID)
                        {
                            var lcdSnid = node.NodeSNID as LadogaSNID;
                            var lcdItem = ladogaSync.FirstOrDefault(s => s.Key.LadogaType == lcdSnid.LadogaType && s.Key.Address == lcdSnid.Address && s.Key.Serial == lcdSnid.Serial);

                            hwType = lcdItem.Value != null ? lcdItem.Value.Item1 : string.Empty;
                            hwId = lcdItem.Value != null ? lcdItem.Value.Item2 : string.Empty;
                            elem = (ushort)(lcdItem.Value != null ? lcdSnid.Element : 0);
                        }
                        else
                        {
                            var suData = suSync.FirstOrDefault(s => s.Key.Serial == node.NodeSNID.Serial && s.Key.NetType == node.NodeSNID.NetType);

                            hwType = suData.Value != null ? suData.Value.Item1 : string.Empty;
                            hwId = suData.Value != null ? suData.Value.Item2 : string.Empty;
                            elem = suData.Value != null ? node.NodeSNID.NetID : (ushort)0;
                        }

                        // Up to four use-case values are copied; missing ones become 0.
                        var prms = new Dictionary<string, object>
                        {
                            { RubiconParams.HW_TYPE, hwType },
                            { RubiconParams.HW_ID, hwId },
                            { RubiconParams.HW_ELEM, elem },
                            { RubiconParams.USE_CASE_0, node.UseCaseData.Count > 0 ? node.UseCaseData[0] : 0 },
                            { RubiconParams.USE_CASE_1, node.UseCaseData.Count > 1 ? node.UseCaseData[1] : 0 },
                            { RubiconParams.USE_CASE_2, node.UseCaseData.Count > 2 ? node.UseCaseData[2] : 0 },
                            { RubiconParams.USE_CASE_3, node.UseCaseData.Count > 3 ? node.UseCaseData[3] : 0 }
                        };

                        if (existedArea == null)
                        {
                            // создать объект
                            var tcoId = newTcIds.Dequeue();
                            tcSync.Add(node.NodeSNID, new Tuple<string, RubiconTCOBase>(tcoId, null));
                            messages.Add(CoreMessageHelper.GetCreateObjectMessage(tcoUsecaseData.Item1, tcoId, areaId, prms));
                        }
                        else
                        {
                            // Matching is by class and hardware reference, not by id, so a TCO
                            // survives a read as long as it points at the same hardware.
                            var tco = existedArea.FindFirstChild<RubiconTCOBase>(ap => tcoUsecaseData.Item2 == ap.GetType() && ap.DrarerexParams.GetParam(RubiconParams.HW_TYPE) == hwType && ap.DrarerexParams.GetParam(RubiconParams.HW_ID) == hwId && ap.DrarerexParams.GetParamAsInt32(RubiconParams.HW_ELEM) == elem, false);

                            if (tco == null)
                            {
                                // создать объект
                                var tcoId = newTcIds.Dequeue();
                                tcSync.Add(node.NodeSNID, new Tuple<string, RubiconTCOBase>(tcoId, null));
                                messages.Add(CoreMessageHelper.GetCreateObjectMessage(tcoUsecaseData.Item1, tcoId, areaId, prms));
                            }
                            else
                            {
                                // обновить параметры объекта
                                usefulTCOIdsList.Add(tco.CoreId);
                                tcSync.Add(node.NodeSNID, new Tuple<string, RubiconTCOBase>(tco.CoreId, tco));
                                messages.Add(CoreMessageHelper.GetUpdateObjectMessage(tcoUsecaseData.Item1, tco.CoreId, prms));
                            }
                        }
                    }

                    // удалить лишние объекты
                    if (existedArea != null)
                    {
                        messages.AddRange(existedArea.FindAllChildren<RubiconTCOBase>(tco => tcoUsecaseData.Item1 == tco.CoreType && !usefulTCOIdsList.Contains(tco.CoreId), false).Select(tco => CoreMessageHelper.GetDeleteObjectMessage(tco.CoreType, tco.CoreId)));
                    }
                }
            }

            return messages;
        }

        internal void AddAnalogTCO(RubiconTCOBase tco, byte variable)
        {

        }

        internal void RemoveAnalogTCO(RubiconTCOBase tco)
        {

        }

        /// <summary>
        /// Handles one answer of the file-write sequence. A null answer returns false, which ends
        /// the poll session. A non-zero return code is reported to the initiator, or to the panel
        /// when there is none, but the sequence goes on. The completion message is sent after the
        /// answer that leaves the queue empty.
        /// </summary>
        private bool processCfgAnswer(TransportReact react, PPKResponse answer)
        {
            if (answer == null)
            {
                return false;
            }

            if (answer.ReturnCode != 0)
            {
                var msg = react.Initiator == null ? new Msg(CoreType, CoreId, "SYSTEM_MESSAGE") : new Msg(react.Initiator.CoreType, react.Initiator.CoreId, "SYSTEM_MESSAGE");

                msg.SetParam("param0", string.Format("Ошибка конфигурации. {0}. {1}", react.CommandDescription, answer.ReturnCode));
                SendMessage(msg);
            }
            else if (!string.IsNullOrWhiteSpace(react.CommandDescription))
            {
                sendSystemMessage(react.CommandDescription);
            }

            if (_sprInProgress && _cfgQueue.Count == 0)
            {
                _sprInProgress = false;
                sendSystemMessage("Конфигурирование завершено успешно");
            }

            return true;
        }

        /// <summary>
        /// Handshake in three steps: SYNC with data derived from the root PIN, then GET_VERSION,
        /// then a clock read. Any missing or failed answer returns false, and poll retries a second
        /// later. A panel type that differs from PPK_TYPE, or a PPK_TYPE of 0, returns null and
        /// ends the session. The InitConnection loop then marks the link lost and retries.
        /// </summary>
        private async Task<bool?> tryTalkWithPPK(IPPKTransport transport)
        {
            var pin = (uint)DrarerexParams.GetParamAsInt32(RubiconParams.ROOT_PIN);

            var handshakeResponce = await transport.DoCommandSync(new PPKRequest(Serial, Commands.SYNC, Utils.CalcHandshakeData(pin, 0)));

            if (handshakeResponce == null || handshakeResponce.ReturnCode != 0)
            {
                return false;
            }

            var versionResponce = await transport.DoCommandSync(new PPKRequest(Serial, Commands.GET_VERSION));

            if (versionResponce == null || versionResponce.ReturnCode != 0)
            {
                return false;
            }

            var dateTimeResponse = await transport.DoCommandSync(new PPKRequest(Serial, Commands.RTC_WORK, new byte[] { 5, 1 }));

            if (dateTimeResponse == null || dateTimeResponse.ReturnCode != 0)
            {
                return false;
            }

            var versionBytes = versionResponce.Data.ToArray();

            // LINK_OK is sent before the type check below; a mismatch then leads to LINK_LOST when
            // the session ends. The version data needs at least 15 bytes for the reads at 0, 4, 8
            // and 13. The clock value starts after the two prefix bytes of the answer.
            doLinkRoutine(true, Utils.TranslatePPKInfo(BitConverter.ToUInt32(versionBytes, 0), BitConverter.ToUInt32(versionBytes, 4), BitConverter.ToUInt32(versionBytes, 8),
                BitConverter.ToUInt16(versionBytes, 13), BitConverter.ToUInt32(dateTimeResponse.Data.Skip(2).ToArray(), 0), out _exactPPKType));

            var expectedPPKType = (PPKTypes)DrarerexParams.GetParamAsInt32(RubiconParams.PPK_TYPE);

            if (expectedPPKType == 0 || expectedPPKType != _exactPPKType)
            {
                sendSystemMessage(string.Format("Версия ППК ({0}) не совпадает с ожидаемой ({1}).", _exactPPKType, expectedPPKType));
                return null;
            }

            // Outside requests are accepted only from this point on.
            TransportReady = true;

            return true;
        }

        /// <summary>
        /// Runs one status pass. It reads the state word and publishes the panel states, then pulls
        /// new statuses when NEW_STATUSES is set. It always asks for states the tree still lacks,
        /// and reads the event log when PROTOCOL is set. Any failed exchange returns false and ends
        /// the session.
        /// </summary>
        private async Task<bool> checkStatesAndEvents(IPPKTransport transport)
        {
            var stateWordResponce = await transport.DoCommandSync(new PPKRequest(Serial, Commands.GET_STATE));

            if (stateWordResponce == null || stateWordResponce.ReturnCode != 0)
            {
                return false;
            }

            checkPPKStates(stateWordResponce.State);

            if ((stateWordResponce.State & StateWord.NEW_STATUSES) == StateWord.NEW_STATUSES)
            {
                if (!await statusProc(transport))
                {
                    return false;
                }
            }

            if (!await checkManualStatesProc(transport))
            {
                return false;
            }

            if ((stateWordResponce.State & StateWord.PROTOCOL) == StateWord.PROTOCOL)
            {
                if (!await eventsProc(transport))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Sends queued work in a fixed order: the whole file-write sequence while one is in
        /// progress, then at most one SU configuration read, then up to ten one-off requests.
        /// Returning false ends the session.
        /// </summary>
        private async Task<bool> doReacts(IPPKTransport transport, CancellationToken token)
        {
            TransportReact reaction;

            if (_sprInProgress)
            {
                while (_cfgQueue.Count > 0)
                {
                    if (!_cfgQueue.TryDequeue(out reaction))
                    {
                        return false;
                    }

                    // Each request is sent with its own ExtenededDelay setting.
                    var response = await transport.DoCommandSync(reaction.Request, reaction.ExtenededDelay);

                    if (!processCfgAnswer(reaction, response))
                    {
                        return false;
                    }

                    reaction = null;
                }
            }

            RubiconSUBase su;

            // A failed SU read is dropped without a message, and the SU is not queued again.
            if (_suToReadCfgQueue.Count > 0 && _suToReadCfgQueue.TryDequeue(out su))
            {
                var cfg = await PPKCfgHelper.ReadSuData(Serial, transport, su.NetID);

                if (cfg != null)
                {
                    su.ProcessReadedCfg(cfg);
                }
            }

            // These are ten tries, not ten requests: an empty queue just runs out the count, so
            // this step never waits.
            for (var i = 0; i < 10; i++)
            {
                if (_reactQueue.Count > 0)
                {
                    if (!_reactQueue.TryDequeue(out reaction))
                    {
                        return true;
                    }

                    var response = await transport.DoCommandSync(reaction.Request, false);

                    // With no answer, the initiator is called with a null response and the session
                    // ends.
                    if (response == null)
                    {
                        if (reaction.Initiator != null)
                        {
                            reaction.Initiator.PreprocessReactAnswer(reaction, response);
                        }

                        return false;
                    }

                    // A clock answer is six bytes: the two prefix bytes, then 32-bit seconds since
                    // Utils.RUBICON_START_TIME.
                    if (response.BaseCommand == Commands.RTC_WORK
                        && response.ReturnCode == 0
                        && response.Data.Count == 6
                        && response.Data[0] == 5
                        && response.Data[1] == 1)
                    {
                        sendSystemMessage(string.Format("Время в ППК: {0}", Utils.RUBICON_START_TIME.AddSeconds(BitConverter.ToUInt32(response.Data.ToArray(), 2))));
                    }
                    else if (response.BaseCommand == Commands.CONTROL && response.ReturnCode == 0 && reaction.Initiator is RubiconTrainBase)
                    {
                        // A successful CONTROL request from a train starts a device search. The
                        // search runs inside this cycle and holds up polling until it finishes.
                        if (!await doTrainDevicesSearch(reaction.Initiator as RubiconTrainBase, transport, token))
                        {
                            return false;
                        }
                    }
                    else if (reaction.Initiator != null)
                    {
                        // When PreprocessReactAnswer returns true the initiator has handled the
                        // answer, so no result message is sent.
                        if (reaction.Initiator != null && reaction.Initiator.PreprocessReactAnswer(reaction, response))
                        {
                            continue;
                        }

                        if (!string.IsNullOrWhiteSpace(reaction.CommandDescription))
                        {
                            var resultMessage = response.ReturnCode == 0 ? string.Format("Команда '{0}' выполнена.", reaction.CommandDescription) : string.Format("Команда '{0}' не выполнена. ({1})", reaction.CommandDescription, response.ReturnCode);
                            reaction.Initiator.SendMessage("SYSTEM_MESSAGE", resultMessage);
                        }
                    }

                    reaction = null;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the flagged configuration work in order: read, ACS file write, configuration write.
        /// A failed read or a failed write returns false and ends the session. A write refused by
        /// writeCfg's own checks does not end it.
        /// </summary>
        private async Task<bool> doCfgAndFilesRoutine(IPPKTransport transport)
        {
            if (_readCfgFlag)
            {
                var cfg = await PPKCfgHelper.Read(Serial, transport, s => sendSystemMessage(s), _exactPPKType);
                // The slot is taken before the null check, so both the failure path and the
                // success path complete the same GetConfig call.
                var pending = _cfg;
                _cfg = null;

                if (cfg == null)
                {
                    sendSystemMessage("Ошибка чтения конфигурации");
                    pending?.TrySetException(new Exception("Ошибка чтения конфигурации"));
                    _readCfgFlag = false;
                    return false;
                }

                _readCfgFlag = false;

                IsTreeReady = true;
                // Tree messages are built on a thread-pool task so the poll loop keeps running.
                // The result is either sent out as messages or handed to the waiting GetConfig.
                // Exceptions there are logged and passed to the waiter, if there is one.
                Task.Run(() =>
                {
                    try
                    {
                        var builtMessages = processReadedConfiguration(cfg);

                        if (pending == null)
                        {
                            builtMessages.ForEach(m => SendMessage(m));
                        }
                        else
                        {
                            pending.TrySetResult(builtMessages);
                        }
                    }
                    catch (Exception ex)
                    {
                        RubiconModule.RLogger.LogError(ex.Message);
                        RubiconModule.RLogger.LogError(ex.StackTrace);
                        pending?.TrySetException(ex);
                    }
                });
            }

            // Asks for the list of files under 0x4000. If the list arrives, beginWriteSpr queues
            // the write sequence, and doReacts starts sending it later in this same cycle.
            if (_requestFilesFlag)
            {
                var filesEnumInfo = await PPKCfgHelper.ReadFilesEnumerateInfo(Serial, 0x4000, transport);

                if (filesEnumInfo != null)
                {
                    beginWriteSpr(filesEnumInfo);
                }

                _requestFilesFlag = false;
            }

            if (_writeCfgFlag)
            {
                var result = await writeCfg(transport);
                _writeCfgFlag = false;

                // A null result keeps the session running; only a false result ends it.
                if (!result.HasValue)
                {
                    sendSystemMessage("Запись конфигурации невозможна.");
                }
                else if (!result.Value)
                {
                    sendSystemMessage("Ошибка записи конфигурации");
                    return false;
                }
                else
                {
                    sendSystemMessage("Конфигурация записана успешно");
                }
            }

            return true;
        }

        /// <summary>
        /// Main loop of the session. Until a handshake succeeds it retries every second; after that
        /// it runs the configuration, status and request steps every 500 ms. A step returning
        /// false, a wrong panel type or any exception ends the loop without rethrowing. work then
        /// disposes the transport, and InitConnection marks the link lost.
        /// </summary>
        private async Task poll(IPPKTransport transport, CancellationToken token)
        {
            bool connected = false;

            try
            {
                while (!token.IsCancellationRequested)
                {
                    if (!connected)
                    {
                        var tPPK = await tryTalkWithPPK(transport);
                        if (!tPPK.HasValue)
                        {
                            return;
                        }
                        if (!tPPK.Value)
                        {
                            await Task.Delay(1000, token);
                            continue;
                        }

                        // A new link discards pending writes and queued requests. _readCfgFlag is
                        // kept, so a GetConfig call still waiting is served on the new link.
                        _sprInProgress = false;
                        _requestFilesFlag = false;
                        _writeCfgFlag = false;

                        _reactQueue = new ConcurrentQueue<TransportReact>();
                        _cfgQueue = new ConcurrentQueue<TransportReact>();

                        connected = true;
                    }

                    // The steps short-circuit: once one fails, the rest are skipped and the
                    // session ends.
                    if (!await doCfgAndFilesRoutine(transport)
                        || !await checkStatesAndEvents(transport)
                        || !await doReacts(transport, token))
                    {
                        return;
                    }

                    await Task.Delay(500, token);
                }
            }
            catch (Exception ex)
            {
                // For a wrapped exception the inner message is traced.
                var msg = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
                Trace.WriteLine(string.Format("axrbc nTransport: work failed: {0}", msg));
            }
        }

        /// <summary>
        /// Maps state-word bits to state names. When none of the three bits is set, the state is
        /// LINK_OK.
        /// </summary>
        private void checkPPKStates(StateWord stateWord)
        {
            var states = new List<string>();

            if ((stateWord & StateWord.MULTI_IP) == StateWord.MULTI_IP)
            {
                states.Add("MULTI_CONNECT");
            }

            if ((stateWord & StateWord.AW_NOT_READY) == StateWord.AW_NOT_READY)
            {
                states.Add("AW_NOT_READY");
            }

            if ((stateWord & StateWord.BOOTLOADER) == StateWord.BOOTLOADER)
            {
                states.Add("BOOTLOADER");
            }

            if (states.Count == 0)
            {
                states.Add("LINK_OK");
            }

            compareAndSendNewStates(states);
        }

        /// <summary>
        /// Asks for the current status of TCOs and areas that have not yet received one. Each item
        /// is 12 bytes: the area SNID then the TCO SNID, or six zeros then the area SNID for an
        /// area itself. The leading count is capped at Utils.PPK_NEW_STATUSES_MAXIMUM, and the list
        /// is cut to match, so items past the cap are left out of this request.
        /// </summary>
        private async Task<bool> checkManualStatesProc(IPPKTransport transport)
        {
            // Area links are left out, as are TCOs whose area has no network id.
            var tcsWithoutStateReceived = FindAllChildren<RubiconTCOBase>(tc => !tc.StatesReceived && tc.TCSNID != null && !(tc is RubiconTCOAreaLink) && tc.GetParent<RubiconArea>().NetID != 0, true);
            var areaWithoutStateReceived = FindAllChildren<RubiconArea>(area => !area.StatesReceived && area.NetID != 0, false);
            var itemCount = tcsWithoutStateReceived.Count + areaWithoutStateReceived.Count;

            if (itemCount == 0)
            {
                return true;
            }

            var bytes = new List<byte> { (byte)Math.Min(Utils.PPK_NEW_STATUSES_MAXIMUM, itemCount) };

            bytes.AddRange(tcsWithoutStateReceived.SelectMany(tco => tco.GetParent<RubiconArea>().AreaSNID.GetBytes(true).Concat(tco.TCSNID.GetBytes(true))));

            foreach (var area in areaWithoutStateReceived)
            {
                var bytesArea = area.AreaSNID.GetBytes(true);

                bytes.AddRange(Enumerable.Repeat((byte)0, 6));
                bytes.AddRange(bytesArea);
            }

            // For example, with 3 items under the cap the request is 1 + 3 × 12 = 37 bytes.
            var statusesAnswer = await transport.DoCommandSync(new PPKRequest(Serial, Commands.GET_STATUS, bytes.Take(bytes[0] * 12 + 1)));

            if (statusesAnswer == null || statusesAnswer.Data.Count < 1 || statusesAnswer.ReturnCode != 0)
            {
                return false;
            }

            // The answer must be a count byte followed by exactly that many status records; any
            // other length fails the session.
            if (statusesAnswer.Data[0] * RubiconStatus.STRUCT_SIZE != statusesAnswer.Data.Count - 1)
            {
                return false;
            }

            // These statuses are applied with isForce set, unlike those from statusProc.
            Enumerable.Range(0, statusesAnswer.Data[0]).ToList().ForEach(i => preprocessStatus(statusesAnswer.Data.GetRange(1 + i * RubiconStatus.STRUCT_SIZE, RubiconStatus.STRUCT_SIZE), true));

            return true;
        }

        /// <summary>
        /// Routes one status. A status whose source is an area goes to that area and to every area
        /// link, at any depth, that points at it. Any other status goes to the TCO with the same
        /// SNID inside the status's area. Statuses that match nothing are only traced.
        /// </summary>
        private void preprocessStatus(RubiconStatus status, bool isForce)
        {
            Trace.WriteLine(string.Format("axrbc {0}", status.ToString()));

            if (status.Source != null && status.Source.SystemType == SystemSNIDTypes.AREAS)
            {
                var area = FindFirstChild<RubiconArea>(c => c.AreaSNID.NetID == status.Source.NetID, false);

                if (area != null)
                {
                    area.PorcessStatus(status, isForce);

                    FindAllChildren<RubiconTCOAreaLink>(tco => tco.TCSNID != null && tco.TCSNID.NetID == status.Source.NetID, true).ForEach(al => al.ProcessStatus(status));
                }
                else
                {
                    Trace.WriteLine(string.Format("axrbc status: failed to find ppk area {0}", status.Area));
                }
            }
            else
            {
                var area = FindFirstChild<RubiconArea>(a => a.NetID == status.Area.NetID, false);

                if (area != null)
                {
                    var tco = area.FindFirstChild<RubiconTCOBase>(tco => tco.TCSNID != null && tco.TCSNID.IsEqual(status.Source.Serial, status.Source.NetType, status.Source.NetID), false);

                    if (tco != null)
                    {
                        tco.ProcessStatus(status);
                    }
                    else
                    {
                        Trace.WriteLine(string.Format("axrbc status: failed to find tco {0} of area {1}", status.Source, status.Area));
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("axrbc status: failed to find area for {0}", status.Area));
                }
            }
        }

        private void preprocessStatus(List<byte> statusRawData, bool isForce)
        {
            preprocessStatus(new RubiconStatus(statusRawData), isForce);
        }

        /// <summary>
        /// Runs after a train accepted a CONTROL request. It first waits up to 3 seconds, checking
        /// every 200 ms, for the SERIAL_SEARCH_RUNNING bit; if the bit never appears, the train
        /// gets a null result and polling goes on. It then pages through the found devices with
        /// AS_REQUEST until ENDOFOBJECTLIST and passes the whole list to CheckFoundAUDevices. A
        /// missing or malformed page gives the train null and ends the session.
        /// </summary>
        private async Task<bool> doTrainDevicesSearch(RubiconTrainBase sourceTrain, IPPKTransport transport, CancellationToken token)
        {
            var startTicks = Environment.TickCount;

            while (!token.IsCancellationRequested)
            {
                if (Environment.TickCount - startTicks >= 3000)
                {
                    sourceTrain.CheckFoundAUDevices(null);
                    return true;
                }

                var stateWordResponce = await transport.DoCommandSync(new PPKRequest(Serial, Commands.GET_STATE));

                if (stateWordResponce == null || stateWordResponce.ReturnCode != 0)
                {
                    return false;
                }

                if ((stateWordResponce.State & StateWord.SERIAL_SEARCH_RUNNING) == StateWord.SERIAL_SEARCH_RUNNING)
                {
                    break;
                }

                await Task.Delay(200, token);
            }

            SendMessage(new Msg(sourceTrain.CoreType, sourceTrain.CoreId, "SYSTEM_MESSAGE", "param0<Начало поиска адресных устройств...>"));
            Trace.WriteLine("axrbc: AU search. Start.");

            // The first page is requested with UInt32.MaxValue. Each later page is requested with
            // the full first four bytes of the last device received.
            var lastSerial = UInt32.MaxValue;
            var foundAUs = new List<AUData>();

            while (!token.IsCancellationRequested)
            {
                var request = await transport.DoCommandSync(new PPKRequest(Serial, Commands.AS_REQUEST, BitConverter.GetBytes(lastSerial)));

                if (request == null)
                {
                    sourceTrain.CheckFoundAUDevices(null);
                    return false;
                }

                if (request.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
                {
                    sourceTrain.CheckFoundAUDevices(foundAUs);
                    Trace.WriteLine("axrbc: AU search. End.");
                    return true;
                }

                if (request.ReturnCode != 0 || request.Data.Count < 1)
                {
                    sourceTrain.CheckFoundAUDevices(null);
                    return false;
                }

                var count = request.Data.First();

                if (count * SNID.RAW_LENGTH + 1 != request.Data.Count)
                {
                    sourceTrain.CheckFoundAUDevices(null);
                    return false;
                }

                for (var i = 0; i < count; i++)
                {
                    var device = request.Data.GetRange(1 + i * SNID.RAW_LENGTH, SNID.RAW_LENGTH).ToArray();
                    var au2Info = BitConverter.ToUInt16(device, 4);

                    // Record layout: bytes 0 to 3 hold the serial in their low 24 bits and byte 3
                    // holds the type. The 16-bit value at 4 holds the line in its top four bits,
                    // the address in bits 4 to 11 and the element in bits 0 to 3. For 0xA123 that
                    // is train A, address 0x12 (18), element 3. Any top nibble other than 0xA
                    // means train B.
                    foundAUs.Add(new AUData((au2Info & 0xF000) == 0xA000 ? TrainSNID.Trains.A : TrainSNID.Trains.B, (AUTypes)device[3], BitConverter.ToUInt32(device, 0) & 0xFFFFFF, (byte)((au2Info >> 4) & 0xFF), (byte)(au2Info & 0x0F)));
                    Trace.WriteLine("axrbc: AU search. Element: " + foundAUs.Last().ToString());

                    lastSerial = BitConverter.ToUInt32(device.Take(4).ToArray(), 0);
                }

                await Task.Delay(500, token);
            };

            // Reached only on cancellation; the train then gets a null result.
            sourceTrain.CheckFoundAUDevices(null);
            return true;
        }

        /// <summary>
        /// Drains new statuses page by page. Each answer starts with the number to send in the next
        /// request and a record count, followed by exactly that many records; at least one record
        /// is required. Returns true on NONEWPROTOCOLRECORDS or ENDOFOBJECTLIST, and false on no
        /// answer or a malformed page.
        /// </summary>
        private async Task<bool> statusProc(IPPKTransport transport)
        {
            byte lastNum = 0, count;

            while (true)
            {
                var statusesAnswer = await transport.DoCommandSync(new PPKRequest(Serial, Commands.NEW_STATUS, new byte[] { lastNum }));

                if (statusesAnswer == null)
                {
                    return false;
                }

                if (statusesAnswer.ReturnCode == ReturnCodes.NONEWPROTOCOLRECORDS
                    || statusesAnswer.ReturnCode == ReturnCodes.ENDOFOBJECTLIST)
                {
                    return true;
                }

                // With a count of 2, the data must be exactly 2 + 2 × STRUCT_SIZE bytes long.
                if (statusesAnswer.ReturnCode != 0
                    || statusesAnswer.Data.Count < 2 + RubiconStatus.STRUCT_SIZE
                    || (statusesAnswer.Data.Count - 2) / RubiconStatus.STRUCT_SIZE != statusesAnswer.Data[1]
                    || (statusesAnswer.Data.Count - 2) % RubiconStatus.STRUCT_SIZE != 0)
                {
                    return false;
                }

                lastNum = statusesAnswer.Data[0];
                count = statusesAnswer.Data[1];

                Enumerable.Range(0, count).ToList().ForEach(i => preprocessStatus(statusesAnswer.Data.GetRange(2 + i * RubiconStatus.STRUCT_SIZE, RubiconStatus.STRUCT_SIZE), false));
            }
        }

        /// <summary>
        /// Maps an event's source or destination SNID to a tree object. Null gives null, while
        /// SNID.Empty and the console types give the panel. Areas and scripts are found by network
        /// id, SUs by type and serial, and the remaining listed types by a recursive TCO search.
        /// Unlisted types give null.
        /// </summary>
        private RubiconTreeBase findObject(SNID snid)
        {
            if (snid == null)
            {
                return null;
            }

            if (snid == SNID.Empty)
            {
                return this;
            }

            switch (snid.SystemType)
            {
                case SystemSNIDTypes.AREAS:
                    return FindFirstChild<RubiconArea>(c => c.NetID == snid.NetID, false);
                case SystemSNIDTypes.NDS:
                    return FindFirstChild<RubiconSUBase>(c => c.SUType == snid.NetType && c.Serial == snid.Serial, false);
                case SystemSNIDTypes.CONSOLE:
                case SystemSNIDTypes.CONSOLE_WEB:
                    return this;
                case SystemSNIDTypes.UPS:
                case SystemSNIDTypes.INPUT_TAMPER:
                case SystemSNIDTypes.LED:
                case SystemSNIDTypes.RELAYS:
                case SystemSNIDTypes.OUTS:
                case SystemSNIDTypes.PCN:
                case SystemSNIDTypes.READER:
                case SystemSNIDTypes.ADDR_DEVICES_P2:
                case SystemSNIDTypes.IN:
                case SystemSNIDTypes.ACCESS_POINTS:
                case SystemSNIDTypes.DIRECTION:
                case SystemSNIDTypes.BUTTONS:
                case SystemSNIDTypes.RIELTA_WIRELESS:
                    return FindFirstChild<RubiconTCOBase>(tco => tco.TCSNID != null && tco.TCSNID.IsEqual(snid.Serial, snid.NetType, snid.NetID), true);
                case SystemSNIDTypes.SCRIPT:
                    return FindFirstChild<RubiconScript>(c => c.NetID == snid.NetID, false);
            }

            return null;
        }

        /// <summary>
        /// Reads the event log from the stored index onward, one record per request, until the
        /// panel reports no new records. Each record becomes a message whose action is PRCEV plus a
        /// custom code, STATUS_CHANGED for code 0, or EVENT plus the code, written as four hex
        /// digits; code 0x1A gives EVENT001A. The index is saved after every record, so an
        /// interrupted read resumes after the last record handled.
        /// </summary>
        private async Task<bool> eventsProc(IPPKTransport transport)
        {
            uint eventIndex = (uint)await _registry.GetLastEventNum();

            do
            {
                var eventResponse = await transport.DoCommandSync(new PPKRequest(Serial, Commands.GET_EVENTS, BitConverter.GetBytes(eventIndex)));

                if (eventResponse == null)
                {
                    return false;
                }

                // When nothing is new, the answer carries the index to keep, which is saved before
                // returning.
                if (eventResponse.ReturnCode == ReturnCodes.NONEWPROTOCOLRECORDS)
                {
                    await _registry.SetLastEventNum((int)BitConverter.ToUInt32(eventResponse.Data.ToArray(), 0));
                    return true;
                }

                if (eventResponse.ReturnCode != 0)
                {
                    return false;
                }

                RubiconEvent eventRecord;

                if (!RubiconEvent.TryParse(eventResponse.Data, out eventRecord))
                {
                    return false;
                }

                Trace.WriteLine("Event: " + eventRecord.ToString());

                var prepearedMessage = new Msg(CoreType, CoreId, string.Empty);

                if (eventRecord.CustomEventCode != null && eventRecord.CustomEventCode != EventCodes.NOT_USED)
                {
                    prepearedMessage.Action = string.Format("PRCEV{0:X4}", (ushort)eventRecord.CustomEventCode.Value);
                }
                else
                {
                    if (eventRecord.EventCode == 0)
                    {
                        prepearedMessage.Action = "STATUS_CHANGED";
                    }
                    else
                    {
                        prepearedMessage.Action = string.Format("EVENT{0:X4}", eventRecord.EventCode);
                    }
                }

                prepearedMessage.SetParam("date", eventRecord.EventDateTime.ToString("dd-MM-yy"));
                prepearedMessage.SetParam("time", eventRecord.EventDateTime.ToString("HH:mm:ss"));

                dralaria.brivirio.module.services.User user = null;
                string userText = string.Empty;

                // For non-zero codes the user field names a user. 0xFFFF means no user, and 0
                // gives a fixed label. Any other value is looked up by its decimal text in the
                // SprParser user table, and a found user's Id goes into param1.
                if (eventRecord.EventCode != 0 && eventRecord.StatusOrUser != 0xFFFF)
                {
                    if (eventRecord.StatusOrUser == 0)
                    {
                        userText = "*Администратор*";
                    }
                    else if (brivirio.module.services.SprParser.Get().IntellectUsers.TryGetValue(eventRecord.StatusOrUser.ToString(), out user))
                    {
                        prepearedMessage.SetParam("param1", user.Id);
                        userText = string.Format("{0} {1} {2}", user.Name, user.ExtendedParams["surname"], user.ExtendedParams["patronymic"]);
                    }
                    else
                    {
                        userText = string.Format("*ID не найден в БД ({0})*", eventRecord.StatusOrUser);
                    }
                }

                eventIndex = eventRecord.EventIndex;
                await _registry.SetLastEventNum((int)eventIndex);

                // An unknown source falls back to the panel, so every parsed event reaches
                // ProcessEvent. The destination may stay null.
                var source = findObject(eventRecord.Source);
                var destination = findObject(eventRecord.Destination);

                if (source == null)
                {
                    source = this;
                }

                prepearedMessage.SourceType = source.CoreType;
                prepearedMessage.SourceId = source.CoreId;

                source.ProcessEvent(eventRecord, destination, prepearedMessage, userText, user);
            }
            while (true);
        }

        /// <summary>
        /// Encodes a time zone as the interval count, the name length, the intervals, and then the
        /// name in code page 1251. Only numbers 1 to 254 are accepted. Each interval is two 16-bit
        /// minute counts and a kind byte, and an interval whose Day bits hit both masks yields two
        /// entries. For 08:00 to 17:00 under the 0x1F mask, the entry is 480, 1020, 1.
        /// </summary>
        private bool tryGetTimezoneData(brivirio.module.services.Timezone tz, out List<byte> data)
        {
            data = new List<byte>() { 0 };

            if (tz.Number == 0 || tz.Number >= 0xFF)
            {
                return false;
            }

            var tzName = string.Format("Intellect TZ ({0})", tz.Number);
            data.Add((byte)tzName.Length);

            byte n = 0;

            foreach (var interval in tz.Intervals)
            {
                if ((interval.Day & 0x1F) != 0)
                {
                    data.AddRange(BitConverter.GetBytes((ushort)interval.BeginTime.TimeOfDay.TotalMinutes));
                    data.AddRange(BitConverter.GetBytes((ushort)interval.EndTime.TimeOfDay.TotalMinutes));
                    data.Add(1);
                    n++;
                }

                if ((interval.Day & 0x60) != 0)
                {
                    data.AddRange(BitConverter.GetBytes((ushort)interval.BeginTime.TimeOfDay.TotalMinutes));
                    data.AddRange(BitConverter.GetBytes((ushort)interval.EndTime.TimeOfDay.TotalMinutes));
                    data.Add(2);
                    n++;
                }
            }

            // The count is patched in at the front once all intervals are known.
            data[0] = n;
            data.AddRange(Encoding.GetEncoding(1251).GetBytes(tzName));

            return true;
        }

        /// <summary>
        /// Encodes an access level as a 16-bit entry count, the name length, a flag byte, the
        /// entries, and then the name. Only levels 1 to 254 are accepted. Entries come from the
        /// level's AXRBC_RULE access points that name one of this panel's direct rule children and
        /// whose time zone is not -2 and not above 0xFE. Each entry is a 16-bit area id, the rule
        /// flags masked to seven bits, and the time zone, with -1 written as 0.
        /// </summary>
        private bool tryGetAccessLevelData(brivirio.module.services.Level level, out List<byte> data)
        {
            data = new List<byte>();

            if (level.Number == 0 || level.Number >= 0xFF)
            {
                return false;
            }

            var ruleList = FindAllChildren<RubiconRule>(r => true, false);
            var areaList = FindAllChildren<RubiconArea>(a => true, false);

            int n = 0;
            int nn = 0;
            string areaString;

            foreach (var ap in level.AccessPoints.Where(ap => ap.Type == "AXRBC_RULE" && ap.TimeZone != -2 && (ap.TimeZone == -1 || ap.TimeZone <= 0xFE)))
            {
                var rule = ruleList.FirstOrDefault(r => r.CoreId == ap.Id);

                if (rule != null)
                {
                    areaString = rule.DrarerexParams.GetParam(RubiconParams.RULE_AREA);

                    ushort areaId;

                    // A rule with no area uses 0x4000. A named area must exist and have a network
                    // id from 0x4001 to 0x4FFF, or the entry is skipped.
                    if (String.IsNullOrWhiteSpace(areaString))
                    {
                        areaId = 0x4000;
                    }
                    else
                    {
                        var area = areaList.FirstOrDefault(r => r.CoreId == areaString);

                        if (area == null || area.NetID == 0x4000 || area.NetID > 0x4FFF)
                        {
                            continue;
                        }

                        areaId = area.NetID;
                    }

                    data.AddRange(BitConverter.GetBytes(areaId));
                    data.Add((byte)(rule.DrarerexParams.GetParamAsInt32(RubiconParams.RULE_FLAGS) & 0x7F));
                    data.Add((byte)(ap.TimeZone == -1 ? 0 : ap.TimeZone));

                    n++;

                    if (!ap.NotDownload)
                    {
                        nn++;
                    }
                }
            }

            var levelName = string.Format("Intellect AL ({0})", level.Number);
            data.AddRange(Encoding.GetEncoding(1251).GetBytes(levelName));

            // The header is inserted at the front in reverse order. The flag byte is 1 only when
            // there is at least one entry and every entry may be downloaded. Two downloadable
            // entries give 1; if one of them is marked NotDownload, the byte is 0.
            data.Insert(0, (byte)(n == 0 || nn != n ? 0 : 1));
            data.Insert(0, (byte)levelName.Length);
            data.InsertRange(0, BitConverter.GetBytes((ushort)n));

            return true;
        }

        /// <summary>
        /// Appends one user record and returns true, or traces why the user is skipped and returns
        /// false without writing anything. A user is skipped for any of these: an id outside 1 to
        /// 65534, an expiry in the past, a start in the future, being blocked, no levels or a first
        /// level of -2, no usable card or PIN, or no level tied to this panel's rules.
        /// </summary>
        private bool tryAppendUserData(brivirio.module.services.User user, List<byte> destination)
        {
            ushort id;

            if (!UInt16.TryParse(user.Id, out id) || id == 0 || id == 0xFFFF)
            {
                Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip (ID not numeric or > 65534).", user.Id));
            }
            else if (user.Expired != null && user.Expired < DateTime.Now)
            {
                Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as expired.", user.Id));
            }
            else if (user.Begin != null && user.Begin > DateTime.Now)
            {
                Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as 'not started'.", user.Id));
            }
            else if (user.IsBlocked)
            {
                Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as blocked.", user.Id));
            }
            else if (!user.LevelList.Any() || user.LevelList.First() == -2)
            {
                Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as 'Never AL'.", user.Id));
            }
            else
            {
                // The record is: length, 16-bit id, 16-bit flags, levels, PIN, card, phone data,
                // name; the length starts at 5 for the first three fields. Flags start at 0x4000
                // and gain 0x20 for a card, 0x8 for a PIN, the level count in the low three bits,
                // 0x40 for the name, 0x100 and 0x8000 from the extended parameters, and 0x80 for a
                // phone.
                var length = 5;
                ushort flags = 0x4000;

                List<byte> cardIdBytes = new List<byte>();

                foreach (var c in user.Cards)
                {
                    ushort irCode;
                    byte irFacility;

                    // Only the first card with a 16-bit code and a one-byte facility is used,
                    // written as code low byte, code high byte, facility.
                    if (!string.IsNullOrWhiteSpace(c.Code) && !string.IsNullOrWhiteSpace(c.Facility) && UInt16.TryParse(c.Code, out irCode) && Byte.TryParse(c.Facility, out irFacility))
                    {
                        cardIdBytes = new List<byte> { (byte)(irCode & 0xFF), (byte)((irCode >> 8) & 0xFF), irFacility };

                        length += 3;
                        flags |= 0x20;
                        break;
                    }
                }

                var pinIdBytes = new List<byte>();

                uint pinCode;
                // A PIN from 1 to 999999999 is written as four bytes.
                if (!string.IsNullOrWhiteSpace(user.PinCode) && UInt32.TryParse(user.PinCode, out pinCode) && pinCode != 0 && pinCode <= 999999999)
                {
                    pinIdBytes = BitConverter.GetBytes(pinCode).ToList();

                    length += 4;
                    flags |= 0x8;
                }

                if (cardIdBytes.Count == 0 && pinIdBytes.Count == 0)
                {
                    Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as 'no valid identificators'.", user.Id));
                    return false;
                }

                var levelsBytes = new List<byte>();

                // A first level of -1 is written as the single level 0. Otherwise up to seven
                // levels numbered 255 or less are kept, and only those that have an AXRBC_RULE
                // access point naming a direct rule child of this panel.
                if (user.LevelList.First() == -1)
                {
                    levelsBytes.Add(0);
                }
                else
                {
                    var customLevels = user.LevelList.Where(l => l <= 255).Select(l => (byte)l).ToList();
                    var ownRuleIds = FindAllChildren<RubiconRule>(false).Select(r => r.CoreId).ToList();

                    levelsBytes.AddRange(brivirio.module.services.SprParser.Get().IntellectLevels.Values
                        .Where(l => l.Number <= 255)
                        .Where(l => customLevels.Contains((byte)l.Number))
                        .Where(l => l.AccessPoints.Any(ap => ap.Type == "AXRBC_RULE" && ownRuleIds.Contains(ap.Id)))
                        .Select(l => (byte)l.Number)
                        .Take(7));

                    if (levelsBytes.Count <= 0)
                    {
                        Trace.WriteLine(string.Format("axrbc: Spr full. User {0}. Skip as 'no useful levels'.", user.Id));
                        return false;
                    }
                }

                length += levelsBytes.Count;

                flags |= (ushort)(levelsBytes.Count & 7);

                // The name is cut to 20 characters before encoding.
                var nameBytes = Encoding.GetEncoding(1251).GetBytes(user.Name.Length >= 20 ? user.Name.Substring(0, 20) : user.Name);
                flags |= 0x40;

                if (user.ExtendedParams[RubiconParams.EX_GUARD] == "1" || user.ExtendedParams[RubiconParams.EX_GUARD] == "-1")
                {
                    flags |= 0x100;
                }

                if (user.ExtendedParams[RubiconParams.EX_CAN_LOGIN] == "1" || user.ExtendedParams[RubiconParams.EX_CAN_LOGIN] == "-1")
                {
                    flags |= 0x8000;
                }

                // A work phone adds a 16-bit filter value, which is 0x07 when EX_FILTERS does not
                // parse, followed by the phone bytes.
                var phoneData = new List<byte>();
                var workNumber = user.ExtendedParams["teleph_work"];

                if (!string.IsNullOrWhiteSpace(workNumber))
                {
                    flags |= 0x80;
                    phoneData = Utils.GetPhoneNumberBytes(workNumber);

                    ushort phoneFilters;

                    if (!UInt16.TryParse(user.ExtendedParams[RubiconParams.EX_FILTERS], out phoneFilters))
                    {
                        phoneFilters = 0x07;
                    }

                    phoneData.InsertRange(0, BitConverter.GetBytes(phoneFilters));
                    length += phoneData.Count;
                }

                length += nameBytes.Length;

                // Worked example: a user with a PIN, one level and a five-letter name has length 5
                // + 4 + 1 + 5 = 15 and flags 0x4000 | 0x8 | 1 | 0x40 = 0x4049. Only the low byte
                // of the length is written.
                destination.Add((byte)(length & 0xFF));
                destination.AddRange(BitConverter.GetBytes(id));
                destination.AddRange(BitConverter.GetBytes(flags));
                destination.AddRange(levelsBytes);
                destination.AddRange(pinIdBytes);
                destination.AddRange(cardIdBytes);
                destination.AddRange(phoneData);
                destination.AddRange(nameBytes);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the user file from users with a numeric id from 1 to 65534, sorted by id, each
        /// appended by tryAppendUserData. usersCount and the highest id count only users actually
        /// written. The highest id and a 16-bit zero are placed in front, and the data is split
        /// into write requests for file 0x1040.
        /// </summary>
        private List<PPKRequest> createWriteAllUsersReacts(out uint usersCount)
        {
            var bytes = new List<byte>();

            var spr = brivirio.module.services.SprParser.Get();

            var users = new List<Tuple<ushort, brivirio.module.services.User>>();
            ushort maxUserId;

            foreach (var u in spr.IntellectUsers.Values)
            {
                ushort id;

                if (UInt16.TryParse(u.Id, out id) && id != 0 && id != 65535)
                {
                    users.Add(new Tuple<ushort, brivirio.module.services.User>(id, u));
                }
            }

            users.Sort(new Comparison<Tuple<ushort, brivirio.module.services.User>>((o1, o2) => o1.Item1.CompareTo(o2.Item1)));

            maxUserId = 0;
            usersCount = 0;

            foreach (var i in users)
            {
                if (tryAppendUserData(i.Item2, bytes))
                {
                    usersCount++;
                    maxUserId = Math.Max(i.Item1, maxUserId);
                }
            }

            // The two values are inserted in reverse, so the highest id ends up first.
            bytes.InsertRange(0, BitConverter.GetBytes((ushort)0));
            bytes.InsertRange(0, BitConverter.GetBytes(maxUserId));

            return Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, 0x1040, 0xFFFF, 3, bytes);
        }

        /// <summary>
        /// Queues the complete ACS write as one ordered sequence. It writes the base file 0x6200
        /// and every time zone file, and deletes time zone files the panel lists but the tree no
        /// longer has. The same is done for the base file 0x6000 and the access levels, and the
        /// user file comes last. The write is refused while another sequence or a configuration
        /// read is pending.
        /// </summary>
        private void beginWriteSpr(List<PPKCfgHelper.FileEnumInfo> filesInfoList)
        {
            if (_sprInProgress || _readCfgFlag)
            {
                sendSystemMessage("Действие отклонено. Предыдущее конфигурирование не завершено.");
                return;
            }

            var cfgSequence = new List<TransportReact>();

            #region Коннект
            {
                // Fixed content written to the base time zone file before the numbered ones.
                var tzAppendRequests = Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, 0x6200, 0xFFFF, 1,
                    new List<byte> { 12, // Кол-во файлов
                        0x00, 0x01, 0x01, 0x01, 0x01, 0x01, 0x02, 0x02,
                        0x21, 0x00, 0x02,
                        0x22, 0x00, 0x02,
                        0x23, 0x00, 0x02,
                        0x24, 0x00, 0x02,

                        0x25, 0x00, 0x02,
                        0x27, 0x00, 0x02,
                        0x57, 0x00, 0x02,
                        0x68, 0x00, 0x02,

                        0xA1, 0x00, 0x02,
                        0xA9, 0x00, 0x02,
                        0xCC, 0x00, 0x02,
                        0x64, 0x01, 0x02 }); // контакты состояния
                cfgSequence.AddRange(tzAppendRequests.Select(r => new TransportReact(this, r, false)));
            }
            #endregion

            #region Рассписания
            var tzIds = new List<ushort>();

            foreach (var tz in brivirio.module.services.SprParser.Get().IntellectTimeZones.Values)
            {
                List<byte> tzData;

                if (!tryGetTimezoneData(tz, out tzData))
                {
                    continue;
                }

                // Time zone n is written to file 0x6200 | n, so zone 5 goes to 0x6205.
                tzIds.Add((ushort)(0x6200 | tz.Number));

                cfgSequence.AddRange(Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, tzIds.Last(), 0xFFFF, 1, tzData).Select(r => new TransportReact(this, r, false)));
            }

            // Files strictly between 0x6200 and 0x62FF that were not written are deleted, so a
            // 0x6207 left on the panel is removed once zone 7 is gone. The base file itself falls
            // outside this range.
            cfgSequence.AddRange(filesInfoList.Where(i => i.FileID > 0x6200 && i.FileID < 0x62FF).Select(i => i.FileID).Except(tzIds).Select(tzFId => new TransportReact(this, Utils.GetDeleteFileRequest(Serial, tzFId), false)));
            // The last request carries the description that is reported when its answer arrives.
            cfgSequence.Last().CommandDescription = "Окончание записи расписаний";
            #endregion

            #region Уровни доступа
            var alSeq = new List<TransportReact>();

            // The access level section starts with its fixed base file 0x6000.
            alSeq.AddRange(Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, 0x6000, 0xFFFF, 1,
                new List<byte> { 0, 0, 0x0F, 0x00, 0xD3, 0xC4, 0x20, 0xEF, 0xEE, 0x20, 0xF3, 0xEC, 0xEE, 0xEB, 0xF7, 0xE0, 0xED, 0xE8, 0xFE }).Select(r => new TransportReact(this, r, false)));

            var alIds = new List<ushort>();

            foreach (var al in brivirio.module.services.SprParser.Get().IntellectLevels.Values)
            {
                List<byte> alData;

                if (!tryGetAccessLevelData(al, out alData))
                {
                    continue;
                }

                alIds.Add((ushort)(0x6000 | al.Number));

                alSeq.AddRange(Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, alIds.Last(), 0xFFFF, 1, alData).Select(r => new TransportReact(this, r, false)));
            }

            alSeq.AddRange(filesInfoList.Where(i => i.FileID > 0x6000 && i.FileID < 0x60FF).Select(i => i.FileID).Except(alIds).Select(alFId => new TransportReact(this, Utils.GetDeleteFileRequest(Serial, alFId), false)));
            alSeq.Last().CommandDescription = "Окончание записи уровней доступа";
            cfgSequence.AddRange(alSeq);
            #endregion

            #region Пользователи
            uint databaseCount;
            createWriteAllUsersReacts(out databaseCount);

            var reactUsers = new List<TransportReact>();

            // User requests are created with the last constructor flag set, unlike the rest of the
            // sequence. The first one carries the user count for its report.
            reactUsers.AddRange(createWriteAllUsersReacts(out databaseCount).Select(p => new TransportReact(this, p, true)).ToList());

            if (reactUsers.Count > 0)
            {
                reactUsers.First().CommandDescription = string.Format("Начало записи пользователей. Всего: {0}", databaseCount);
            }

            cfgSequence.AddRange(reactUsers);
            #endregion

            // Both the queue and the flag are set on the poll loop itself, so doReacts picks up
            // the new sequence later in the same cycle.
            _cfgQueue = new ConcurrentQueue<TransportReact>(cfgSequence);
            _sprInProgress = true;
        }

        /// <summary>
        /// Pushes a single user change to the panel when the link is up and the root's
        /// ACSDynamicFlag is set. A new or still-valid user is sent as USER with a leading 2
        /// followed by the record. A removed user, or one that no longer qualifies, is deleted with
        /// a leading 3 and the 16-bit id, but only if its old record would have been written.
        /// </summary>
        private void onUserDynamic(object sender, brivirio.module.services.DynamicArgs<brivirio.module.services.User> e)
        {
            if (!TransportReady || !GetParent<RubiconRoot>().ACSDynamicFlag)
            {
                return;
            }

            var bytes = new List<byte>();

            if (e.ObjNew != null && e.ObjOld == null)
            {
                if (tryAppendUserData(e.ObjNew, bytes))
                {
                    bytes.Insert(0, 2);
                    _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.USER, bytes.ToArray()), "Динамическое создание пользователя", false));
                }
            }
            else if (e.ObjNew != null && e.ObjOld != null)
            {
                if (tryAppendUserData(e.ObjNew, bytes))
                {
                    bytes.Insert(0, 2);
                    _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.USER, bytes.ToArray()), "Динамическое обновление пользователя", false));
                }
                else if (tryAppendUserData(e.ObjOld, bytes))
                {
                    // The failed attempt for the new data wrote nothing, so the old record only
                    // serves as a test and the list is rebuilt for the delete.
                    bytes = new List<byte> { 3 };
                    bytes.AddRange(BitConverter.GetBytes(UInt16.Parse(e.ObjOld.Id)));

                    _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.USER, bytes.ToArray()), "Динамическое удаление пользователя", false));
                }
            }
            else if (e.ObjNew == null && e.ObjOld != null)
            {
                if (tryAppendUserData(e.ObjOld, bytes))
                {
                    bytes = new List<byte> { 3 };
                    bytes.AddRange(BitConverter.GetBytes(UInt16.Parse(e.ObjOld.Id)));

                    _reactQueue.Enqueue(new TransportReact(this, new PPKRequest(Serial, Commands.USER, bytes.ToArray()), "Динамическое удаление пользователя", false));
                }
            }
        }

        /// <summary>
        /// Rewrites file 0x6200 | n for a new or changed time zone, or deletes it for a removed
        /// one, with the same gating as user changes. A zone numbered 0 or 255 and above is not
        /// written.
        /// </summary>
        private void onTimeZoneDynamic(object sender, brivirio.module.services.DynamicArgs<brivirio.module.services.Timezone> e)
        {
            if (!TransportReady || !GetParent<RubiconRoot>().ACSDynamicFlag)
            {
                return;
            }

            if (e.ObjNew != null)
            {
                List<byte> tzData;

                if (tryGetTimezoneData(e.ObjNew, out tzData))
                {
                    var reacts = Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, (ushort)(0x6200 | e.ObjNew.Number), 0xFFFF, 1, tzData).Select(p => new TransportReact(this, p, false)).ToList();
                    reacts.Last().CommandDescription = "Динамическое создание/изменение расписания";

                    reacts.ForEach(r => _reactQueue.Enqueue(r));
                }
            }
            else if (e.ObjOld != null)
            {
                _reactQueue.Enqueue(new TransportReact(this, Utils.GetDeleteFileRequest(Serial, (ushort)(0x6200 | e.ObjOld.Number)), "Динамическое удаление расписания", false));
            }
        }

        /// <summary>
        /// Works like the time zone handler but for access levels, using file 0x6000 | n.
        /// </summary>
        private void onLevelDynamic(object sender, brivirio.module.services.DynamicArgs<brivirio.module.services.Level> e)
        {
            if (!TransportReady || !GetParent<RubiconRoot>().ACSDynamicFlag)
            {
                return;
            }

            if (e.ObjNew != null)
            {
                List<byte> alData;

                if (tryGetAccessLevelData(e.ObjNew, out alData))
                {
                    var reacts = Utils.GetWriteFileRequests(Serial, RbcFileHeaderSizes.PC, RbcFileTypes.FILE_TYPE_BIN, (ushort)(0x6000 | e.ObjNew.Number), 0xFFFF, 1, alData).Select(p => new TransportReact(this, p, false)).ToList();
                    reacts.Last().CommandDescription = "Динамическое создание/изменение уровня доступа";

                    reacts.ForEach(r => _reactQueue.Enqueue(r));
                }
            }
            else if (e.ObjOld != null)
            {
                _reactQueue.Enqueue(new TransportReact(this, Utils.GetDeleteFileRequest(Serial, (ushort)(0x6000 | e.ObjOld.Number)), "Динамическое удаление уровня доступа", false));
            }
        }
    }
}
