using dralaria.driver.satel_ethma.module.impl.Enums;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;
using System.Text;

namespace dralaria.driver.satel_ethma.module.impl.Helpers;

/// <summary>
/// Translates between the module's JSON key scheme and the model entities: I, BI, S, BS, O, AC, BAC
/// and GEV on receive, plus MO and TO when building commands.
/// </summary>
internal class JsonHelper
{
    /// <summary>
    /// Represents an instance of the <see cref="ILogger"/> interface used for logging.
    /// The default value is <see cref="Logger.Log"/>.
    /// </summary>
    /// <remarks>
    /// This instance can be used to log messages throughout the application. It is assigned the default value of <see cref="Logger.Log"/>.
    /// </remarks>
    /// <seealso cref="ILogger"/>
    /// <seealso cref="Logger.Log"/>
    private ILogger _logger = Logger.Log;

    /// <summary>
    /// Serializes the event control data.
    /// </summary>
    /// <param name="events">The events control data to serialize.</param>
    /// <returns>The serialized event control data as a string.</returns>
    private string SerializeEventControl(EthmaEvents events)
    {
        // Returns an empty string when none of the three event controls changed, so the caller
        // adds nothing for events.
        StringBuilder message = new StringBuilder();
        if (events.IsPropertyModified("StartIndexControl") ||
            events.IsPropertyModified("EventsCountControl") ||
            events.IsPropertyModified("DirectionControl"))
        {
            // The placeholders are swapped by text replacement, so replacing "index" before the
            // others matters only in that none of the substituted numbers contain the later
            // placeholder words.
            string structure = "{\"GEV\":{\"EV\":index, \"CNT\":count, \"DIR\":\"direction\"}}, ";
            message.Append(structure);
            message.Replace("index", events.StartIndexControl.ToString());
            message.Replace("count", events.EventsCountControl.ToString());
            // A DirectionControl of 0 is sent as "+" and any other value as "-".
            message.Replace("direction", events.DirectionControl == 0 ? "+" : "-");
        }

        // The modified flags are cleared whether or not a command was built, so a change is sent
        // once at most.
        events.ClearModifiedDictionary();
        return message.ToString();
    }

    /// <summary>
    /// Serializes the control settings for the input AC.
    /// </summary>
    /// <param name="inputsAc">The input AC control instance.</param>
    /// <returns>The serialized control settings for the input AC.</returns>
    private string SerializeACInputControl(IEnumerable<InputAC> inputsAc)
    {
        // Only the first AC input is used; First throws on an empty collection, and that exception
        // is caught in ProcessControlData.
        InputAC inputAc = inputsAc.First();

        if (inputAc != null && inputAc.IsPropertyModified("LockControl"))
        {
            string command = "\"BAC\":" + inputAc.LockControl + ", ";
            inputAc.ClearModifiedDictionary();
            return command;
        }

        inputAc.ClearModifiedDictionary();
        return string.Empty;
    }

    /// <summary>
    /// Serializes the inputs control.
    /// </summary>
    /// <param name="inputs">The collection of inputs to be serialized.</param>
    /// <returns>The serialized inputs control as a string.</returns>
    private string SerializeInputsControl(IEnumerable<Input> inputs)
    {
        // Entries whose IdControl is empty are skipped and keep their modified flags.
        StringBuilder message = new StringBuilder();

        foreach (Input input in inputs.Where(x => x.IdControl != string.Empty))
        {
            if (input.IsPropertyModified("LockControl"))
            {
                message.Append($"\"BI{input.IdControl}\":{input.LockControl}, ");
            }
            input.ClearModifiedDictionary();
        }

        return message.ToString();
    }

