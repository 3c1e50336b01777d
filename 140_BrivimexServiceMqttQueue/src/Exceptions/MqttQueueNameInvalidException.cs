/*
 * Exception for a rejected queue name; for name x the message reads "x" is not a valid queue name.
 */
using System;

namespace Brivimex.Service.MqttQueue.Exceptions {
    
    public class MqttQueueNameInvalidException : Exception {
        
        public MqttQueueNameInvalidException(string queueName) : 
            base($"\"{queueName}\" is not a valid queue name") { }
    }
}
