namespace RunModule.norrinix_run.Properties
{
    using System;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The module's strings. The adapter replaces resourceMan with the module's localizer
    /// (AdapterResources on NorrinixModule); before that they are read from iv/ beside the binary.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get { return resourceMan ??= new CustomResourceManager(AppContext.BaseDirectory); }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string CountUserWritten => ResourceManager.GetString("CountUserWritten", resourceCulture);

        internal static string DBErrorWrite => ResourceManager.GetString("DBErrorWrite", resourceCulture);

        internal static string DBRulesWritten => ResourceManager.GetString("DBRulesWritten", resourceCulture);

        internal static string DeniedAp => ResourceManager.GetString("DeniedAp", resourceCulture);

        internal static string DeniedApb => ResourceManager.GetString("DeniedApb", resourceCulture);

        internal static string DeniedDingo => ResourceManager.GetString("DeniedDingo", resourceCulture);

        internal static string DeniedExpired => ResourceManager.GetString("DeniedExpired", resourceCulture);

        internal static string DeniedRegNotCompleted => ResourceManager.GetString("DeniedRegNotCompleted", resourceCulture);

        internal static string DeniedRule => ResourceManager.GetString("DeniedRule", resourceCulture);

        internal static string DeniedSys => ResourceManager.GetString("DeniedSys", resourceCulture);

        internal static string DeniedTimeOut => ResourceManager.GetString("DeniedTimeOut", resourceCulture);

        internal static string DeniedTz => ResourceManager.GetString("DeniedTz", resourceCulture);

        internal static string DeniedUnk => ResourceManager.GetString("DeniedUnk", resourceCulture);

        internal static string DevSyncFail => ResourceManager.GetString("DevSyncFail", resourceCulture);

        internal static string DingoAnalysisComplete => ResourceManager.GetString("DingoAnalysisComplete", resourceCulture);

        internal static string DingoAnalysisStarted => ResourceManager.GetString("DingoAnalysisStarted", resourceCulture);

        internal static string DingoAutoPowerOff => ResourceManager.GetString("DingoAutoPowerOff", resourceCulture);

        internal static string DingoInclusion => ResourceManager.GetString("DingoInclusion", resourceCulture);

        internal static string DingoLowExhalation => ResourceManager.GetString("DingoLowExhalation", resourceCulture);

        internal static string DingoReady => ResourceManager.GetString("DingoReady", resourceCulture);

        internal static string DingoShutDown => ResourceManager.GetString("DingoShutDown", resourceCulture);

        internal static string DingoStandbyMode => ResourceManager.GetString("DingoStandbyMode", resourceCulture);

        internal static string DirEntry => ResourceManager.GetString("DirEntry", resourceCulture);

        internal static string DirExit => ResourceManager.GetString("DirExit", resourceCulture);

        internal static string DirUndef => ResourceManager.GetString("DirUndef", resourceCulture);

        internal static string DirUnk => ResourceManager.GetString("DirUnk", resourceCulture);

        internal static string EchoBlock => ResourceManager.GetString("EchoBlock", resourceCulture);

        internal static string EchoNormal => ResourceManager.GetString("EchoNormal", resourceCulture);

        internal static string EchoOpAccess => ResourceManager.GetString("EchoOpAccess", resourceCulture);

        internal static string EchoOpDenied => ResourceManager.GetString("EchoOpDenied", resourceCulture);

        internal static string EchoOpen => ResourceManager.GetString("EchoOpen", resourceCulture);

        internal static string EchoOutputOff => ResourceManager.GetString("EchoOutputOff", resourceCulture);

        internal static string EchoOutputOn => ResourceManager.GetString("EchoOutputOn", resourceCulture);

        internal static string EchoProcessed => ResourceManager.GetString("EchoProcessed", resourceCulture);

        internal static string EchoReset => ResourceManager.GetString("EchoReset", resourceCulture);

        internal static string EchoUnblock => ResourceManager.GetString("EchoUnblock", resourceCulture);

        internal static string ErrorInvalidIP => ResourceManager.GetString("ErrorInvalidIP", resourceCulture);

        internal static string ErrorInvalidPort => ResourceManager.GetString("ErrorInvalidPort", resourceCulture);

        internal static string IncorrectUser => ResourceManager.GetString("IncorrectUser", resourceCulture);

        internal static string LevelDynamic => ResourceManager.GetString("LevelDynamic", resourceCulture);

        internal static string Quality => ResourceManager.GetString("Quality", resourceCulture);

        internal static string SrvFailDb => ResourceManager.GetString("SrvFailDb", resourceCulture);

        internal static string SrvFailDbVer => ResourceManager.GetString("SrvFailDbVer", resourceCulture);

        internal static string SrvFailItf => ResourceManager.GetString("SrvFailItf", resourceCulture);

        internal static string SrvFailLogin => ResourceManager.GetString("SrvFailLogin", resourceCulture);

        internal static string SrvFailPassw => ResourceManager.GetString("SrvFailPassw", resourceCulture);

        internal static string SrvLogin => ResourceManager.GetString("SrvLogin", resourceCulture);

        internal static string SyncOk => ResourceManager.GetString("SyncOk", resourceCulture);

        internal static string TimeZoneDynamic => ResourceManager.GetString("TimeZoneDynamic", resourceCulture);

        internal static string TimezoneModified => ResourceManager.GetString("TimezoneModified", resourceCulture);

        internal static string UserAddDynamic => ResourceManager.GetString("UserAddDynamic", resourceCulture);

        internal static string UserDelDynamic => ResourceManager.GetString("UserDelDynamic", resourceCulture);

        internal static string UserError => ResourceManager.GetString("UserError", resourceCulture);

        internal static string UserModified => ResourceManager.GetString("UserModified", resourceCulture);

        internal static string UserSyncFail => ResourceManager.GetString("UserSyncFail", resourceCulture);

        internal static string UserSyncPartly => ResourceManager.GetString("UserSyncPartly", resourceCulture);
    }
}
