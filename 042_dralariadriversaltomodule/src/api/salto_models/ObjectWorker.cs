/*
 * Parses XML nodes into typed objects and reacts to command responses for them. CreateNewObjects
 * fills NewObjects; ProcessResponse raises ServerException for error responses or passes valid
 * ones to the overridable ProcessValidResponse, whose base version drops deleted ids from both
 * collections.
 */
using System.Xml;

namespace dralaria.driver.salto.module.api.salto_models;

internal abstract class ObjectWorker<T> : ICommandSender where T : SaltoObject, new()
{
    protected Dictionary<string, T> Objects;
    internal List<T> NewObjects;

    internal event EventHandler<SaltoCommandExceptionArgs> ServerException;

    internal ObjectWorker()
    {
        Objects = new Dictionary<string, T>();
        NewObjects = new List<T>();
        // A throwaway T supplies the element name, which is why T needs a parameterless
        // constructor.
        _saltoElementName = new T().SaltoElementName;
    }

    protected string _saltoElementName;

    internal string GetSaltoElementName()
    {
        return _saltoElementName;
    }

    /// <summary>
    /// Appends and never clears, so repeated calls accumulate; nodes failing TryParse are skipped
    /// without error.
    /// </summary>
    internal void CreateNewObjects(XmlNodeList objectNodes)
    {
        foreach (XmlNode node in objectNodes)
        {
            var obj = new T();
            if (!obj.TryParse(node))
            {
                continue;
            }

            NewObjects.Add(obj);
        }
    }

    internal string GetLastNewObjectSaltoId()
    {
        if (NewObjects.Count <= 0)
        {
            return string.Empty;
        }

        return NewObjects.Last().SaltoId;
    }

    public void ProcessResponse(CommandArgs cmdArgs)
    {
        if (SaltoException.IsException(cmdArgs))
        {
            var sex = new SaltoException(cmdArgs.CmdParam);
            // With no subscriber the error is dropped; valid-response handling is skipped either
            // way.
            ServerException?.Invoke(this, new SaltoCommandExceptionArgs(cmdArgs.CmdName, $"{sex.Code} - {sex.Message}"));
        }
        else
        {
            ProcessValidResponse(cmdArgs);
        }
    }

    protected virtual void ProcessValidResponse(CommandArgs cmdArgs)
    {
        var objId = cmdArgs.CmdParam.SelectSingleNode(new T().SaltoIdParamName);
        if (objId == null)
        {
            return;
        }

        // Only commands whose names end in Delete change state: a response with id 7 removes
        // Objects entries whose SaltoId is 7, looked up by 7 as the key, and every NewObjects item
        // with id 7.
        if (!string.IsNullOrEmpty(objId.InnerText) && cmdArgs.CmdName.EndsWith("Delete"))
        {
            var delIds = Objects.Values.Where(o => o.SaltoId == objId.InnerText).Select(v => v.SaltoId).ToList();
            foreach (var delId in delIds)
            {
                Objects.Remove(delId);
            }

            NewObjects.RemoveAll(o => o.SaltoId == objId.InnerText);
        }
    }
}
