using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Channels;
using System.Threading.Tasks;
using dralaria.primitives.consts;
using dralaria.primitives.poco.interfaces;
using dralaria.primitives.poco.interfaces.messages;
using dralaria.primitives.poco.interfaces.nodes;
using DRAREREX.Misc;
using SharpHandlers;

namespace SharpUtils
{
    /// <summary>
    /// Родительский класс для удобного управления ядерными объектами.
    /// </summary>
    public abstract partial class TreeBase : IUnit, IEquatable<IUnit>
    {
        public System.Guid ModelUID { get; } = System.Guid.NewGuid();
        public IStates ListCurrentStates { get; set; } = new TreeBaseStates();
        internal const string INTERNAL_TYPE = "internal_type";
        DebugForm.ExtentionManager _extentionManager;

        /// <summary>
        /// An already-completed task that starts the chain, so the first SendMessage has something
        /// to continue from.
        /// </summary>
        private Task _senderTask = Task.Run(()=>{ });

        protected ConcurrentDictionary<string, TreeBase> Children { get; } = new ConcurrentDictionary<string, TreeBase>();
        internal ChannelWriter<Msg> Sender { get; set; }
        internal TreeBase _parent { get; set; }

        public Msg DrarerexParams { get; internal set; }
        public string CoreType { get; private set; }
        public string CoreId { get; private set; }
        public bool Disabled { get; private set; }
        public string InternalType => CoreType;

        public string Name
        {
            get => DrarerexParams.GetParam("name");
            set => DrarerexParams.SetParam("name", value);
        }

        /// <summary>
        /// Параметры инициализации объекта.
        /// </summary>
        public ISettings Settings => DrarerexParams;

        public virtual UnitType Type => UnitType.NONE;
        public string Uid { get; internal set; }
        public bool IsActive => true;

        #region constructors
        public TreeBase(string id, CreateChildDelegate creator, bool deleteOnDisable = true, bool flatIdTree = false)
        {
            this.CoreId = id;
        }

        public TreeBase(Msg prms)
        {
            this.DrarerexParams = prms;
            if (!string.IsNullOrEmpty(DrarerexParams.Uid))
                this.Uid = DrarerexParams.Uid;
            this.CoreId = prms.GetParam("objid");
            this.CoreType = prms.GetParam("objtype");
        }

        public TreeBase(Msg prms, UnitType type)
        {
            this.DrarerexParams = prms;
            if (!string.IsNullOrEmpty(DrarerexParams.Uid))
                this.Uid = DrarerexParams.Uid;
            this.CoreId = prms.GetParam("objid");
            this.CoreType = prms.GetParam("objtype");
        }
        #endregion

        public Task SendMessage(Msg msg)
        {
            // Each send is chained after the previous one, so messages reach the channel in call
            // order. _senderTask is swapped without a lock, so concurrent callers can break that
            // order.
            var continueTask = _senderTask.ContinueWith((_) => send(msg)).Unwrap();
            _senderTask = continueTask;
            return continueTask;
        }

        /// <summary>
        /// Then it inject core params and passes this message to core runtime.
        /// </summary>
        /// <param name="message">Msg class.</param>
        private async Task send(Msg message)
        {
            try
            {
                // Messages addressed to CORE skip the null checks and source lookup below and go
                // out tagged with this unit's Uid.
                if (message.SourceType == "CORE")
                {
                    message.SourceObject = (Uid, InternalType);
                    await Sender.WriteAsync(message);
                }
                else if (Sender != null && message != null && !string.IsNullOrEmpty(message.Action) && !string.IsNullOrEmpty(message.SourceType))
                {
                    TreeBase source;
                    // The source is this unit or the first matching descendant. If no descendant
                    // matches, source is null and the exception is traced and the message dropped.
                    if (message.SourceId == CoreId && message.SourceType == CoreType)
                        source = this;
                    else
                        source = FindFirstChild<TreeBase>(x => x.CoreId == message.SourceId && x.CoreType == message.SourceType, true);
                    message.SourceObject = (source.Uid, source.InternalType);
                    //Устанавливаем реальные значения objid objtype в том случае если в сообщении что то пустое
                    message.SetParam("objid", source.CoreId);
                    message.SetParam("objtype", source.CoreType);
                    //устанавливаем внутренний тип объекта для эктеншена
                    message.SetParam(INTERNAL_TYPE, source.InternalType);
                    //подставляем имя объекта
                    message.UnitName = this.Name;
                    await Sender.WriteAsync(message);
                };
            }
            catch (Exception e)
            {
                // Send failures are only traced, never rethrown, so the returned task still
                // completes successfully.
                Trace.TraceError(e.Message);
                Trace.TraceError(e.StackTrace);
            }
        }

