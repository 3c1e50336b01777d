/*
 * Assigns internal type codes to device class ids and builds hierarchical type strings for nodes
 * of a device tree. GetLeafInternalTypeByClassId maps one class id to a short code such as "U14",
 * and rejects empty or unknown ids with exceptions. GetInternalTypeForChildNodeByParent appends
 * that code to the parent's type string with an underscore, so a node's type encodes the chain of
 * codes from the root down to it. A caller walking the tree must pass each parent's computed type
 * into the call for its children, starting with an empty parent for the root.
 */
namespace dralaria.driver.apacs.module.consts
{
    /// <summary>
    /// Contains type code constants and two stateless methods; several constants carry the same
    /// code for many class ids, so the mapping is many-to-one and cannot be reversed to recover a
    /// class id.
    /// </summary>
    internal static class ApacsTypes
    {
        internal const string APACS = "APACS";
        /// <summary>
        /// Returned for class id "TApcRoot"; the fixed root type "AX_APACS_RT" built in
        /// GetInternalTypeForChildNodeByParent has the same text as SERVICE_OWNER, an underscore,
        /// and this value.
        /// </summary>
        internal const string ROOT = "RT";
        internal const string SERVER = "SRV";
        internal const string SENSORACCESS = "U01";
        internal const string CONTROLLERGROUP = "U02";
        internal const string SENSORCASEOPENING = "U03";
        internal const string YKREADER = "U04";
        internal const string DRIVER = "U05";
        internal const string MASKEDINPUT = "U06";
        internal const string RELAY = "U07";
        internal const string ADDITIONALRELAY = "U08";
        internal const string ZONE = "U09";
        internal const string STATUSPANELASA72 = "U10";
        internal const string SECURITYPANELAPD16 = "U11";
        internal const string SECURITYPANELAPA15 = "U12";
        internal const string SENSOR = "U13";
        internal const string CONTROLLERMASTER = "U14";
        internal const string KPVZONE = "U15";
        internal const string INPUT = "U16";
        internal const string DOORAC = "U17";
        internal const string TERMINALMASTER = "U18"; //ArmStation
        internal const string YKINPUT = "U19";
        /// <summary>
        /// Shared by many unrelated class ids, including TApcAAMKeyKG, TApcAAMDoorDC,
        /// TApcAAMTXDoor, TApcAAMRackDC and TApcAAMTXSlot, so a type string ending in "U20" does
        /// not identify the device kind.
        /// </summary>
        internal const string DEVICE = "U20"; //Device
        internal const string DOORRELAY = "U21";
        internal const string READER = "U22";
        internal const string YKASA72 = "U23";
        internal const string SENSORCODESELECTOR = "U24";
        internal const string AXAPACS = "U25";
        internal const string SECURITYPANELAIO16 = "U26";
        internal const string SECURITYPANELAIO8 = "U27";
        internal const string ANALOGSECURITYPANEL = "U28";
        internal const string DOORSENSOR = "U29"; //Kontakt dveri
        internal const string SECURITYPANELINPUT = "U30";
        internal const string SECURITYPANELAIO168 = "U31";
        internal const string OKNETWORKDRIVER = "U32";
        internal const string MKNETWORKDRIVER = "U33";
        internal const string DIGITALSECURITYPANEL = "U34";
        internal const string ZONELIST = "U35";
        internal const string IODETECTOR = "U36"; //Device detektor
        internal const string ACDCDOORSENSOR = "U37";
        internal const string LAMPSTATUS = "U38";
        internal const string ZONEELEMENT = "U39";
        internal const string OSDPDEVICE = "U40";
        internal const string ADDITIONALINPUT = "U41";
        internal const string CONTROLLERSLAVE = "U42";
        internal const string SECURICYPANELIO162 = "U43";
        internal const string ELEVATORREADER = "U44";
        internal const string SECURITYPANELRELAY = "U45";
        internal const string CONTROLLER = "U46";
        internal const string CONTROLLERCLUSTER = "U47";
        internal const string CONTROLLERCOMMUNICATIONINPUT = "U48";
        internal const string YKAIM1ELE5 = "U49"; // elevator reader hub
        internal const string SECURITYPANELAPA16 = "U50";
        internal const string OKINPUT = "U51"; // vsupni rozhrani OK-controleru
        internal const string MKAIMCONTROLLER = "U52";
        internal const string MKANPCONTROLLER = "U53";
        internal const string YKCONTROLLER = "U54"; // zakladni deska AIM-1SL-E5
        internal const string OKCONTROLLER = "U55";
        internal const string ANPREADER = "U56"; // cteni ANP-1R-E5
        internal const string AIMREADER = "U57"; // cteni AIM-1R-E5
        internal const string ANPREADERINPUT = "U58"; // vsupni rozhrani cteni ANP-1R-E5
        internal const string AIMREADERINPUT = "U59"; // vsupni rozhrani cteni AIM-1R-E5
        internal const string AIMREADERINPUTVZ = "U60"; // vsupni rozhrani cteni ve vyzkumu AIM-1R-E5
        internal const string AIMREADERRELAY = "U61"; // predavaci rozhrani cteni AIM-1R-E5
        internal const string UNKNOWN_TYPE = "UNKNOWN_TYPE";
        internal const string SERVICE_OWNER = "AX_APACS";        
        
