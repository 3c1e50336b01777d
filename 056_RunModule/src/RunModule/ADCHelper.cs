/*
 * Keeps a locked set of analog inputs to poll and turns device answers into readings for them.
 * GetADCRequests is the polling side: it hands out at most one new measurement request per port
 * per call and marks that item Requested. ProcessADCResult is the answer side: it matches a reply
 * to an item by port, device and input address, marks it Completed and forwards the value with a
 * name and a unit. Each item's State and its timestamp link the two sides, and every read or
 * change of the set itself happens under a lock on it.
 */
namespace RunModule
{
    internal sealed class ADCHelper
    {
        internal ADCHelper()
        {
            _items = [];
        }
        /// <summary>
        /// Items compare equal by their input, so adding an input that is already in the set leaves
        /// the set unchanged.
        /// </summary>
        internal void AddInput(Input input)
        {
            lock (_items)
            {
                _items.Add(new ADCItem(input));
            }
        }
        /// <summary>
        /// A fresh item built from the same input matches the stored one through that input-based
        /// equality, which is how removal finds it.
        /// </summary>
        internal void RemoveInput(Input input)
        {
            lock (_items)
            {
                _items.Remove(new ADCItem(input));
            }
        }
        internal void Clear()
        {
            lock (_items)
            {
                _items.Clear();
            }
        }
        /// <summary>
        /// Finds the array entry whose DATA.NAME equals nameBlock, takes the first element of its
        /// DATA.VALUES and returns that element's VALUE cast to T.
        /// </summary>
        private static T getValue<T>(RPCArray ar, string nameBlock) where T : RPCValue
        {
            return (T) ar.Values.Find(x => x.Navigate<RPCString>("DATA", "NAME").Value == nameBlock).Navigate<RPCArray>("DATA", "VALUES").Values.First().Navigate<T>("VALUE");
        }
        internal void ProcessADCResult(OrionPacket e)
        {
            RPCStruct address = e.Values[0].Navigate<RPCStruct>("RESULTDATA", "DEVICES");
            RPCString header = address.Navigate<RPCString>(RS_CMND_ASW, "NAME");
            RPCArray body = address.Navigate<RPCArray>(RS_CMND_ASW, CLCT_DATA);
            // Leaves without effect unless the answer is a named telemetry block with collected
            // data and an address that parses.
            if (header == null || body == null || header.Value != ADC_DATA || !OrionAddress.TryParse(address.Navigate<RPCStruct>("ADDRESS"), out OrionAddress da))
            {
                return;
            }
            // Both fields are found by the exact block names in the constants below; the input
            // number decides which item the reading belongs to.
            RPCInt value = getValue<RPCInt>(body, ADC_VALUE);
            RPCInt inputAddr = getValue<RPCInt>(body, NUM_SHLEIF);
            if (value == null || inputAddr == null)
            {
                return;
            }
            ADCItem item;
            lock (_items)
            {
                // Only this lookup runs under the lock; the state change and the message below act
                // on the item found here.
                item = _items.FirstOrDefault(i => i.Port.Address == da.Port && i.Device.Address == da.Device && i.Input.Address == inputAddr.Value);
            }
            if (item != null)
            {
                // Setting the state also restamps the item, which moves it to the back of its
                // port's request order and keeps the port from getting a new request for at least
                // a second.
                item.State = ADCState.Completed;
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                    { "delete_previous", 1 },
                    { "ANALOG.count", 1 },
                    { "ANALOG.value.0", value.Value }
                };
                // Only humidity and temperature inputs get a message; any other type returns here
                // after the item has already been marked Completed.
                switch (item.Input.ShleifType)
                {
                    case Input.ShleifTypes.HumidityShleif:
                        parameters.Add("ANALOG.name.0", HUMIDITY);
                        parameters.Add("ANALOG.unit.0", PERCENT);
                        break;
                    case Input.ShleifTypes.TempShleif:
                        parameters.Add("ANALOG.name.0", TEMP);
                        parameters.Add("ANALOG.unit.0", CELSIUS);
                        break;
                    default:
                        return;
                }
                item.Input.SendMessage("ANALOG_PARAMS", parameters);
            }
        }
        internal List<OrionPacket> GetADCRequests()
        {
            lock (_items)
            {
                DateTime now = DateTime.Now;
                // A request still unanswered after ten seconds goes back to Initial; because that
                // restamps the item, its port also sits out this pass.
                _items.Where(i => i.State == ADCState.Requested && (now - i.StateTime).TotalMilliseconds >= 10000).ToList().ForEach(i => i.State = ADCState.Initial);
                List<OrionPacket> result = [];
                foreach (IGrouping<Port, ADCItem> ports in _items.GroupBy(i => i.Port))
                {
                    // A port is eligible only when its most recent state change is at least one
                    // second old, so a change 400 ms ago skips the port this time.
                    if ((now - ports.Max(i => i.StateTime)).TotalMilliseconds >= 1000)
                    {
                        // Among the port's items not waiting for an answer, the one whose state
                        // changed longest ago is picked, so the port's inputs are polled in turn.
                        ADCItem readyToRequest = ports.Where(i => i.State != ADCState.Requested).OrderBy(i => i.StateTime).FirstOrDefault();
                        if (readyToRequest != null)
                        {
                            readyToRequest.State = ADCState.Requested;
                            result.Add(readyToRequest.GetRequest());
                        }
                    }
                }
                return result;
            }
        }
        private readonly static string RS_CMND_ASW = "RSCOMMANDANSWER";
        private readonly static string CLCT_DATA = "COLLECTDATA";
        /// <summary>
        /// These names are compared by exact string equality with fields in the answer, so their
        /// text must match what the device sends character for character.
        /// </summary>
        private readonly static string ADC_DATA = "ДАННЫЕ ТЕЛЕИЗМЕРЕНИЯ(АЦП)";
        private readonly static string ADC_VALUE = "Значение АЦП";
        private readonly static string NUM_SHLEIF = "Номер ШС (0-запрос напряжения питания)";
        private readonly static string TEMP = "Температура";
        private readonly static string HUMIDITY = "Влажность";
        private readonly static string CELSIUS = "\u00B0C";
        private readonly static string PERCENT = "%";
        private HashSet<ADCItem> _items;
    }
}