        /// <summary>
        /// Simple sending message to core runtime.
        /// </summary>
        /// <param name="action">The action of the message.</param>
        /// <param name="param0">The param0 of the message.</param>
        public void SendMessage(string action, string param0 = "")
        {
            var msg = new Msg(this.CoreType, this.CoreId, action);
            if (!string.IsNullOrEmpty(param0))
                msg.SetParam("param0", param0);
            msg.SetParam(INTERNAL_TYPE, InternalType);
            this.SendMessage(msg);
        }

        /// <summary>
        /// Dictionary based sending message to core runtime.
        /// </summary>
        /// <param name="action">The action of the message.</param>
        /// <param name="parameters">The dictionary of parameters where key is a parameter's name and value is a parameter's value.</param>
        public void SendMessage(string action, Dictionary<string, object> parameters)
        {
            this.SendMessage(CoreMessageHelper.CreateMessage(this.CoreType, this.CoreId, action, parameters));
        }

        /// <summary>
        /// Simple sending message with current DateTime to core runtime.
        /// </summary>
        /// <param name="action">The action of the message.</param>
        /// <param name="dateTime">The param DateTime of the message where date is <see cref="Msg.Params"/>["date"] and time is <see cref="Msg.Params"/>["time"].</param>
        /// <param name="param0">The param0 of the message.</param>
        public void SendMessage(string action, DateTime dateTime, string param0 = "")
        {
            var content = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(param0))
                content["param0"] = param0;
            // The date is a two-digit year in day-month order, e.g. 5 March 2024 becomes
            // "05-03-24". The time is 24-hour, e.g. "14:07:09".
            content["date"] = dateTime.ToString("dd-MM-yy");
            content["time"] = dateTime.ToString("HH:mm:ss");
            content[INTERNAL_TYPE] = this.InternalType;
            this.SendMessage(action, content);
        }

        /// <summary>
        /// Sending DateTime based message with Dictionary parameters to core runtime.
        /// </summary>
        /// <param name="action">The action of the message.</param>
        /// <param name="dateTime">The param DateTime of the message where date is <see cref="Msg.Params"/>["date"] and time is <see cref="Msg.Params"/>["time"].</param>
        /// <param name="parameters">The dictionary of parameters where key is a parameter's name and value is a parameter's value.</param>
        public void SendMessage(string action, DateTime dateTime, Dictionary<string, object> parameters)
        {
            if (parameters == null)
                parameters = new Dictionary<string, object>();
            // Writes into the caller's dictionary, so the caller sees the added date, time and
            // internal_type keys afterwards.
            parameters["date"] = dateTime.ToString("dd-MM-yy");
            parameters["time"] = dateTime.ToString("HH:mm:ss");
            parameters[INTERNAL_TYPE] = this.InternalType;
            this.SendMessage(action, parameters);
        }

        /// <summary>
        /// Simple updating object in core runtime. It's like a DB object updating.
        /// </summary>
        /// <param name="parameters">The dictionary of parameters where key is a parameter's name and value is a parameter's value.</param>
        public void UpdateObject(Dictionary<string, object> parameters)
        {
            this.SendMessage(CoreMessageHelper.GetUpdateObjectMessage(CoreType, CoreId, parameters));
        }

        /// <summary>
        /// Simple deleting object in core runtime. It's like a DB object deleting.
        /// </summary>
        public void DeleteObject()
        {
            this.SendMessage(CoreMessageHelper.GetDeleteObjectMessage(this.CoreType, this.CoreId));
        }

        /// <summary>
        /// Session start handler. Every session gives a logic on particular user.
        /// </summary>
        /// <param name="session">Session.</param>
        protected virtual void onExtentionSessionStarted(ISession session) { }

        /// <summary>
        /// Message handler for sessions.
        /// </summary>
        /// <param name="session">Session.</param>
        /// <param name="message">Message for particular session.</param>
        protected virtual void onExtentionSessionMessage(ISession session, Msg message) { }

        /// <summary>
        /// A handler of invalid session message for sessions which doesn't exists after core startup.
        /// </summary>
        /// <param name="action">Message action.</param>
        /// <param name="responseMessage">A message which returns core instead of invalid session message.</param>
        /// <returns>true - message to core runtime will send; otherwise, false.</returns>
        protected virtual bool onExtentionInvalidSessionMessage(string action, out Msg responseMessage)
        {
            responseMessage = null;
            return false;
        }

        /// <summary>
        /// Session ending handler.
        /// Every session gives a logic on particular user.
        /// </summary>
        /// <param name="session">Ending session.</param>
        protected virtual void onExtentionSessionEnded(ISession session) { }