    /// <summary>
    /// Serializes the output control.
    /// </summary>
    /// <param name="outputs">The collection of outputs.</param>
    /// <returns>The serialized output control as a string.</returns>
    private string SerializeOutputControl(IEnumerable<Output> outputs)
    {
        StringBuilder message = new StringBuilder();

        // The key prefix depends on LogicControl: 0 gives O, 1 gives MO, and 2 gives TO. For
        // example, output 3 with logic 1 and lock 1 yields "MO3":1.
        foreach (Output output in outputs.Where(x => x.IdControl != string.Empty))
        {
            bool isLogicModified = output.IsPropertyModified("LogicControl"); ;
            bool isLockModified = output.IsPropertyModified("LockControl"); ;

            int logic = output.LogicControl;
            switch (logic)
            {
                case 0 when isLogicModified || isLockModified:
                    message.Append($"\"O{output.IdControl}\":{output.LockControl}, ");
                    break;
                case 1 when isLogicModified || isLockModified:
                    message.Append($"\"MO{output.IdControl}\":{output.LockControl}, ");
                    break;

                // With logic 2, a command is only emitted when LockControl is 1; setting it to 0
                // sends nothing, yet the flags are still cleared.
                case 2 when (isLogicModified || isLockModified) && output.LockControl == 1:
                    message.Append($"\"TO{output.IdControl}\":{output.LockControl}, ");
                    break;
            }

            // Flags are cleared even when no case matched, so a logic value outside 0 to 2
            // discards the change.
            output.ClearModifiedDictionary();
        }

        return message.ToString();
    }

    /// <summary>
    /// Serializes the control settings for one-wire devices.
    /// </summary>
    /// <param name="oneWires">The collection of one-wire devices.</param>
    /// <returns>The serialized control settings for one-wire devices.</returns>
    private string SerializeOneWireControl(IEnumerable<OneWire> oneWires)
    {
        StringBuilder message = new StringBuilder();

        foreach (OneWire oneWire in oneWires.Where(x => x.IdControl != string.Empty))
        {
            if (oneWire.IsPropertyModified("LockControl"))
            {
                message.Append($"\"BS{oneWire.IdControl}\":{oneWire.LockControl}, ");
            }
            oneWire.ClearModifiedDictionary();
        }

        return message.ToString();
    }

    /// <summary>
    /// Deserializes the received AC inputs.
    /// </summary>
    /// <param name="inputsAC">The collection of AC inputs.</param>
    /// <param name="root">The JSON object representing the received data.</param>
    private void DeserializeReceivedACInput(IEnumerable<InputAC> inputsAC, JObject root)
    {
        // Assumes at least one AC input exists; First throws otherwise, and the caller's catch
        // then skips the rest of the reply.
        InputAC inputAc = inputsAC.First();

        JToken acInputState = root.GetValue("AC");
        JToken acInputLock = root.GetValue("BAC");

        if (acInputState != null)
        {
            inputAc.State = acInputState.ToObject<int>();
        }
        // A state reported without a BAC key is read as unlocked, and LockControl is realigned
        // with it.
        if (acInputLock == null && acInputState != null)
        {
            inputAc.Locked = false;
            inputAc.Locked = false;

            // LockControl is assigned only on a difference, which keeps the modified flag
            // untouched when nothing changed.
            if (inputAc.LockControl != Convert.ToInt32(inputAc.Locked))
            {
                inputAc.LockControl = Convert.ToInt32(inputAc.Locked);
            }
        }
        if (acInputLock != null)
        {
            inputAc.Locked = acInputLock.ToObject<bool>();

            if (inputAc.LockControl != Convert.ToInt32(inputAc.Locked))
            {
                inputAc.LockControl = Convert.ToInt32(inputAc.Locked);
            }
        }

        if (acInputState != null || acInputLock != null)
        {
            inputAc.WriteToApplication();
        }
    }

    /// <summary>
    /// Deserializes the received events data.
    /// </summary>
    /// <param name="events">The collection of events.</param>
    /// <param name="root">The root JSON object.</param>
    private void DeserializeReceivedEvents(EthmaEvents events, JObject root)
    {
        // The hard cast throws if GEV is present but is not an array. Only the first element is
        // read, even when more than one event was requested.
        JArray arrayToken = (JArray)root["GEV"];
        if (arrayToken != null && arrayToken.Count > 0)
        {
            JObject obj = (JObject)arrayToken[0];

            JToken eventIndex = obj.GetValue("EV");
            JToken eventType = obj.GetValue("ET");
            JToken eventTime = obj.GetValue("TS");
            JToken eventDescription = obj.GetValue("DATA");


            if (eventIndex != null)
            {
                events.Index = eventIndex.ToObject<int>();
            }
            if (eventType != null)
            {
                events.Type = eventType.ToObject<int>();
            }
            if (eventTime != null)
            {
                events.Time = eventTime.ToObject<string>();
            }
            if (eventDescription != null)
            {
                events.Description = eventDescription.ToObject<string>();
            }

            events.WriteToApplication();
        }
    }

