namespace dralaria.driver.selnora.module.api.Realtime.Events
{
    /// <summary>
    /// Contains the information provided when a notification is sent
    /// </summary>
    public class NotificationEventArgs : EventArgs
    {
        /// <summary>
        /// The Id of the notification
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The Id of the source that triggered this notification
        /// </summary>
        public int SourceId { get; set; }

        /// <summary>
        /// The Type of the source
        /// </summary>
        public string SourceType { get; set; } = string.Empty;

        /// <summary>
        /// The name of the source
        /// </summary>
        public string SourceName { get; set; } = string.Empty;

        /// <summary>
        /// The date the notification occured
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// The message of the notification
        /// </summary>
        public string Message { get; set; } = string.Empty;

        /// <summary>
        /// A link to the source of the Notification
        /// </summary>
        public string Link { get; set; } = string.Empty;

        /// <summary>
        /// Extra Metadata Fields
        /// </summary>
        public List<string> Metadata { get; set; } = new List<string>();

        /// <summary>
        /// The Id of the user that triggered this notification
        /// </summary>
        public int UserId { get; set; }

        /// <summary>
        /// The Id of the partition
        /// </summary>
        public int PartitionId { get; set; }

        /// <summary>
        /// The type of the notification
        /// </summary>
        public string NotificationType { get; set; } = string.Empty;

        /// <summary>
        /// Association device for a given camera. Event triggered by this device will try to correlate a camera.
        /// </summary>
        public string CameraAssociationDevice { get; set; } = string.Empty;

        /// <summary>
        /// Amount of time before the event to correlate a camera
        /// </summary>
        public string CameraAssociationTime { get; set; } = string.Empty;


        /// <summary>
        /// The form of the input/door/alarmarea that generated this notification
        /// </summary>
        public string StateValues { get; set; }  = string.Empty;
    }
}