        /// <summary>
        /// Sends extention message with parameters.
        /// </summary>
        /// <param name="session">Active session.</param>
        /// <param name="action">Message action.</param>
        /// <param name="parameters">Message parameters.</param>
        protected void sendExtentionMessage(ISession session, string action, IDictionary<string, object> parameters = null)
        {
            // Only units that called initExtentionManager can send extension messages.
            if (_extentionManager == null)
                throw new NotSupportedException("Sending extention message for object that is not 'extention' object!");
            if (string.IsNullOrWhiteSpace(action))
                throw new ArgumentException("Empty action for extention message!");
            // A session the manager does not recognise is skipped silently, without an error.
            if (!_extentionManager.IsSessionValid(session))
                return;

            var message = new Msg(this.CoreType, this.CoreId, "PEXT_RUN_EVENT");

            if (parameters != null)
                foreach (var parameter in parameters)
                    message.SetParam(parameter.Key, parameter.Value);

            // Set after the caller's parameters, so a caller-supplied "pext_action" is
            // overwritten.
            message.SetParam("pext_action", action);
            // The message is sent only if the manager manages to add the session parameters.
            if (_extentionManager.TryInjectSessionParameters(session, message))
                this.SendMessage(message);
        }

        /// <summary>
        /// Sends extention message with parameter.
        /// </summary>
        /// <param name="session">Active session.</param>
        /// <param name="action">Message action.</param>
        /// <param name="paramName">Message parameter name.</param>
        /// <param name="paramValue">Message parameter value.</param>
        protected void sendExtentionMessage(ISession session, string action, string paramName, object paramValue)
        {
            if (string.IsNullOrWhiteSpace(paramName) || paramValue == null)
                throw new ArgumentException("Empty paramName/Value for extention message!");
            this.sendExtentionMessage(session, action, new Dictionary<string, object> { { paramName, paramValue } });
        }

        /// <summary>
        /// Inicializes extentions by modifying own model.
        /// </summary>
        protected void initExtentionManager()
        {
            if (_extentionManager == null)
                _extentionManager = new DebugForm.ExtentionManager();
        }

        private bool checkIncomingExtentionMessage(Msg message)
        {
            // Returning false lets OnMessage pass the message on to onMessage.
            if (message.Action != "PEXT_RUN_REACT")
                return false;

            Guid extentionGuidSession;
            var extentionAction = message.GetParam("pext_action");

            // Returning true here drops messages with no action. Because an unparsed GUID becomes
            // Guid.Empty, a GUID that fails to parse also goes on to the switch with an empty
            // GUID.
            if (string.IsNullOrWhiteSpace(extentionAction) ||
                (!Guid.TryParse(message.GetParam("pext_session_guid"), out extentionGuidSession) &&
                extentionGuidSession != Guid.Empty))
                return true;

            ISession session, endSession, sendSession;

            switch (extentionAction)
            {
                case "PEXT_SESSION_STARTED":
                    if (_extentionManager.TryCreateSession(extentionGuidSession, message.GetParam("pext_src_type"), message.GetParam("pext_src_id"), out session))
                        onExtentionSessionStarted(session);
                    break;
                case "PEXT_SESSION_ENDED":
                    if (_extentionManager.TryEndSession(extentionGuidSession, out endSession))
                        onExtentionSessionEnded(endSession);
                    break;
                default:
                    if (_extentionManager.TryCheckSession(extentionGuidSession, out sendSession))
                    {
                        // The message is rewritten in place to the inner action and the pext_*
                        // routing parameters are removed, so the handler sees a plain message.
                        message.Action = extentionAction;
                        message.RemoveParam("pext_session_guid");
                        message.RemoveParam("pext_src_type");
                        message.RemoveParam("pext_src_id");
                        message.RemoveParam("pext_action");
                        onExtentionSessionMessage(sendSession, message);
                    }
                    else
                    {
                        Msg invalidSessionMessage;
                        if (onExtentionInvalidSessionMessage(extentionAction, out invalidSessionMessage))
                        {
                            invalidSessionMessage.SourceType = this.CoreType;
                            invalidSessionMessage.SourceId = this.CoreId;

                            // message.Action is still "PEXT_RUN_REACT" at this point, since only
                            // the valid-session branch renames it.
                            invalidSessionMessage.SetParam("pext_action", message.Action);
                            invalidSessionMessage.Action = "PEXT_RUN_EVENT";
                            invalidSessionMessage.SetParam("pext_session_guid", message.GetParam("pext_session_guid"));
                            invalidSessionMessage.SetParam("pext_src_type", message.GetParam("pext_src_type"));
                            invalidSessionMessage.SetParam("pext_src_id", message.GetParam("pext_src_id"));

                            this.SendMessage(invalidSessionMessage);
                        }
                    }
                    break;
            }
            // Every PEXT_RUN_REACT message is consumed here, whatever happened to it.
            return true;
        }

        protected internal virtual void onInit(Msg message) { }

        protected virtual void onEnable(Msg message)
        {
        }

        protected internal virtual void onSetParams(Msg oldParams)
        { }