        /// <summary>
        /// Returns the leaf type code for a single class id by exact, case-sensitive match. Unlike
        /// ApacsStates.GetState, which falls back to UNKNOWN, this method throws in two cases:
        /// ArgumentNullException for null or empty input, and InvalidOperationException for any id
        /// not listed. Callers that walk arbitrary trees must therefore expect exceptions. For
        /// example, "TApcAAMControllerKG" returns CONTROLLERMASTER ("U14"), and
        /// "TApcAAMDoorAC_HeldDet" and "TApcAAMDoorAC_ForceDet" both return DOORSENSOR ("U29").
        /// </summary>
        internal static string GetLeafInternalTypeByClassId(string classId)
        {
            // Handles null and empty together, so an empty string raises ArgumentNullException
            // rather than reaching the not-found arm.
            if (string.IsNullOrEmpty(classId))
                throw new ArgumentNullException("classId cannot be null or zero");
            // The arms follow no particular order, and each id appears once; a new device class
            // needs its own arm here or every type computation involving it throws.
            return classId switch
            {
                "TAplMCContrInput" => OKINPUT,
                "TAplMCHostInput" => CONTROLLERCOMMUNICATIONINPUT,
                "TAplMCRemContrAMS100R" => YKCONTROLLER,
                "TApcAAMKeyKG" => DEVICE,
                "TApcAAMDoorDC" => DEVICE,
                "TApcAAMControllerAC2Slave" => CONTROLLERSLAVE,
                "TApcAAMOSDPDevice_Reader" => OSDPDEVICE,
                "TApcAAMControllerDC" => CONTROLLERMASTER,
                "TApcAAMOSDPReader" => OSDPDEVICE,
                "TApcRoot" => ROOT,
                "TAplMCASA72" => STATUSPANELASA72,
                "TAplMCRemContrAP500R" => YKCONTROLLER,
                "TAplMCAlarmPanelAPD16" => SECURITYPANELAPD16,
                "TApcAAMControllerAC" => CONTROLLERMASTER,
                "TApcAAMClusterTX" => CONTROLLERCLUSTER,
                "TApcAAMOutputRelay" => RELAY,
                "TAplMCAlarmPanelAPA15" => SECURITYPANELAPA15,
                "TAplMCRemContrAIM4SLR" => YKCONTROLLER,
                "TApcPC" => SERVER,
                "TAplMCLED" => LAMPSTATUS,
                "TAplMCRemContrDigitalAlarm" => DIGITALSECURITYPANEL,
                "TAplMCRemContrAIM2SLR" => YKCONTROLLER,
                "TApcAAMDoorAC_RelayMain" => DOORRELAY,
                "TApcAAMDoorAC_DC" => ACDCDOORSENSOR,
                "TApcAAMAccDetector" => SENSOR,
                "TAplMCAlarmPanelAIO16" => SECURITYPANELAIO16,
                "TApcAAMDoorAC_ForceDet" => DOORSENSOR,
                "TAplMCReaderInputAux" => ADDITIONALINPUT,
                "TApcAAMTXDoor" => DEVICE,
                "TApcAAMRackDC_DC" => DEVICE,
                "TAplMCRemContrInput" => YKINPUT,
                "TApcAAMControllerAC1" => CONTROLLERMASTER,
                "TApcAAMDoorAC" => DOORAC,
                "TAplMCReaderElev" => ELEVATORREADER,
                "TAplMCAlarmRelay" => SECURITYPANELRELAY,
                "TAplMCAlarmPanelAIO8" => SECURITYPANELAIO8,
                "TAplMCReaderInputAccActiv" => SENSORACCESS,
                "TAplMCRemContrAP510_520R" => YKCONTROLLER,
                "TApcAAMRackDC" => DEVICE,
                "TAplMCSocket" => OKNETWORKDRIVER,
                "TAplSCSocket" => MKNETWORKDRIVER,
                "TApcAAMDoorAC_RelayExt" => DOORRELAY,
                "TAplMCReaderRelay" => ADDITIONALRELAY,
                "TAplMCReaderInputM" => MASKEDINPUT,
                "TApcAAMOutputLock" => RELAY,
                "TApcAAMClusterDC" => CONTROLLERCLUSTER,
                "TAplMCReader" => READER,
                "TApcAAMControllerACSlave" => CONTROLLERSLAVE,
                "TApcAAMClusterAC" => CONTROLLERCLUSTER,
                "TAplMCRemContrCommonRElev" => YKAIM1ELE5,
                "TAplMCRemContrAIM2DLR" => YKCONTROLLER,
                "TApcAAMTXSlot" => DEVICE,
                "TAplMCRemContrAHI10R" => YKCONTROLLER,
                "TApcAAMClusterKG" => CONTROLLERCLUSTER,
                "TApcAAMPowerDetector" => SENSOR,
                "TAplMCRemContrInputCom" => CONTROLLERCOMMUNICATIONINPUT,
                "TApcAAMArmStation" => TERMINALMASTER,
                "TAplMCAlarmPanelAPA16" => SECURITYPANELAPA16,
                "TApcAAMDeviceDetector" => DEVICE,
                "TApcAAMControllerAC1Slave" => CONTROLLERSLAVE,
                "TApcAAMDetector" => IODETECTOR,
                "TApcAAMTamper" => SENSOR,
                "TAplMCRemContrCommonR" => YKREADER,
                "TApcAAMDoorAC_HeldDet" => DOORSENSOR,
                "TAplMCReaderInput" => SENSORCASEOPENING,
                "TApcAAMDoorRAS" => DEVICE,
                "TAplMCRemContrInputComm" => CONTROLLERCOMMUNICATIONINPUT,
                "TApcAAMControllerAC2" => CONTROLLERMASTER,
                "TApcAAMControllerKG" => CONTROLLERMASTER,
                "TApcAAMControllerTX" => CONTROLLERMASTER,
                "TApcAAMTXSlot_DC" => DEVICE,
                "TAplMCRemContrASA72" => YKASA72,
                "TApcAAMOSDPDevice_SIO" => OSDPDEVICE,
                "TAplMCAlarmInput" => SECURITYPANELINPUT,
                "TAplMCReaderInputDiddle" => SENSORCODESELECTOR,
                "TApcAAMControllerGroup" => CONTROLLERGROUP,
                "TApcAAMOSDPDevice_SDM2" => OSDPDEVICE,
                "TApcAAMIO_16_2" => SECURICYPANELIO162,
                "TAplMCAlarmPanelAIO168" => SECURITYPANELAIO168,
                "TAplAAN100Contr" => OKCONTROLLER,
                "TAplAAN32Contr" => OKCONTROLLER,
                "TAplMCRemContrAnalogAlarm" => ANALOGSECURITYPANEL,
                "TAplAIM1SLContr" => MKAIMCONTROLLER,
                "TAplAIM2SLContr" => MKAIMCONTROLLER,
                "TAplAIM4SLContr" => MKAIMCONTROLLER,
                "TAplAPN35Contr" => MKANPCONTROLLER,
                "TAplAIMReader" => AIMREADER,
                "TAplAPNReader" => ANPREADER,
                "TAplAPNReaderInput" => ANPREADERINPUT,
                "TAplAIMReaderInput" => AIMREADERINPUT,
                "TAplAIMReaderInputTZ" => AIMREADERINPUTVZ,
                "TAplAIMReaderRelay" => AIMREADERRELAY,
                _ => throw new InvalidOperationException("Not found internal type for classId"),
            };
        }

