/*
 * Models a controller node that owns lists of Input and Line children and exposes its settings and
 * link state. A connection change on the controller is pushed down to each child through
 * ChangeChildrenConnection. Its own state is reduced to LinkLost or LinkSet and reported up the
 * parent chain only when that value differs from the last one reported. ReloadState re-evaluates
 * the controller first, then each input and then each line in list order.
 */
using dralaria.driver.dea_security_fusion.module.impl.ExtensionMethods;
using dralaria.primitives.@extension;
using dralaria.driver.dea_security_fusion.module.impl.Enums;
using System.Collections.Generic;

namespace dralaria.driver.dea_security_fusion.module.impl.Entities
{
    public class Controller : DeviceBase
    {
        private ControllerStates _currentState = ControllerStates.Unknown;
        /// <summary>
        /// Starts as Startup, a value OnStateChanged never assigns, so the first evaluation always
        /// differs from it and always notifies upward.
        /// </summary>
        private ControllerStates _previousState = ControllerStates.Startup;

        public string Name { get; set; } = string.Empty;
        public string IpAddress { get; set; } = "0.0.0.0";
        public int Port { get; set; } = 8080;
        public string Password { get; set; } = "12345678";
        public int InputToCreate { get; set; }
        public List<Input> Inputs { get; set; } = new List<Input>();
        public List<Line> Lines { get; set;} = new List<Line>();

        public Controller(DeviceBase parent) : base(parent, nameof(ObjectTypesEnum.DEA_SECURITY_FUSION_CONTROLLER))
        {
        }

        protected override void ChangeChildrenConnection(bool isConnected)
        {
            foreach (Input Input in Inputs)
            {
                Input.IsConnected = isConnected;
            }
            
            foreach (Line Line in Lines)
            {
                Line.IsConnected = isConnected;
            }
        }

        protected override void OnStateChanged()
        {
            // Only IsConnected decides the state. For example, being connected gives LinkSet, and
            // a second call while still connected finds LinkSet equal to the stored value and
            // sends nothing.
            if (!IsConnected)
            {
                _currentState = ControllerStates.LinkLost;
            }
            else
            {
                _currentState = ControllerStates.LinkSet;
            }

            if (_currentState != _previousState)
            {
                _previousState = _currentState;
                NotifyStateChangeUpwards(this);
            }
        }
        
        public override Dictionary<string, object> GetSettings()
        {
            var dict = new Dictionary<string, object>
            {
                { "device_number",  DeviceNumber  },
                { "controller_name",  Name  },
                { "ip_address", IpAddress },
                { "port",  Port },
                { "password", Password },
                { "input_to_create", InputToCreate },
            };
            dict.CreateSettings();

            return dict;
        }

        public override Dictionary<string, bool> GetCurrentStatesDictionary()
        {
            // Startup is dropped from the result, so callers get one flag per remaining state with
            // the current state's key true, Unknown included until the first evaluation.
            var omitList = new List<ControllerStates>()
            {
                  ControllerStates.Startup
            };
            return _currentState.BuildEnumDescriptionMatchDictionary(omitList);
        }

        public override void ReloadState()
        {
            base.ReloadState();

            foreach (Input Input in Inputs)
            {
                Input.ReloadState();
            }
            
            foreach (Line Line in Lines)
            {
                Line.ReloadState();
            }
        }
    }
}
