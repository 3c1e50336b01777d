/*
 * Base for TCO units placed under a RubiconPPK parent. It resolves the hardware object the unit is
 * linked to into a SNID, turns PPK status, link and event data into state strings, and turns
 * incoming action messages into CONTROL commands queued on the parent. updateSNID runs on every
 * parameter change and on OnInitsPassed. It reads HW_TYPE, HW_ID and HW_ELEM, asks the matching
 * ITCOLinkedObject for a SNID, and re-registers analog polling when the linked AU asks for
 * temperature. TCSNID must be set before GetCfgItem or any command; otherwise GetCfgItem throws
 * and commands are rejected with a system message. StatesReceived turns true when a status is
 * processed and false after reconfiguration or a link change.
 */
namespace RunModule;

using DRAREREX.Misc;
using MediatR;
using System.Collections.Generic;
using System.Linq;

using dralaria.brivirio.module.services;
using System;


internal abstract class RubiconTCOBase : RubiconTreeBase
{
    #region Private fields
    /// <summary>
    /// Null means nothing has been reported yet or the last answer failed. uint.MaxValue means the
    /// error reading has already been reported. Any other value is the last raw reading sent.
    /// </summary>
    private uint? _lastAnalogValue = null;
    #endregion

    #region Protected properties
    /// <summary>
    /// Cast to byte when placed in the AreaNodeCfg built by GetCfgItem.
    /// </summary>
    protected abstract Protocol.TCUsecases Usecase { get; }
    #endregion

    #region Internal properties
    /// <summary>
    /// Stays null until updateSNID finds a linked object; GetCfgItem and control both check it.
    /// </summary>
    internal SNID TCSNID { get; private set; }
    protected internal bool StatesReceived { get; protected set; }
    #endregion

    #region Constructors
    internal RubiconTCOBase(Msg message)
        : base(message)
    {
        StatesReceived = false;
        _lastAnalogValue = null;
    }
    #endregion

    #region Internal methods
    /// <summary>
    /// Has the EventHandler signature so it can be subscribed to an event. Running the resolution
    /// again lets the link succeed when the linked object did not exist at an earlier attempt.
    /// </summary>
    internal void OnInitsPassed(object sender, EventArgs e)
    {
        updateSNID(DrarerexParams);
    }