        /// <summary>
        /// Builds a child's internal type by joining the parent's type and the child's leaf code
        /// with an underscore. The result grows by one segment per tree level. For example, with an
        /// empty parent the result is "AX_APACS_RT". A child "TApcPC" under "AX_APACS_RT" gives
        /// "AX_APACS_RT_SRV". A "TApcAAMControllerGroup" under that gives "AX_APACS_RT_SRV_U02".
        /// The result depends only on the two arguments, so type strings are reproducible for the
        /// same path.
        /// </summary>
        internal static string GetInternalTypeForChildNodeByParent(string classIdOfChildNode, string parentInternalType)
        {

        // Checked here as well so the exception text names this method's parameter instead of
        // surfacing from the nested call.
        if (string.IsNullOrEmpty(classIdOfChildNode))
                throw new ArgumentNullException("classIdOfChildNode cannot be null or zero");
            // Looked up before the parent is inspected, so an unknown or empty child class id
            // throws even in the root case, where the leaf code is then not used.
            string leafSubType = ApacsTypes.GetLeafInternalTypeByClassId(classIdOfChildNode);

            // A null or empty parent returns the fixed root type and ignores the child's own leaf
            // code. For example, a child "TAplMCReader" passed with an empty parent gets
            // "AX_APACS_RT", not a string ending in "U22".
            return string.IsNullOrEmpty(parentInternalType) ? "AX_APACS_RT": parentInternalType + "_" + leafSubType;
        }

    }


}
