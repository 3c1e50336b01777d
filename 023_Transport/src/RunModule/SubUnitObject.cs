/*
 * Base for schema-driven sub-units that turn device packets and logged events into core messages,
 * and turn REACT actions into outgoing commands. onInit must run first. It finds the unit's schema
 * entry by UnitType, caches the status, event and command message definitions, and builds Address
 * from the parent's address, which push and onMessage rely on. ProcessEvent picks event, command
 * or status handling by message number and sends at most one Msg. ProcessPacket and
 * ProcessUnifiedStatus turn unified states into STATE codes and send a set-state message only when
 * the state changes.
 */
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using SharpUtils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Transport;
using Transport.Parse;
using Int16 = System.Int16;
using Int32 = System.Int32;

namespace RunModule
{
  internal abstract class SubUnitObject : RubiconTreeBase
  {
    /// <summary>
    /// Matches REACT followed by exactly three digits, captured as cmd; for example REACT012 yields
    /// command 12.
    /// </summary>
    private const string REACT_PATTERN = @"^REACT(?<cmd>\d{3})$";

    protected Transport.ProtoMessage statusMessage { get; private set; }
    protected Transport.ProtoMessage eventsMessage { get; private set; }
    protected Transport.ProtoMessage commandMessage { get; private set; }

    /// <summary>
    /// The schema unit type number, used both to find this unit's schema entry and to extend the
    /// parent's address.
    /// </summary>
    internal readonly byte UnitType;
    /// <summary>
    /// Paired with Number to form this unit's UnitID within the parent's address chain.
    /// </summary>
    internal readonly byte LocalTypeNumber;
    protected UnitJObject schemaObject { get; private set; }

    #region Address
    /// <summary>
    /// Assigned by onInit through createAddress, so pushing packets before initialisation has no
    /// address.
    /// </summary>
    protected internal UnitAddressChain Address { get; protected set; }
    /// <summary>
    /// Static, so one subscription hears every InputLink instance; the payload is the new state as
    /// a one-item list.
    /// </summary>
    internal static event EventHandler<List<string>> StatusChanged;
    #endregion

    protected SubUnitObject(Msg prms, byte unitType, byte localTypeNumber) : base(prms) { UnitType = unitType; LocalTypeNumber = localTypeNumber; }

    #region Address
    /// <summary>
    /// Extends the nearest SubUnitObject ancestor's address, so that ancestor must already have run
    /// onInit; overrides can supply a different chain.
    /// </summary>
    protected virtual UnitAddressChain createAddress() => GetParent<RunModule.SubUnitObject>().Address.Expand(UnitType, new UnitID(Number, LocalTypeNumber));
    #endregion

    /// <summary>
    /// Serialises each instance with ProtoFabric, wraps it in a packet from this unit's address
    /// with the optional cookie, and hands the sequence to the enclosing Channel.
    /// </summary>
    protected void push<T>(IEnumerable<T> instances, byte? cookie = null) where T : class => GetParent<Channel>().Push(instances.Select(i => PacketR.Create(Address, ProtoFabric.Build<T>(i), cookie)));
    protected void push<T>(T instance, byte? cookie = null) where T : class => GetParent<Channel>().Push(PacketR.Create(Address, ProtoFabric.Build<T>(instance), cookie));

