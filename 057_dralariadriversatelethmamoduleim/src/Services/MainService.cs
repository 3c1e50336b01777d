/*
 * Owns the list of ETHMA module models and a TcpService built on that same list, and routes each
 * message to one module. After a module changes, its control data is turned into JSON and sent to
 * the TCP client whose remote IP matches the module. StartTCPConnection restarts the listener.
 * CreateEthmaModule adds a module that starts in LINK_LOST. Disabling or disposing stops the
 * listener and empties the module list.
 */
using dralaria.driver.satel_ethma.module.impl.ExtensionMethods;

using dralaria.driver.satel_ethma.module.impl.Helpers;
using dralaria.driver.satel_ethma.module.impl.Mapper.Messsages;
using dralaria.driver.satel_ethma.module.impl.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace dralaria.driver.satel_ethma.module.impl.Services
{
    internal class MainService : IDisposable
    {
        private TcpService _tcpService;
        private EthmaService _ethmaService;
        private JsonHelper _jsonHelper;
        public List<TcpClient> Clients
        {
            get;
            set;
        }
        public List<EthmaModel> Modules
        {
            get;
            set;
        }
        
        public MainService()
        {
            Modules = new List<EthmaModel>();
            _jsonHelper = new JsonHelper();
            _tcpService = new TcpService(Modules);
            Clients = new List<TcpClient>();
            // Clients now refers to the TcpService's own list, so callers see the connections it
            // accepts.
            this.Clients = _tcpService.Clients;            
            _ethmaService = new EthmaService();
        }
        
        private TcpClient GetClientByModel(EthmaModel ethmaModel)
        {
            var ethmaIp = ethmaModel.EthmaIPAddress;

            var acceptedClient = _tcpService.Clients.FirstOrDefault(x =>
              ((IPEndPoint)x.Client.RemoteEndPoint).Address.ToString() == ethmaIp
      );

            return acceptedClient;
        }

        /// <summary>
        /// Module messages are matched on SourceId and child messages on ParentId. Example:
        /// ParentType "SATEL_ETHMA" with ParentId "root/mod1" returns the module whose EthmaId is
        /// "root/mod1".
        /// </summary>
        private EthmaModel GetModule(Msg msg)
        {
            if (msg.SourceType == "SATEL_ETHMA")
            {
                var module = Modules.FirstOrDefault(x => x.EthmaId == msg.SourceId);
                return module;
            }
            else
            {
                var parentType = msg.ParentType;
                var parentId = msg.ParentId;

                if (parentType == "SATEL_ETHMA")
                {
                    var module = Modules.FirstOrDefault(x => x.EthmaId == parentId);
                    return module;
                }
                else
                {
                    // When the parent is not a module, the first module is used. An empty list
                    // gives null.
                    return Modules.FirstOrDefault();
                }
            }
        }

        private async Task SendRequest(EthmaModel ethmaModel)
        {
            // If the TCP service stopped after RECOVERY SERVICE we need to start it when the first CREATE_ETHMA is recived!                       

            if (!_tcpService.IsListening)
            {
                // When not listening, the listener is restarted on its stored Ip and Port before
                // the send is attempted.
                _tcpService.StopConnection();

                if (!string.IsNullOrEmpty(_tcpService.Ip.ToString()))
                {
                    if (!string.IsNullOrEmpty(_tcpService.Port.ToString()))
                    {
                        await _tcpService.StartConnection(_tcpService.Ip, _tcpService.Port, 3, 5000);
                    }
                }
            }


            // The JSON is sent only when a client for the module's IP is connected. Otherwise the
            // changes stay in the model.
            var acceptedClient = GetClientByModel(ethmaModel);
            if (acceptedClient != null && acceptedClient.Connected)
            {
                var json = _jsonHelper.ProcessControlData(ethmaModel);
                _tcpService.SendMessage(acceptedClient, ethmaModel, json);
            }
        }
        public void StartTCPConnection(Msg msg)
        {
            var ip = msg.ConnectionSetupMessage.ConnectionIpControl;
            var port = msg.ConnectionSetupMessage.ConnectionPortControl;
            _tcpService.ServiceId = msg.SourceId;
            _tcpService.PollingTime = msg.ConnectionSetupMessage.PollingTime;
            // The listener is always stopped and then restarted on the given IP and port.
            _tcpService.StopConnection();
            if (!string.IsNullOrEmpty(ip.ToString()) && !string.IsNullOrEmpty(port.ToString()))
            {
                // StartConnection is not awaited, so the listener starts after this method
                // returns.
                _ = _tcpService.StartConnection(ip, port, 3, 5000);
            }
        }
        public void DisableTCPConnection()
        {
            // Nothing happens unless the listener is running. Each module is marked disabled and
            // its states are set before the list is emptied.
            if (_tcpService.IsListening)
            {
                _tcpService.StopConnection();
                foreach (var module in Modules)
                {
                    module.IsDisabled = true;
                    module.SetAllStates();
                }
                Modules.Clear();
            }
        }
        public void CreateEthmaModule(Msg msg)
        {
            // A repeated create for an existing EthmaId adds nothing but still applies the
            // parameters below.
            if (!Modules.Any(x => x.EthmaId == msg.SourceId))
            {
                var newModule = new EthmaModel(msg.SourceId);
                newModule.IsDisabled = false;
                Modules.Add(newModule);

                _ethmaService.ClearEvents(newModule);

                // A new module that is not connected starts with LINK_LOST states and events.
                if (!newModule.IsConnected)
                {
                    newModule.SetStatesEventsToEthma("LINK_LOST");
                    newModule.SetAllStates();
                }
            }

            SetParameters(msg);
        }
        public void RemoveEthmaModule(Msg msg)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            // The module's states are set to disabled before it is removed from the list that the
            // TCP service shares.
            module.IsDisabled = true;
            module.SetAllStates();
            Modules.Remove(module);
        }
        public void CreateEthmaChild(Msg msg)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            _ethmaService.CreateEthmaChild(module, msg);
        }
        public void RemoveEthmaChild(Msg msg)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            _ethmaService.DeleteEthmaChild(module, msg);
        }
        public void SetParameters(Msg msg)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            _ethmaService.SetControlData(module, msg);
            // SendRequest is started without being awaited, so any listener restart and the send
            // run after this method returns.
            SendRequest(module);
        }
        public void ClearChildAlarm(Msg msg)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            var response  = _ethmaService.ClearChildAlarm(module, msg);

            // A "CMD_FAIL" result skips the send. Any other result, including an empty string,
            // pushes the module's data.
            if(response != "CMD_FAIL")
            {
                SendRequest(module);
            }
        }
        public void Block(Msg msg, bool disable)
        {
            var module = GetModule(msg);

            if (module == null)
            {
                return;
            }

            var response = _ethmaService.Block(module, msg, disable);

            if (response != "CMD_FAIL")
            {
                SendRequest(module);
            }
        }
        public void Dispose()
        {
            // Stops the listener and disables the modules before both shared lists are cleared.
            DisableTCPConnection();
            Clients.Clear();
            Modules.Clear();
        }
    }
}