        protected internal virtual void onMessage(Msg message)
        { }

        protected internal virtual void onDelete()
        {
        }

        protected virtual void onDisable()
        {
        }

        /// <summary>
        /// Override this method if self dispose logic was implemented.
        /// </summary>
        public virtual void Release()
        {
        }

        public T GetParent<T>() where T : class
        {
            if (this._parent == null)
                return null;

            // Walks up the parents until one of type T is found. The unit itself is never checked.
            if (this._parent is T)
                return this._parent as T;
            else
                return this._parent.GetParent<T>();
        }

        public List<T> FindAllChildren<T>(Predicate<T> match, bool recursively = true) where T : TreeBase
        {
            var list = new List<T>();
            // Direct matches come first, then each child's subtree, so the order is breadth-first
            // at the top level only.
            list.AddRange(Children.Values.Where(c => c is T && match(c as T)).Cast<T>());

            if (recursively)
                foreach (var child in Children.Values)
                    list.AddRange(child.FindAllChildren<T>(match, recursively));

            return list;
        }

        public List<T> FindAllChildren<T>(bool recursively = true) where T : TreeBase
        {
            var list = new List<T>();
            list.AddRange(Children.Values.Where(c => c is T).Cast<T>());

            if (recursively)
                foreach (var child in Children.Values)
                    list.AddRange(child.FindAllChildren<T>(recursively));

            return list;
        }

        public T FindFirstChild<T>(Predicate<T> match, bool recursively = true) where T : class
        {
            // Direct children are tried before any subtree, as in FindAllChildren.
            foreach (var child in Children.Values)
                if (child is T c && match(c))
                    return c;
            if (recursively)
                foreach (var child in Children.Values)
                    if (child.FindFirstChild(match, recursively) is T found)
                        return found;
            return null;
        }

        internal void OnMessage(Msg msg)
        {
            // INIT replaces the params before the switch, so onInit and later Name reads use the
            // new message.
            if (msg.Action == "INIT")
                DrarerexParams = msg;

            switch (msg.Action)
            {
                case "INIT":
                    // If any of id, type or Uid is empty, the id and type are re-read from the
                    // INIT message. Uid itself is never set here.
                    if (new string[] { CoreId, CoreType, Uid }.Any(x => string.IsNullOrEmpty(x)))
                    {
                        CoreId = msg.GetParam("objid");
                        CoreType = msg.GetParam("objtype");
                    }
                    this.onInit(msg);
                    break;
                case "SET_PARAMS":
                    // The old params are kept so onSetParams can compare them with the new ones
                    // already stored.
                    var prms = DrarerexParams;
                    DrarerexParams = msg;
                    this.onSetParams(prms);
                    break;
                case "DELETE":
                    this.onDelete();
                    break;
                default:
                    // Extension traffic is handled only when a manager exists. Anything it does
                    // not consume goes on to onMessage.
                    if (_extentionManager != null && checkIncomingExtentionMessage(msg))
                        break;
                    this.onMessage(msg);
                    break;
            }
        }

        public bool AddChild(string uid, IUnit child)
        {
            if (child is TreeBase tb)
            {
                // Same key overwrites: adding under an existing uid replaces the previous child.
                // Units that are not TreeBase are refused.
                Children[uid] = tb;
                return true;
            }
            return false;
        }

        public bool AddChild(IUnit child)
        {
            if (child is TreeBase tb)
            {
                Children[child.Uid] = tb;
                return true;
            }
            return false;
        }

        public bool RemoveChild(string uid) => Children.TryRemove(uid, out _);

        public IUnit GetNode(Predicate<IUnit> predicate)
        {
            if (predicate(this))
                return this;
            return this.FindFirstChild<IUnit>(predicate, true);
        }

        public IUnit GetNode(string uid)
        {
            if (Uid == uid)
                return this;
            return this.FindFirstChild<TreeBase>(x => x.Uid == uid, true);
        }

        public IUnit GetChild(string uid)
        {
            if (Children.TryGetValue(uid, out var result))
                return result;
            return null;
        }

        public IEnumerable<IUnit> GetChildren() => Children.Values;

        /// <summary>
        /// Equality is by Uid only. A null other is equal when this Uid is also null.
        /// </summary>
        public bool Equals(IUnit other) => Uid == other?.Uid;

        public IEnumerable<IUnit> GetNodes()
        {
            yield return this;
            foreach (var child in GetChildren())
            {
                // The depth-first pre-order walk casts each child to INode<IUnit>, so every child
                // must implement it.
                foreach (var item in ((INode<IUnit>)child).GetNodes())
                {
                    yield return item;
                }
            }
        }

        public IEnumerable<IUnit> GetNodes(Predicate<IUnit> predicate)
        {
            foreach (var node in GetNodes())
            {
                if (predicate(node))
                    yield return node;
            }
        }
    }
}