    #region protocol==int
    /// <summary>
    /// Resolves a numeric code to its RU translation entry in the message's code field; each
    /// missing step (code, field, language, values or matching value) logs why and returns false
    /// with a null result.
    /// </summary>
    private bool tryGetTranslationValue(EventR ev, ProtoMessage message, int? code, out TranslationValue resultValue)
    {
      resultValue = null;
      if (!code.HasValue) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] not bad, but code is missed!", ev.MessageNumber, CoreType, CoreId); return false; }
      var f = message.fields.FirstOrDefault(f => f.name == "code");
      if (f == null) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] bad, because code field is absent!", ev.MessageNumber, CoreType, CoreId); return false; }
      var l = f.Languages.FirstOrDefault(l => l.lang == "RU");
      if (l == null) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] bad, because RU translation for code '{fieldnumber}:{fieldname}' missed!", ev.MessageNumber, CoreType, CoreId, f.number, f.name); return false; }
      if (l.values == null) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] bad, because RU translation for code '{fieldnumber}:{fieldname}' has no values!", ev.MessageNumber, CoreType, CoreId, f.number, f.name); return false; }
      var v = l.values.FirstOrDefault(v => v.value == code);
      if (v == null) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] bad, because RU translation for code '{fieldnumber}:{fieldname}' has no value {code}!", ev.MessageNumber, CoreType, CoreId, f.number, f.name, code.Value); return false; }
      resultValue = v;
      return true;
    }

    internal virtual void ProcessEvent(LoggerRecord lr, EventR ev, DateTime dateTime)
    {
      // Starts with an empty action; the matching branch below sets it before sending.
      var eventmsg = new Msg(CoreType, CoreId, string.Empty);
      // param2 is the logger index padded to eight digits, a colon, then the raw event bytes as
      // hex; index 42 with bytes 0x0A 0xFF gives 00000042:0AFF.
      eventmsg.SetParam("param2", $"{lr.Index.Value:D8}:{string.Join(string.Empty, ev.Data.Select(b => b.ToString("X2")))}");
      eventmsg.SetParam("date", dateTime.ToString("dd-MM-yy"));
      eventmsg.SetParam("time", dateTime.ToString("HH:mm:ss"));
      {
        // Dispatch compares the event's message number with the messages cached in onInit; event
        // and command messages can be absent from the schema, hence the null checks.
        if (eventsMessage != null && ev.MessageNumber == eventsMessage.number)
        {
          var loggerEvent = ProtoFabric.Extract<LoggerEvent>(ev.Data.ToList());
          if (loggerEvent == null || !loggerEvent.Code.HasValue) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event` {eventnumber} of {corename}[{coreid}] bad, because not an LoggerEvent or code 'null'!", ev.MessageNumber, CoreType, CoreId); return; }
          if (tryGetTranslationValue(ev, eventsMessage, loggerEvent.Code, out var v))
          {
            // EVENT plus the translated value padded to three digits, so value 7 gives EVENT007.
            eventmsg.Action = $"EVENT{v.value:D3}";
            // Only the RAM frame loading start event with a nonzero parameter adds param0, written
            // as # followed by that parameter.
            if (loggerEvent.Code.Value == (int)loggerEvent_code.Frame_loading_RAM_started && loggerEvent.Param.HasValue && loggerEvent.Param.Value != 0)
              eventmsg.SetParam("param0", $"#{loggerEvent.Param.Value}");
            // If the code cannot be translated this block is skipped and the method ends without
            // sending anything.
            SendMessage(eventmsg);
            return;
          }
        }
        else if (commandMessage != null && ev.MessageNumber == commandMessage.number)
        {
          var command = ProtoFabric.Extract<Command>(ev.Data.ToList());
          if (command == null || !command.Code.HasValue) { Log.LogDebug((int)CookieRange.RBCR, "I`m `event-command` {eventnumber} of {corename}[{coreid}] bad, because not an Command or code 'null'!", ev.MessageNumber, CoreType, CoreId); return; }
          if (tryGetTranslationValue(ev, commandMessage, command.Code, out var v2))
          {
            // Command events report the translated command name rather than its number.
            eventmsg.Action = "COMMAND_EXECUTED";
            eventmsg.SetParam("param0", v2.name);
            SendMessage(eventmsg);
            return;
          }
        }
        else if (statusMessage != null && ev.MessageNumber == statusMessage.number)
        {
          // The status payload is parsed generically into a map from field number to value rather
          // than into a typed Status.
          int offset = 0; ulong num; Dictionary<ulong, Object> obj;
          if (!ProtocolBufferHelper.TryParseEmbeddedMessage(ev.Data.ToList(), ref offset, out num, out obj)) Log.LogDebug((int)CookieRange.RBCR, "I`m `event-status` {eventnumber} of {corename}[{coreid}] bad, because not a Status!", ev.MessageNumber, CoreType, CoreId);
          {
            try
            {
              // The unified field is read by its schema field number and mapped to its RU name;
              // any lookup or cast failure lands in the catch below and is only logged, so nothing
              // is sent.
              eventmsg.Action = "STATUS_CHANGED";
              var un = statusMessage.fields.FirstOrDefault(f => f.name == "unified");
              if (un != null)
              {
                var unified = (ulong)obj[(ulong)un.number];
                var v = un.Languages.First(l => l.lang == "RU").values.FirstOrDefault(v => v.value == (long)unified);
                eventmsg.SetParam("param0", v.name);
              }
              // Sent without param0 when the schema has no unified field.
              SendMessage(eventmsg);
            }
            catch (Exception ex) { Log.LogDebug((int)CookieRange.RBCR, "I`m `{problem}` {eventnumber} of {corename}[{coreid}]! Problem with unified state: {problem}", ex.Message, ev.MessageNumber, CoreType, CoreId, ex.Message); }
          }
        }
        else
        {
          // Unrecognised message numbers are only logged, named from the schema when it lists
          // them.
          var pm = schemaObject.messages.FirstOrDefault(m => m.number == ev.MessageNumber);
          Log.LogDebug((int)CookieRange.RBCR, "I`m `{messagename}` {eventnumber} of {corename}[{coreid}]!", pm == null ? "*do not know*" : pm.name, ev.MessageNumber, CoreType, CoreId);
        }
      }
    }

    /// <summary>
    /// Turns a unified status number into a state code, for example 3 becomes STATE003.
    /// </summary>
    internal void ProcessUnifiedStatus(uint status)
    {
      var state = $"STATE{status:D3}";
      // Sends only on change: an empty or multi-entry state set, or a single different state, is
      // replaced by just the new one.
      if (_currentStates.Count == 0 || _currentStates.Count > 1 || _currentStates.First() != state)
      {
        _currentStates = new() { state };
        // Only InputLink units notify StatusChanged subscribers; every sub-unit still sends the
        // set-state message.
        if (this is InputLink) StatusChanged?.Invoke(this, new() { state });
        SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state));
      }
    }
    #endregion

    /// <summary>
    /// Requires onInit to have set statusMessage, which is dereferenced directly here.
    /// </summary>
    internal virtual void ProcessPacket(PacketR packet)
    {
      if (packet.MessageNumber == statusMessage.number)
      {
        var status = packet.GetProtoStruct<Status>();
        // Packets that do not decode to a Status, or carry no unified state, are dropped without
        // logging.
        if (status == null || status.UnifiedState == null) return;
        Log.LogDebug((int)CookieRange.RBCR, $"rbcr. Subscription (cookie {packet.HeaderTo.Cookie:X2}) event of {CoreType}[{CoreId}] : {packet}");

        var state = $"STATE{status.UnifiedState.Value:D3}";
        // The same change test as ProcessUnifiedStatus, so a repeated state sends nothing.
        if (_currentStates.Count == 0 || _currentStates.Count > 1 || _currentStates.First() != state)
        {
          _currentStates = new() { state };
          if (this is InputLink) StatusChanged?.Invoke(this, new() { state });
          SendMessage(CoreMessageHelper.GetSetStateMessage(CoreType, CoreId, state));
          return;
        }
      }
      else if (eventsMessage != null && packet.MessageNumber == eventsMessage.number)
      {
        throw new Exception("!");
      }
    }

    #region react
    protected override void onMessage(Msg message)
    {
      // An action matching the pattern becomes a Command with that number, pushed from this unit's
      // address with cookie 0xCC; other actions are ignored.
      var m = Regex.Match(message.Action, pattern: REACT_PATTERN);
      if (m.Success && int.TryParse(m.Groups["cmd"].Value, out var cmd))
        GetParent<Channel>().Push(PacketR.Create(Address, data: ProtoFabric.Build<Command>(new Command(cmd)), cookie: 0xCC));
    }

    #endregion
    protected override void onInit(Msg message)
    {
      base.onInit(message);
      // First throws if the schema lacks this UnitType or its status message; event and command
      // may be absent and stay null.
      schemaObject = Schema.Data.unitTypes.First(u => u.number == UnitType);
      statusMessage = schemaObject.messages.First(m => m.name == "status");
      eventsMessage = schemaObject.messages.FirstOrDefault(m => m.name == "event");
      commandMessage = schemaObject.messages.FirstOrDefault(m => m.name == "command");
      // Done last, and needs the parent's Address to be set already.
      Address = createAddress();
    }
  }
}
