using DRAREREX.Misc;
using System;
using System.Collections.Concurrent;
using System.Linq;
using SharpHandlers;

namespace DebugForm;
/// <summary>
/// Handles extension sessions
/// </summary>
internal class ExtentionManager
{
    /// <summary>
    /// Ext<see cref="Session"/> handling
    /// </summary>
    ConcurrentDictionary<Guid, Session> _sessions;

    /// <summary>
    /// Initializes new instace of <see cref="ExtentionManager"/>
    /// </summary>
    internal ExtentionManager()
	{
        _sessions = new ConcurrentDictionary<Guid, Session>();
	}

    /// <summary>
    /// Tries to begin<see cref="Session"/>
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="srcType"></param>
    /// <param name="srcId"></param>
    /// <param name="result"></param>
    /// <returns>Status of success or fail of</returns>
    /// <exception cref="InvalidOperationException"></exception>
    internal bool TryCreateSession(Guid guid, string srcType, string srcId, out ISession result)
    {
        // A guid that is already registered throws rather than returning false.
        if (_sessions.ContainsKey(guid))
            throw new InvalidOperationException("Attempt to create existed session!");

        // An empty guid or a blank source type or id gives false with a null result, and nothing
        // is registered.
        if (guid == Guid.Empty || string.IsNullOrWhiteSpace(srcId) || string.IsNullOrWhiteSpace(srcType))
        {
            result = null;
            return false;
        }

        // A new session starts out valid.
        Session session = new Session(guid, srcType, srcId);
        result = session;
        // If another thread registers the same guid first, this returns false but result still
        // holds the unregistered session.
        return _sessions.TryAdd(guid, session);
    }

    /// <summary>
    /// Tryes to end <see cref="Session"/>
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="endedSession"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    internal bool TryEndSession(Guid guid, out ISession endedSession)
    {
        // An empty guid throws here, whereas TryCreateSession returns false for it.
        if (guid == Guid.Empty)
            throw new InvalidOperationException("Wrong session guid!");

        endedSession = null; 
        if (!_sessions.ContainsKey(guid))
            return false;

        // TryRemove decides the outcome, so when two threads end the same session at once only one
        // of them gets true.
        if (_sessions.TryRemove(guid, out Session session))
        {
            // The session is marked invalid so that holders of the returned ISession can see it
            // has ended.
            session.IsValid = false;
            endedSession = session;
            return true;
        }
        else
            return false;
    }

    /// <summary>
    /// Checks session
    /// </summary>
    /// <param name="guid"></param>
    /// <param name="session"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    internal bool TryCheckSession(Guid guid, out ISession session)
    {
        if (guid == Guid.Empty)
            throw new InvalidOperationException("Wrong session guid!");
        // A registered session counts only while IsValid is still true.
        if (_sessions.TryGetValue(guid, out Session ses) && ses.IsValid)
        {
            session = ses;
            return true;
        }
        session = null;
        return false;
    }


    /// <summary>
    /// Determines whether<see cref="Session"/> in sessions
    /// </summary>
    /// <param name="session"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    internal bool IsSessionValid(ISession session)
    {
        if (session == null)
            throw new InvalidOperationException("Session is null!");

        // This compares references across all sessions, so it is a linear scan rather than a
        // lookup by guid.
        var session_val = _sessions.FirstOrDefault((s) => s.Value == session);

        return session_val.Value != null && session_val.Value.IsValid;
    }

    /// <summary>
    /// Injects<see cref="Session"/>to<see cref="Msg"/>
    /// </summary>
    /// <param name="session"></param>
    /// <param name="message"></param>
    /// <returns></returns>
    /// <exception cref="InvalidOperationException"></exception>
    internal bool TryInjectSessionParameters(ISession session, Msg message)
    {
        if (session == null)
            throw new InvalidOperationException("Session is null!");
        // Only a session still in the dictionary is injected; an ended session gives false and
        // leaves the message unchanged.
        var session_val = _sessions.FirstOrDefault((s) => s.Value == session);
        if (session_val.Value != null)
        {
            // The "B" format writes the guid in braces, for example
            // {00000000-0000-0000-0000-000000000000}.
            message.SetParam("pext_session_guid", session_val.Value.SessionGuid.ToString("B"));
            message.SetParam("pext_src_type", session_val.Value.SourceType);
            message.SetParam("pext_src_id", session_val.Value.SourceID);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Hidden from callers, so sessions can be created only through this manager.
    /// </summary>
    private class Session : ISession
    {
        internal Guid SessionGuid { get; private set; }
        public bool IsValid { get; set; }

        internal string SourceType { get; private set; }

        internal string SourceID { get; private set; }

        internal Session(Guid sessionGuid, string sourceType, string sourceId)
        {
            SessionGuid = sessionGuid;
            IsValid = true;
            SourceType = sourceType;
            SourceID = sourceId;
        }
    }
}