    internal void ProcessAnalogAnswer(PPKResponse answer)
    {
        // A missing or failed answer clears the remembered value, so the next valid or invalid
        // reading is always sent, even if it equals the one before.
        if (answer == null || answer.ReturnCode != Protocol.ReturnCodes.OK)
        {
            _lastAnalogValue = null;
            return;
        }

        var valueStatus = "Температура";
        var value = "Ошибка!";
        var unit = string.Empty;

        // Byte 14 picks the branch. Any value other than 1 reports the error text with an empty
        // unit, but only once for a run of such answers, because uint.MaxValue is remembered. Data
        // must hold at least 15 bytes, or the list indexer throws.
        if (answer.Data[14] != 1)
        {
            if (_lastAnalogValue == uint.MaxValue)
                return;

            _lastAnalogValue = uint.MaxValue;
        }
        else
        {
            // Bytes 10 to 13 are read as UInt32 in machine byte order. On little-endian, bytes 19
            // 00 00 80 give 0x80000019, shown as 25 after masking to the low 24 bits. Because
            // change detection compares the full 32-bit value, a change only in the top byte still
            // resends the same displayed number.
            var rawTemp = System.BitConverter.ToUInt32(answer.Data.GetRange(10, 4).ToArray(), 0);

            var fixedTemp = (rawTemp & 0x00FFFFFF);
            System.Diagnostics.Trace.WriteLine(fixedTemp.ToString());

            if (_lastAnalogValue != null && _lastAnalogValue == rawTemp)
                return;

            unit = "попугая(ев)";
            _lastAnalogValue = rawTemp;
            value = string.Format("{0:D}", (rawTemp & 0x00FFFFFF));
        }

        // The message is addressed with this unit's own CoreType and CoreId. It describes a
        // one-item list: delete_previous=1, ANALOG.count=1, and entries at index 0.
        var msg = new Msg(CoreType, CoreId, "ANALOG_PARAMS", string.Empty);

        msg.SetParamInt("delete_previous", 1);
        msg.SetParamInt("ANALOG.count", 1);

        msg.SetParam(string.Format("ANALOG.name.{0}", 0), valueStatus);
        msg.SetParam(string.Format("ANALOG.value.{0}", 0), value);
        msg.SetParam(string.Format("ANALOG.unit.{0}", 0), unit);

        SendMessage(msg);
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Searches under the parent RubiconPPK for the first child with matching CoreType and CoreId
    /// that also implements ITCOLinkedObject, and lets it build the SNID for element elem. Returns
    /// null on blank input or when nothing matches.
    /// </summary>
    private SNID unpackSNID(string hwType, string hwId, ushort elem)
    {
        if (string.IsNullOrWhiteSpace(hwType) || string.IsNullOrWhiteSpace(hwId))
            return null;

        // Find linked object IDs in PPK
        var linked = GetParent<RubiconPPK>().FindFirstChild<RubiconTreeBase>(c => c.CoreType == hwType && c.CoreId == hwId && c is ITCOLinkedObject, true);

        if (linked != null)
            return (linked as ITCOLinkedObject).CreateLinkedSNID(elem);

        // or return null
        return null;
    }

    /// <summary>
    /// The analog registration is always removed before the conditions are checked again. A unit
    /// whose AU type changed, or whose AU no longer has REQ_ANL_TEMP "1", therefore ends up
    /// unregistered.
    /// </summary>
    private void updateSNID(Msg message)
    {   
        var hwType = message.GetParam(RubiconParams.HW_TYPE);
        var hwId = message.GetParam(RubiconParams.HW_ID);

        if (string.IsNullOrWhiteSpace(hwType) || string.IsNullOrWhiteSpace(hwId))
        {
            TCSNID = null;
            return;
        }

        // and configure
        TCSNID = unpackSNID(hwType, hwId, (ushort)message.GetParamAsInt32(RubiconParams.HW_ELEM));
        GetParent<RubiconPPK>().RemoveAnalogTCO(this);

        if (TCSNID != null)
        {
            // Only these two hardware types can register for analog polling. The search repeats
            // with the same type and id but requires a RubiconAUBase, whose own parameters are
            // then checked.
            if (hwType == "AXRBC_KA2_AU_ATI"
             || hwType == "AXRBC_PPK_AU_ATI")
            {
                var au = GetParent<RubiconPPK>().FindFirstChild<RubiconAUBase>(searchAU => searchAU.CoreType == hwType
                                                                                         && searchAU.CoreId   == hwId, true);
                if (au != null && au.DrarerexParams.GetParam(RubiconParams.REQ_ANL_TEMP) == "1")
                    GetParent<RubiconPPK>().AddAnalogTCO(this, 43);
            }
        }

        // Cleared after every reconfiguration, so a fresh status is needed before states count as
        // received again.
        StatesReceived = false;
    }

    /// <summary>
    /// Returns one byte per key, in argument order. A missing key gives 0; a present key keeps only
    /// its low 8 bits, so 300 becomes 44 and -1 becomes 255.
    /// </summary>
    protected List<byte> unpackUsecase(params string[] usecaseParams)
    {
        return usecaseParams.Select(p =>
        {
            if (DrarerexParams.ContainsParam(p))
                return (byte)(DrarerexParams.GetParamAsInt32(p) & 0xFF);
            return (byte)0;
        }).ToList();
    }

    /// <summary>
    /// Default use-case data is the four bytes from USE_CASE_0 to USE_CASE_3; subclasses override
    /// this to send fixed or adjusted bytes.
    /// </summary>
    virtual protected System.Collections.Generic.List<byte> getUscasesData()
    {
        return unpackUsecase(RubiconParams.USE_CASE_0,
                             RubiconParams.USE_CASE_1,
                             RubiconParams.USE_CASE_2,
                             RubiconParams.USE_CASE_3);
    }

    #endregion
    
    #region Public methods
    /// <summary>
    /// Throws InvalidOperationException while TCSNID is null, so a unit that could not be linked
    /// stops configuration collection unless the caller handles it.
    /// </summary>
    internal AreaNodeCfg GetCfgItem()
    {
        if (TCSNID == null)
            throw new System.InvalidOperationException("Cfg collection failed. TCO not configured...");

        return new AreaNodeCfg(TCSNID, (byte)Usecase, string.Empty, getUscasesData());
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// The old parameters are ignored; the link is resolved again from the current parameters on
    /// every change.
    /// </summary>
    protected override void onSetParams(Msg oldParams)
    {
        updateSNID(DrarerexParams);
    }

    /// <summary>
    /// When NORM is present it is removed and replaced by OFF, unless OFF is already there; the
    /// highest remaining status is then sent. For example, {NORM} becomes {OFF} and sends "OFF". An
    /// empty status set would throw at Max.
    /// </summary>
    internal virtual void ProcessStatus(RubiconStatus status)
    {
        StatesReceived = true;
        var statuses = Utils.GetShortStatuses(status.Status);
        if (statuses.Remove(ShortStatuses.NORM) && !statuses.Contains(ShortStatuses.OFF))
            statuses.Add(ShortStatuses.OFF);
        compareAndSendNewStates(statuses.Max().ToString());
    }

    /// <summary>
    /// StatesReceived is cleared even when the link comes back, so states count as received again
    /// only after the next status.
    /// </summary>
    internal override void ProcessPPKLink(bool link)
    {
        compareAndSendNewStates(link ? "NORM" : "LINK_LOST");
        StatesReceived = false;
    }

    /// <summary>
    /// For NOT_USED event codes, param0 is prefixed with the status text decoded from StatusOrUser
    /// before the base handling runs.
    /// </summary>
    internal override void ProcessEvent(RubiconEvent eventRecord, RubiconTreeBase destination, Msg prepearedMessage, string param0, User user)
    {
        if (eventRecord.EventCode == (ushort)Protocol.EventCodes.NOT_USED)
            param0 = string.Format("{0} {1}", Utils.GetStatusString(Utils.GetShortStatuses(eventRecord.StatusOrUser)), param0);

        base.ProcessEvent(eventRecord, destination, prepearedMessage, param0, user);
    }
    #endregion

    #region Commands
    /// <summary>
    /// The payload is the TCSNID bytes, then the command as two bytes in machine byte order, then
    /// two zero bytes. It is queued on the parent PPK with this unit as the source.
    /// </summary>
    private void control(ushort command)
    {
        if (TCSNID == null)
        {
            sendSystemMessage("Команда отклонена. ТС не сконфигурирован.");
            return;
        }

        var data = new System.Collections.Generic.List<byte>();
        data.AddRange(TCSNID.GetBytes(true));
        data.AddRange(System.BitConverter.GetBytes(command));
        data.Add(0);
        data.Add(0);

        GetParent<RubiconPPK>().AddReact(this, Protocol.Commands.CONTROL, data.ToArray());
    }
    /// <summary>
    /// Sends the same BYPASS command that a "BYPASS" action message triggers.
    /// </summary>
    internal void ToBypass() { control((ushort)Protocol.ControlDevice.BYPASS); }
    #endregion

    #region MSG handlers
    /// <summary>
    /// Actions are matched by exact, case-sensitive string. Anything not in the table is ignored
    /// without a reply.
    /// </summary>
    protected override void onMessage(Msg message)
    {
        ushort command;

        switch (message.Action)
        {
            case "RESET"    : command = (ushort)Protocol.ControlDevice.RESET   ; break;
            case "ENBL"     : command = (ushort)Protocol.ControlDevice.ENABLE  ; break;
            case "DSBL"     : command = (ushort)Protocol.ControlDevice.DISABLE ; break;
            case "BYPASS"   : command = (ushort)Protocol.ControlDevice.BYPASS  ; break;
            case "DUTY"     : command = (ushort)Protocol.ControlDevice.DUTY    ; break;
            case "OPEN"     : command = (ushort)Protocol.ControlDevice.M_OPEN  ; break;
            case "LOCK"     : command = (ushort)Protocol.ControlDevice.LOCK    ; break;
            case "UNLOCK"   : command = (ushort)Protocol.ControlDevice.UNLOCK  ; break;
            case "OP_GRANTED":command = (ushort)Protocol.ControlDevice.PERM_OP; break;
            case "OP_DENIED": command = (ushort)Protocol.ControlDevice.DENY_OP ; break;
            default: return;
        }

        control(command);
    }
    #endregion

    #region Delete
    /// <summary>
    /// The analog registration is removed before base.onDelete runs, so the parent PPK stops
    /// holding this unit.
    /// </summary>
    protected override void onDelete()
    {
        GetParent<RubiconPPK>().RemoveAnalogTCO(this);
        base.onDelete();
    }
    #endregion
}
