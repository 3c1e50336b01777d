/*
 * Base for units of the Orion tree. It keeps the unit's address, taken from the last dot-separated
 * part of the source id at init and again on each parameter change. It also keeps the unit's
 * current state list with a changed flag: AssignStates replaces the list and raises the flag, and
 * GetCurrentStates returns a copy and lowers it. Commands go out through AddReact, which hands the
 * OrionRoot parent a delegate that writes the packet with the writer it is given and checks the
 * answer.
 */
using System.Runtime.CompilerServices;
using dralaria.driver.sdk_orion.sdk_orion_run;
using dralaria.brivirio.module.services;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Localization;

namespace RunModule
{
    abstract class OrionTreeBase : SharpUtils.TreeBase
    {
        protected readonly ILogger _logger;
        protected readonly IStringLocalizer _localizer;

        /// <summary>
        /// Null until onInit runs, and it stays null if onInit deletes the unit. AssignStates
        /// replaces it with the caller's list.
        /// </summary>
        protected List<string> _currentStates;
        internal abstract int OrionID { get; }

        internal OrionTreeBase(string id, SharpUtils.CreateChildDelegate creator, IStringLocalizer localizer, ILogger logger) : base(id, creator)
        {
            _logger = logger;
            _localizer = localizer;
            ListCurrentStates = new BolidStateMachine();
        }

        internal OrionTreeBase(Msg prms, ILogger logger) : base(prms)
        {
            _logger = logger;
            ListCurrentStates = new BolidStateMachine();
        }

        /// <summary>
        /// Адрес модуля (последняя часть идентификатора источника)
        /// </summary>
        internal int Address { get; private set; }

        /// <summary>
        /// Отправляет сообщение SYSTEM_MESSAGE узлу SYSTEM.
        /// </summary>
        /// <param name="message">Сообщение, которое должно быть отправлено в SYSTEM_MESSAGE.</param>
        internal void SendSysMessage(string message)
        {
            sendMessage("SYSTEM_MESSAGE", message);
        }


        /// <summary>
        /// Поменялись ли состояния данного объекта.
        /// </summary>
        internal bool StatesChanged { get; private set; }


        /// <summary>
        /// Установить состояния данного объекта.
        /// При установке состояний выставляется StatesChanged в true.
        /// Автоматически используется при приходе пакетов о состояниях данного объекта.
        /// </summary>
        /// <param name="newStates">Новые состояния.</param>
        internal virtual void AssignStates(List<string> newStates) //Устанавливает состояние объекта
        {
            if (_logger.IsEnabled(LogLevel.Trace))
                _logger.LogTrace(Notices.Driver.LogId, "{0} unit assigns states: {1}", Uid, string.Join(", ", newStates));
            // The caller's list reference is stored as is, so later changes the caller makes to
            // that list show through here.
            _currentStates = newStates;
            StatesChanged = true;
        }

        /// <summary>
        /// Возвращает текущие состояния и сбрасывает статус StatesChanged.
        /// </summary>
        /// <returns>Текущие состояния объекта.</returns>
        internal string[] GetCurrentStates() //Возвращает текущие состояния и сбрасывает флаг StatesChanged
        {
            StatesChanged = false;
            // ToArray hands out a copy, so callers cannot change the stored list through the
            // result.
            return _currentStates.ToArray();
        }

        //Является ли данное устройство "многосоставным"
        internal virtual bool IsMultistate
        {
            get
            {
                // Only a multistate parameter equal to 1 counts as multistate.
                return (DrarerexParams.GetParamAsInt32("multistate") == 1);
            }
        }

        /// <summary>
        /// Awaits the writer, then passes its answer, the action, the operator data and the notify
        /// flag to checkAnswerAndNotify.
        /// </summary>
        protected async Task<bool> operateAsync(Transport.WriteDelegate writer, OrionPacket packet, string action, ReactOperatorData operatorData, bool notifyOnSuccess = true)
        {
            var answer = await writer(packet);
            return checkAnswerAndNotify(answer, action, operatorData, notifyOnSuccess);
        }

        protected virtual void AddReact(OrionPacket packet, string action, ReactOperatorData operatorData, bool notifyOnSuccess = true)
        {
            // Nothing is written here. The root receives a delegate and supplies the writer when
            // it runs it.
            GetParent<OrionRoot>().AddCoreReactAsync((writer) => operateAsync(writer, packet, action, operatorData, notifyOnSuccess));
        }

        internal bool CheckStatesEqual(List<string> states)
        {
            // Compares the two lists as sets, ignoring order and duplicates. For example, [A, A,
            // B] equals [B, A], while [A] and [A, B] differ.
            return states.Except(_currentStates).Count() == 0 && _currentStates.Except(states).Count() == 0;
        }

        //Если возвращает true - пропускаем обработку этого пакета по умолчанию
        internal virtual bool PreprocessMessageFromCoreOrion(Msg intellectMessage, int eventNumber, RPCStruct eventStruct)
        {
            return false;
        }

        protected bool checkAnswerAndNotify(OrionPacket? answer, string cmdAction, ReactOperatorData? operatorData = null, bool notifyOnSuccess = true)
        {
            return this.CheckAnswerAndNotify(answer!, cmdAction, operatorData!, notifyOnSuccess);
        }


        protected virtual int getAddress(Msg message)
        {
            // A SourceId of 1.2.15 gives 15. A non-numeric last part makes int.Parse throw a
            // FormatException.
            var strs = message.SourceId.Split('.');
            return int.Parse(strs.Last());
        }

        protected virtual bool canNotBeCreatedManually()
        {
            return false;
        }

        protected override void onInit(Msg message)
        {
            // Address is set before the check, so it is filled in even for a unit that is then
            // deleted.
            Address = getAddress(message);
            if (canNotBeCreatedManually())
            {
                SendSysMessage("Ручное создание объектов запрещено.");
                DeleteObject();
                return;
            }
            _currentStates = new List<string>();
        }

        protected override void onSetParams(Msg oldParams)
        {
            Address = getAddress(DrarerexParams);
        }

        protected void sendMessage(string action, string param0 = "")
        {
            var msg = new Msg(CoreType, CoreId, action);
            // An empty param0 is left off the message rather than sent blank.
            if (!string.IsNullOrEmpty(param0))
                msg.SetParam("param0", param0);
            SendMessage(msg);
        }
    }

    static class ExceptionExtension
    {
        /// <summary>
        /// A null argument gives false. Otherwise the type, message and stack trace must all match,
        /// so equal messages thrown from different places count as different exceptions.
        /// </summary>
        internal static bool IsSameException(this Exception ex, Exception exception)
        {
            if (exception == null)
                return false;
            return ex.GetType() == exception.GetType() && ex.Message == exception.Message && ex.StackTrace == exception.StackTrace;
        }
    }
}
