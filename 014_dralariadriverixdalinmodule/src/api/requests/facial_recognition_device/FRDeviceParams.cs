/*
 * Holds the recognition, keypad, relay and reboot settings carried as
 * AddFRDeviceRequest.DeviceParams. Every property is a plain field-backed value with no range
 * checks, so integers start at 0, flags start at false, and whatever a caller assigns is stored as
 * is. As a record, it compares and hashes field by field, except for RecognitionModes as noted
 * there.
 */
namespace dralaria.driver.ixdalin.module.api.requests.facial_recognition_device
{
    public record FRDeviceParams
    {
        private Int32 _swipeMode;

        private Boolean _enableLivenessDetection;

        private Boolean _enableEditFaceInformation;

        private Int32 _rebootInterval;

        private Int32 _rebootTime;

        private Boolean _enableOnlyPINAccess;

        /// <summary>
        /// Starts as an empty array, not null. Record equality compares this array by reference, so
        /// two instances whose arrays have the same contents are unequal, and a `with` copy shares
        /// the same array.
        /// </summary>
        private Int32[] _recognitionModes = new Int32[0];

        /// <summary>
        /// Stored separately from RecognitionModes; nothing in this record ties the flag to the
        /// array's contents.
        /// </summary>
        private Boolean _useRecognitionModes;

        private Boolean _wiegandKeyPad;

        /// <summary>
        /// Kept independent of WiegandKeyPad, so setting a length does not turn the keypad flag on.
        /// </summary>
        private Int32 _wiegandKeyPadLength;

        private Boolean _scrambleKeyPad;

        private Boolean _openRelay;

        private Int32 _openRelayInterval;

        private Int32 _recognitionAngle;

        private Int32 _recognitionThreshold;

        /// <summary>
        /// Distance is a string, unlike the integer angle and threshold, and it starts empty rather
        /// than null.
        /// </summary>
        private String _recognitionDistance = string.Empty;

        public Int32 SwipeMode
        {
            get => _swipeMode;
            set => _swipeMode = value;
        }
        
        public Boolean EnableLivenessDetection
        {
            get => _enableLivenessDetection;
            set => _enableLivenessDetection = value;
        }

        public Boolean EnableEditFaceInformation
        {
            get => _enableEditFaceInformation;
            set => _enableEditFaceInformation = value;
        }

        public Int32 RebootInterval
        {
            get => _rebootInterval;
            set => _rebootInterval = value;
        }

        public Int32 RebootTime
        {
            get => _rebootTime;
            set => _rebootTime = value;
        }

        public Boolean EnableOnlyPINAccess
        {
            get => _enableOnlyPINAccess;
            set => _enableOnlyPINAccess = value;
        }

        public Int32[] RecognitionModes
        {
            get => _recognitionModes;
            set => _recognitionModes = value;
        }

        public Boolean UseRecognitionModes
        {
            get => _useRecognitionModes;
            set => _useRecognitionModes = value;
        }

        public Boolean WiegandKeyPad
        {
            get => _wiegandKeyPad;
            set => _wiegandKeyPad = value;
        }

        public Int32 WiegandKeyPadLength
        {
            get => _wiegandKeyPadLength;
            set => _wiegandKeyPadLength = value;
        }

        public Boolean ScrambleKeyPad
        {
            get => _scrambleKeyPad;
            set => _scrambleKeyPad = value;
        }

        public Boolean OpenRelay
        {
            get => _openRelay;
            set => _openRelay = value;
        }

        public Int32 OpenRelayInterval
        {
            get => _openRelayInterval;
            set => _openRelayInterval = value;
        }

        public Int32 RecognitionAngle
        {
            get => _recognitionAngle;
            set => _recognitionAngle = value;
        }

        public Int32 RecognitionThreshold
        {
            get => _recognitionThreshold;
            set => _recognitionThreshold = value;
        }

        public String RecognitionDistance
        {
            get => _recognitionDistance;
            set => _recognitionDistance = value;
        }
    }
}
