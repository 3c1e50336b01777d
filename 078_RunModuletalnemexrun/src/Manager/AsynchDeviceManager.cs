/*
 * Runs actions against one DeviceManager one at a time, in the order they were added, by chaining
 * each onto the previous task.
 */
using RunModule.talnemex_run.Communication;
using RunModule.talnemex_run.Communication.Device.DeviceAddress;
using System.Threading.Tasks;
using System;


namespace RunModule.talnemex_run.Manager
{
    /// <summary>
    /// Выполняет посты выполняется в одном потоке
    /// </summary>
    class AsynchDeviceManager
    {
        private volatile Task _lastTask = Task.Factory.StartNew(() => { });
        private DeviceManager _deviceManager;
        private object _lock = new object();

        public DeviceNodeAddress DeviceAddress => _deviceManager.DeviceAddress;

        public AsynchDeviceManager(DeviceManager deviceConnection)
        {
            _deviceManager = deviceConnection;
        }

        public void AddTask(Action<DeviceManager> func)
        {
            // The lock makes reading and replacing the chain's tail atomic, so concurrent callers
            // cannot both continue from one task.
            lock (_lock)
            {
                // Default ContinueWith options run even after a faulted predecessor, so one
                // throwing action does not stop later ones.
                _lastTask = _lastTask.ContinueWith((previous) =>
                {
                    func(_deviceManager);
                });
            }
        }
    }
}
