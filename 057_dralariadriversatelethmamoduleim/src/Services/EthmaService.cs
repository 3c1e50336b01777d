/*
 * Applies application messages to an in-memory ETHMA module model. Each method finds an input,
 * output, AC input or 1-Wire entry by message type and id, then loads settings into it, binds or
 * unbinds an application id, clears its alarm or blocks it. Alarm and block actions first clear
 * the model's pending event changes. They then pass the entry's result string to the shared events
 * emulator and return it, and MainService compares that string with "CMD_FAIL".
 */
using dralaria.driver.satel_ethma.module.impl.Emulators;
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;
using dralaria.driver.satel_ethma.module.impl.Helpers;
using dralaria.driver.satel_ethma.module.impl.Mapper;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
using dralaria.driver.satel_ethma.module.impl.Model;
using dralaria.driver.satel_ethma.module.impl.Model.ControlEntities;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;

namespace dralaria.driver.satel_ethma.module.impl.Services
{
    internal class EthmaService
    {
        private readonly ILogger _logger = Logger.Log;
        private EventsEmulator _eventsEmulator;
        public EthmaService()
        {
            _eventsEmulator = EventsEmulator.GetInstance();
        }
        /// <summary>
        /// With searchByIdControl true, the entry is matched on IdControl from the I/O message.
        /// With it false, the entry is matched on Id against SourceId. An empty search id or an
        /// unknown SourceType gives null. Example: SourceType "SATEL_ETHMA_OUTPUT" with SourceId
        /// "x" returns the first output whose Id is "x".
        /// </summary>
        private EthmaIOBase FindChild(EthmaModel ethmaModel, Msg msg, bool searchByIdControl)
        {
            var sourceType = msg.SourceType;
            var searchId = string.Empty;
            Func<EthmaIOBase, bool> searchLambda;

            if (searchByIdControl)
            {
                searchId = msg.EthmaIoMessage.IdControl;
                searchLambda = x => x.IdControl == searchId;
            }
            else
            {
                searchId = msg.SourceId;
                searchLambda = x => x.Id == searchId;
            }

            if (string.IsNullOrEmpty(searchId) || searchLambda == null)
            {
                return null;
            }

            switch (sourceType)
            {
                case "SATEL_ETHMA_INPUT":
                    return ethmaModel.Inputs.FirstOrDefault(searchLambda);
                case "SATEL_ETHMA_OUTPUT":
                    return ethmaModel.Outputs.FirstOrDefault(searchLambda);
                case "SATEL_ETHMA_INPUT_AC":
                    return ethmaModel.AcInputs.FirstOrDefault(searchLambda);
                case "SATEL_ETHMA_ONE_WIRE":
                    return ethmaModel.OneWires.FirstOrDefault(searchLambda);
                default:
                    return null;
            }
        }
        public void SetControlData(EthmaModel ethmaModel, Msg msg)
        {
            // Messages aimed at the module itself update the module configuration instead of a
            // child entry.
            if (msg.SourceType == "SATEL_ETHMA")
            {
                ethmaModel.ReadModelConfiguration(msg);
                return;
            }

            var child = FindChild(ethmaModel, msg, false);

            if (child == null)
            {
                return;
            }

            (child as IAppCommunication).ReadFromApplication(msg);
        }
        public void CreateEthmaChild(EthmaModel ethmaModel, Msg msg)
        {
            var newChildId = msg.SourceId;

            // A new child has no application id yet, so it is found by IdControl and then given
            // SourceId as its Id.
            var child = FindChild(ethmaModel, msg, true);
            if (child == null)
            {
                return;
            }

            child.Id = newChildId;
            if (child is IAppCommunication readData)
            {
                readData.ReadFromApplication(msg);
            }
            // Resets the child's modified dictionary once the initial settings have been read.
            child.ClearModifiedDictionary();

            _logger.LogInformation("CreateEthmaChild created | CHILD ID: " + child.Id + " | CHILD TYPE: " + child.Type);
        }
        public void DeleteEthmaChild(EthmaModel ethmaModel, Msg msg)
        {
            var child = FindChild(ethmaModel, msg, false);

            if (child == null)
            {
                return;
            }

            // Setting an empty Id unbinds the entry, so later lookups by a non-empty SourceId no
            // longer match it.
            child.Id = string.Empty;
            _logger.LogInformation("CreateEthmaChild error | CHILD ID: " + child.Id + " | CHILD TYPE: " + child.Type);
        }
        public string ClearChildAlarm(EthmaModel ethmaModel, Msg msg)
        {
            // Pending event changes are cleared before the action, so the model's event dictionary
            // holds only what follows.
            ClearEvents(ethmaModel);

            var child = FindChild(ethmaModel, msg, false);

            // Only digital inputs can clear an alarm. Any other entry, or none, returns an empty
            // string, which MainService does not treat as "CMD_FAIL".
            if (child is not EthmaDigitalInput input)
            {
                return string.Empty;
            }

            var res = input.ClearAlarm();
            var description = CoreMessageHelper.GetReactDescription(msg);
            _eventsEmulator.EmulateEvent(input.Type, input.Id, res, description);

            _logger.LogInformation("ClearChildAlarm | IO ID: " + child.Id + " | Type: " + child.Type);

            return res;
        }
        public string Block(EthmaModel ethmaModel, Msg msg, bool disable)
        {
            ClearEvents(ethmaModel);

            var child = FindChild(ethmaModel, msg, false);

            if (child == null)
            {
                return string.Empty;
            }

            // `disable` is passed through to the entry, and the entry's result string is both
            // emulated as an event and returned.
            var res = child.Block(disable);
            var description = CoreMessageHelper.GetReactDescription(msg);
            _eventsEmulator.EmulateEvent(child.Type, child.Id, res, description);

            _logger.LogInformation($"Block error | IO ID: {child.Id} | Type: {child.Type} | {description}");

            return res;
        }

        public void ClearEvents(EthmaModel ethmaModel)
        {
            ethmaModel.Events.ClearModifiedDictionary();
        }
    }
}