    /// <summary>
    /// Deserializes the received OneWire data.
    /// </summary>
    /// <param name="oneWires">The collection of OneWire objects to update.</param>
    /// <param name="root">The JSON object containing the OneWire data.</param>
    private void DeserializeReceivedOneWires(IEnumerable<OneWire> oneWires, JObject root)
    {
        // The ids probed are 1 to 8, matched against IdControl as strings; entities with any other
        // id are never updated from a reply.
        for (int i = 1; i < 9; i++)
        {
            string id = i.ToString();
            JToken oneWireState = root.GetValue($"S{i}");
            JToken oneWireLock = root.GetValue($"BS{i}");

            OneWire oneWire = oneWires.FirstOrDefault(x => x.IdControl == id);
            if (oneWire != null)
            {
                if (oneWireState != null)
                {
                    oneWire.State = oneWireState.ToObject<int>();
                }
                // A missing BS key alongside a state means unlocked. Unlike inputs, LockControl is
                // not resynced here.
                if (oneWireLock == null && oneWireState != null)
                {
                    oneWire.Locked = false;
                }
                if (oneWireLock != null)
                {
                    oneWire.Locked = oneWireLock.ToObject<bool>();
                }
                if (oneWireState != null || oneWireLock != null)
                {
                    oneWire.WriteToApplication();
                }
            }
        }
    }

    /// <summary>
    /// Deserializes the received inputs from a JSON object.
    /// </summary>
    /// <param name="inputs">The collection of inputs.</param>
    /// <param name="root">The JSON object containing the received inputs.</param>
    private void DeserializeReceivedInputs(IEnumerable<Input> inputs, JObject root)
    {
        for (int i = 1; i < 9; i++)
        {
            string id = i.ToString();
            JToken inputState = root.GetValue($"I{i}");
            JToken inputLock = root.GetValue($"BI{i}");

            Input input = inputs.FirstOrDefault(x => x.IdControl == id);
            if (input != null)
            {
                if (inputState != null)
                {
                    input.State = inputState.ToObject<int>();
                }

                // A state without a BI key clears the lock, and LockControl is kept in step so a
                // later serialize does not resend a stale lock.
                if (inputLock == null && inputState != null)
                {
                    input.Locked = false;

                    if (input.LockControl != Convert.ToInt32(input.Locked))
                    {
                        input.LockControl = Convert.ToInt32(input.Locked);
                    }
                }
                if (inputLock != null)
                {
                    input.Locked = inputLock.ToObject<bool>();

                    if (input.LockControl != Convert.ToInt32(input.Locked))
                    {
                        input.LockControl = Convert.ToInt32(input.Locked);
                    }
                }
                if (inputState != null || inputLock != null)
                {
                    input.WriteToApplication();
                }
            }
        }
    }

    /// <summary>
    /// Deserializes the received outputs and updates the state of each output.
    /// </summary>
    /// <param name="outputs">The collection of outputs to update.</param>
    /// <param name="root">The JSON object containing the received outputs.</param>
    private void DeserializeReceivedOutputs(IEnumerable<Output> outputs, JObject root)
    {
        // Outputs are probed only for ids 1 to 4, and only the O key is read; lock state is not
        // taken from replies.
        for (int i = 1; i < 5; i++)
        {
            JToken outputState = root.GetValue($"O{i}");

            Output output = outputs.FirstOrDefault(x => x.IdControl == i.ToString());
            if (output != null && outputState != null)
            {
                output.State = outputState.ToObject<int>();
                output.WriteToApplication();
            }
        }
    }

    /// <summary>
    /// Processes the received data from an Ethma device and updates the Ethma model accordingly.
    /// </summary>
    /// <param name="ethmaModel">The Ethma model to update.</param>
    /// <param name="root">The JSON object containing the received data.</param>
    public void ProcessReceivedData(EthmaModel ethmaModel, JObject root)
    {
        // Any exception stops the remaining sections; sections already applied stay applied, and
        // the error is logged.
        try
        {
            // case when ethma return {} for our request
            if (root.ToString() == "{}")
            {
                return;
            }

            // Events go first, then AC input, inputs, 1-Wire and outputs.
            DeserializeReceivedEvents(ethmaModel.Events, root);

            DeserializeReceivedACInput(ethmaModel.AcInputs, root);

            DeserializeReceivedInputs(ethmaModel.Inputs, root);

            DeserializeReceivedOneWires(ethmaModel.OneWires, root);

            DeserializeReceivedOutputs(ethmaModel.Outputs, root);

        }
        catch (Exception ex)
        {
            _logger.LogError(
                $"ProcessReceivedData error | IP: {ethmaModel.EthmaIPAddress}, PORT: {ethmaModel.EthmaPort} | JSON OBJECT: {root} |  {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
        }
    }

    /// <summary>
    /// Processes control data for an Ethma model.
    /// </summary>
    /// <param name="ethmaModel">The Ethma model to process.</param>
    /// <returns>The processed control data as a string.</returns>
    public string ProcessControlData(EthmaModel ethmaModel)
    {
        // Builds a single JSON object out of the "key":value, fragments from each section. Calling
        // it clears every modified flag it visits.
        StringBuilder message = new StringBuilder();
        try
        {
            message.Append("{ ");

            string events = SerializeEventControl(ethmaModel.Events);
            if (!string.IsNullOrEmpty(events))
            {
                message.Append(events);
            }

            string acInputs = SerializeACInputControl(ethmaModel.AcInputs);
            if (!string.IsNullOrEmpty(acInputs))
            {
                message.Append(acInputs);
            }

            string inputs = SerializeInputsControl(ethmaModel.Inputs);
            if (!string.IsNullOrEmpty(inputs))
            {
                message.Append(inputs);
            }

            string outputs = SerializeOutputControl(ethmaModel.Outputs);
            if (!string.IsNullOrEmpty(outputs))
            {
                message.Append(outputs);
            }

            string oneWire = SerializeOneWireControl(ethmaModel.OneWires);
            if (!string.IsNullOrEmpty(oneWire))
            {
                message.Append(oneWire);
            }


            //for cases when inputs are not modified but json command buffer is no empty

            if (message.Length > 0 && message[message.Length - 2] == ',')
            {
                message.Length--;
                message.Length--;
            }


            message.Append("}");
            return message.ToString();
        }
        catch (Exception ex)
        {
            _logger.LogError(
                $"ProcessControlData error | IP: {ethmaModel.EthmaIPAddress}, PORT: {ethmaModel.EthmaPort} | MESSAGE: {message} |  {ex.Message} | {ex.InnerException} | {ex.StackTrace}");
            return string.Empty;
        }
    }

    /// <summary>
    /// Converts a message to a JSON object.
    /// </summary>
    /// <param name="ethmaModel">The EthmaModel object.</param>
    /// <param name="message">The message to be converted.</param>
    /// <returns>The message converted to a JSON object.</returns>
    public JObject ConvertToJson(EthmaModel ethmaModel, string message)
    {
        //message trimming begin at "{" end at "}]}" or "}" whatever comes first
        int indexStart = message.IndexOf('{');
        // A message with no '{' leaves the trimmed text empty, and an empty JObject is returned.
        string messageTrimmed = string.Empty;
        if (indexStart >= 0)
        {
            messageTrimmed = message.Substring(indexStart);
        }

        // "}]}" is preferred whenever it appears anywhere, so the GEV array reply is kept whole;
        // otherwise the text is cut at the first '}', which drops anything nested after it.
        int indexEndForArray = messageTrimmed.IndexOf("}]}");
        int indexEnd = messageTrimmed.IndexOf('}');

        if (indexEndForArray >= 0)
        {
            messageTrimmed = messageTrimmed.Substring(0, indexEndForArray + 3);
        }
        else if (indexEnd >= 0)
        {
            messageTrimmed = messageTrimmed.Substring(0, indexEnd + 1);
        }

        try
        {
            JObject root = new JObject();
            //when ethma return empty message "" it is received like that after request changing something,  we cant return empty object cause error
            if(messageTrimmed != string.Empty)
            {
                root = JObject.Parse(messageTrimmed);
            }
            return root;

        }
        catch (Exception e)
        {
            _logger.LogError(
                $"ConvertToJson error | IP: {ethmaModel.EthmaIPAddress}, PORT: {ethmaModel.EthmaPort} | MESSAGE: {message} |  {e.Message} | {e.InnerException} | {e.StackTrace}");
            // A parse failure is logged and gives an empty object, so callers never receive null.
            return new JObject();
        }
    }
}
