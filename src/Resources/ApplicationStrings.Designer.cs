namespace DALNERIO.Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ApplicationStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ApplicationStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DALNERIO.Resources.ApplicationStrings", typeof(ApplicationStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AppCopyright {
            get {
                return ResourceManager.GetString("AppCopyright", resourceCulture);
            }
        }
        
        internal static string AppHomePage {
            get {
                return ResourceManager.GetString("AppHomePage", resourceCulture);
            }
        }
        
        internal static string AppMajorVersion {
            get {
                return ResourceManager.GetString("AppMajorVersion", resourceCulture);
            }
        }
        
        internal static string AppName {
            get {
                return ResourceManager.GetString("AppName", resourceCulture);
            }
        }
        
        internal static string ErrAlertCommand {
            get {
                return ResourceManager.GetString("ErrAlertCommand", resourceCulture);
            }
        }
        
        internal static string ErrCantFindDomain {
            get {
                return ResourceManager.GetString("ErrCantFindDomain", resourceCulture);
            }
        }
        
        internal static string ErrcantResolveServices {
            get {
                return ResourceManager.GetString("ErrcantResolveServices", resourceCulture);
            }
        }
        
        internal static string ErrComputerSearchException {
            get {
                return ResourceManager.GetString("ErrComputerSearchException", resourceCulture);
            }
        }
        
        internal static string ErrImportNotAvailable {
            get {
                return ResourceManager.GetString("ErrImportNotAvailable", resourceCulture);
            }
        }
        
        internal static string ErrInitialLoadReg {
            get {
                return ResourceManager.GetString("ErrInitialLoadReg", resourceCulture);
            }
        }
        
        internal static string ErrInvalidRegKey {
            get {
                return ResourceManager.GetString("ErrInvalidRegKey", resourceCulture);
            }
        }
        
        internal static string ErrNoADHostsToImport {
            get {
                return ResourceManager.GetString("ErrNoADHostsToImport", resourceCulture);
            }
        }
        
        internal static string ErrNotResponding {
            get {
                return ResourceManager.GetString("ErrNotResponding", resourceCulture);
            }
        }
        
        internal static string ErrorDetails {
            get {
                return ResourceManager.GetString("ErrorDetails", resourceCulture);
            }
        }
        
        internal static string ErrorHTTP {
            get {
                return ResourceManager.GetString("ErrorHTTP", resourceCulture);
            }
        }
        
        internal static string ErrOUSearchException {
            get {
                return ResourceManager.GetString("ErrOUSearchException", resourceCulture);
            }
        }
        
        internal static string ErrPleaseCheckThat {
            get {
                return ResourceManager.GetString("ErrPleaseCheckThat", resourceCulture);
            }
        }
        
        internal static string ErrPropertiesNoHost {
            get {
                return ResourceManager.GetString("ErrPropertiesNoHost", resourceCulture);
            }
        }
        
        internal static string ErrReadDataFile {
            get {
                return ResourceManager.GetString("ErrReadDataFile", resourceCulture);
            }
        }
        
        internal static string ErrRegCantReadReg {
            get {
                return ResourceManager.GetString("ErrRegCantReadReg", resourceCulture);
            }
        }
        
        internal static string ErrRegCantWriteReg {
            get {
                return ResourceManager.GetString("ErrRegCantWriteReg", resourceCulture);
            }
        }
        
        internal static string ErrServiceMonitorIsNotAbleTo {
            get {
                return ResourceManager.GetString("ErrServiceMonitorIsNotAbleTo", resourceCulture);
            }
        }
        
        internal static string ErrThisHostIs {
            get {
                return ResourceManager.GetString("ErrThisHostIs", resourceCulture);
            }
        }
        
        internal static string ErrTooManyHosts {
            get {
                return ResourceManager.GetString("ErrTooManyHosts", resourceCulture);
            }
        }
        
        internal static string ErrUnableToQuery {
            get {
                return ResourceManager.GetString("ErrUnableToQuery", resourceCulture);
            }
        }
        
        internal static string ErrWriteDataFile {
            get {
                return ResourceManager.GetString("ErrWriteDataFile", resourceCulture);
            }
        }
        
        internal static string InfoThankYou {
            get {
                return ResourceManager.GetString("InfoThankYou", resourceCulture);
            }
        }
        
        internal static string RegPath {
            get {
                return ResourceManager.GetString("RegPath", resourceCulture);
            }
        }
        
        internal static string TxtAdd {
            get {
                return ResourceManager.GetString("TxtAdd", resourceCulture);
            }
        }
        
        internal static string TxtAlertSettings {
            get {
                return ResourceManager.GetString("TxtAlertSettings", resourceCulture);
            }
        }
        
        internal static string TxtApply {
            get {
                return ResourceManager.GetString("TxtApply", resourceCulture);
            }
        }
        
        internal static string TxtAreYouSureDelete {
            get {
                return ResourceManager.GetString("TxtAreYouSureDelete", resourceCulture);
            }
        }
        
        internal static string TxtAreYouSureDeleteMultiple {
            get {
                return ResourceManager.GetString("TxtAreYouSureDeleteMultiple", resourceCulture);
            }
        }
        
        internal static string TxtCancel {
            get {
                return ResourceManager.GetString("TxtCancel", resourceCulture);
            }
        }
        
        internal static string TxtCloseToSystemTray {
            get {
                return ResourceManager.GetString("TxtCloseToSystemTray", resourceCulture);
            }
        }
        
        internal static string TxtCommand {
            get {
                return ResourceManager.GetString("TxtCommand", resourceCulture);
            }
        }
        
        internal static string TxtDefaultAlertSettings {
            get {
                return ResourceManager.GetString("TxtDefaultAlertSettings", resourceCulture);
            }
        }
        
        internal static string TxtDefaults {
            get {
                return ResourceManager.GetString("TxtDefaults", resourceCulture);
            }
        }
        
        internal static string TxtDoNotOpen {
            get {
                return ResourceManager.GetString("TxtDoNotOpen", resourceCulture);
            }
        }
        
        internal static string TxtEmail {
            get {
                return ResourceManager.GetString("TxtEmail", resourceCulture);
            }
        }
        
        internal static string TxtEmailServerSettings {
            get {
                return ResourceManager.GetString("TxtEmailServerSettings", resourceCulture);
            }
        }
        
        internal static string TxtEmailSettings {
            get {
                return ResourceManager.GetString("TxtEmailSettings", resourceCulture);
            }
        }
        
        internal static string TxtEnableScheduledTests {
            get {
                return ResourceManager.GetString("TxtEnableScheduledTests", resourceCulture);
            }
        }
        
        internal static string TxtEvery {
            get {
                return ResourceManager.GetString("TxtEvery", resourceCulture);
            }
        }
        
        internal static string TxtExecuteCommand {
            get {
                return ResourceManager.GetString("TxtExecuteCommand", resourceCulture);
            }
        }
        
        internal static string TxtFinish {
            get {
                return ResourceManager.GetString("TxtFinish", resourceCulture);
            }
        }
        
        internal static string TxtGeneral {
            get {
                return ResourceManager.GetString("TxtGeneral", resourceCulture);
            }
        }
        
        internal static string TxtGenerateAlertAfter {
            get {
                return ResourceManager.GetString("TxtGenerateAlertAfter", resourceCulture);
            }
        }
        
        internal static string TxtHasBeenInstalled {
            get {
                return ResourceManager.GetString("TxtHasBeenInstalled", resourceCulture);
            }
        }
        
        internal static string TxtHasBeenRemoved {
            get {
                return ResourceManager.GetString("TxtHasBeenRemoved", resourceCulture);
            }
        }
        
        internal static string TxtHasPaused {
            get {
                return ResourceManager.GetString("TxtHasPaused", resourceCulture);
            }
        }
        
        internal static string TxtHasRecovered {
            get {
                return ResourceManager.GetString("TxtHasRecovered", resourceCulture);
            }
        }
        
        internal static string TxtHasStarted {
            get {
                return ResourceManager.GetString("TxtHasStarted", resourceCulture);
            }
        }
        
        internal static string TxtHasStopped {
            get {
                return ResourceManager.GetString("TxtHasStopped", resourceCulture);
            }
        }
        
        internal static string TxtIsAttemptingToPause {
            get {
                return ResourceManager.GetString("TxtIsAttemptingToPause", resourceCulture);
            }
        }
        
        internal static string TxtIsAttemptingToResume {
            get {
                return ResourceManager.GetString("TxtIsAttemptingToResume", resourceCulture);
            }
        }
        
        internal static string TxtIsAttemptingToStart {
            get {
                return ResourceManager.GetString("TxtIsAttemptingToStart", resourceCulture);
            }
        }
        
        internal static string TxtIsAttemptingToStop {
            get {
                return ResourceManager.GetString("TxtIsAttemptingToStop", resourceCulture);
            }
        }
        
        internal static string TxtIsNotResponding {
            get {
                return ResourceManager.GetString("TxtIsNotResponding", resourceCulture);
            }
        }
        
        internal static string TxtListOfGlobalExclusions {
            get {
                return ResourceManager.GetString("TxtListOfGlobalExclusions", resourceCulture);
            }
        }
        
        internal static string TxtLogAlertsToThe {
            get {
                return ResourceManager.GetString("TxtLogAlertsToThe", resourceCulture);
            }
        }
        
        internal static string TxtMergeAllAlerts {
            get {
                return ResourceManager.GetString("TxtMergeAllAlerts", resourceCulture);
            }
        }
        
        internal static string TxtNext {
            get {
                return ResourceManager.GetString("TxtNext", resourceCulture);
            }
        }
        
        internal static string TxtNotRespond {
            get {
                return ResourceManager.GetString("TxtNotRespond", resourceCulture);
            }
        }
        
        internal static string TxtOK {
            get {
                return ResourceManager.GetString("TxtOK", resourceCulture);
            }
        }
        
        internal static string TxtOnServer {
            get {
                return ResourceManager.GetString("TxtOnServer", resourceCulture);
            }
        }
        
        internal static string TxtOptions {
            get {
                return ResourceManager.GetString("TxtOptions", resourceCulture);
            }
        }
        
        internal static string TxtOtherAlertSettings {
            get {
                return ResourceManager.GetString("TxtOtherAlertSettings", resourceCulture);
            }
        }
        
        internal static string TxtParameters {
            get {
                return ResourceManager.GetString("TxtParameters", resourceCulture);
            }
        }
        
        internal static string TxtPassword {
            get {
                return ResourceManager.GetString("TxtPassword", resourceCulture);
            }
        }
        
        internal static string TxtPerformingTestOfHost {
            get {
                return ResourceManager.GetString("TxtPerformingTestOfHost", resourceCulture);
            }
        }
        
        internal static string TxtPleaaseWaitWhilst {
            get {
                return ResourceManager.GetString("TxtPleaaseWaitWhilst", resourceCulture);
            }
        }
        
        internal static string TxtPleaseEnterTheHostname {
            get {
                return ResourceManager.GetString("TxtPleaseEnterTheHostname", resourceCulture);
            }
        }
        
        internal static string TxtPleaseSelectWhich {
            get {
                return ResourceManager.GetString("TxtPleaseSelectWhich", resourceCulture);
            }
        }
        
        internal static string TxtQueryTheService {
            get {
                return ResourceManager.GetString("TxtQueryTheService", resourceCulture);
            }
        }
        
        internal static string TxtRemove {
            get {
                return ResourceManager.GetString("TxtRemove", resourceCulture);
            }
        }
        
        internal static string TxtScheduledTests {
            get {
                return ResourceManager.GetString("TxtScheduledTests", resourceCulture);
            }
        }
        
        internal static string TxtSeconds {
            get {
                return ResourceManager.GetString("TxtSeconds", resourceCulture);
            }
        }
        
        internal static string TxtServerRequires {
            get {
                return ResourceManager.GetString("TxtServerRequires", resourceCulture);
            }
        }
        
        internal static string TxtServiceMonitorOptions {
            get {
                return ResourceManager.GetString("TxtServiceMonitorOptions", resourceCulture);
            }
        }
        
        internal static string TxtServiceMonitorWarning {
            get {
                return ResourceManager.GetString("TxtServiceMonitorWarning", resourceCulture);
            }
        }
        
        internal static string TxtServices {
            get {
                return ResourceManager.GetString("TxtServices", resourceCulture);
            }
        }
        
        internal static string TxtSMTPPort {
            get {
                return ResourceManager.GetString("TxtSMTPPort", resourceCulture);
            }
        }
        
        internal static string TxtSMTPServer {
            get {
                return ResourceManager.GetString("TxtSMTPServer", resourceCulture);
            }
        }
        
        internal static string TxtTheFollowingEventHasOccured {
            get {
                return ResourceManager.GetString("TxtTheFollowingEventHasOccured", resourceCulture);
            }
        }
        
        internal static string TxtTheServer {
            get {
                return ResourceManager.GetString("TxtTheServer", resourceCulture);
            }
        }
        
        internal static string TxtTheService {
            get {
                return ResourceManager.GetString("TxtTheService", resourceCulture);
            }
        }
        
        internal static string TxtThisWizardWill {
            get {
                return ResourceManager.GetString("TxtThisWizardWill", resourceCulture);
            }
        }
        
        internal static string TxtUnableToConnect {
            get {
                return ResourceManager.GetString("TxtUnableToConnect", resourceCulture);
            }
        }
        
        internal static string TxtUnableToQuery {
            get {
                return ResourceManager.GetString("TxtUnableToQuery", resourceCulture);
            }
        }
        
        internal static string TxtUnableToResolve {
            get {
                return ResourceManager.GetString("TxtUnableToResolve", resourceCulture);
            }
        }
        
        internal static string TxtUsePopUp {
            get {
                return ResourceManager.GetString("TxtUsePopUp", resourceCulture);
            }
        }
        
        internal static string TxtUsername {
            get {
                return ResourceManager.GetString("TxtUsername", resourceCulture);
            }
        }
        
        internal static string TxtVarA {
            get {
                return ResourceManager.GetString("TxtVarA", resourceCulture);
            }
        }
        
        internal static string TxtVarD {
            get {
                return ResourceManager.GetString("TxtVarD", resourceCulture);
            }
        }
        
        internal static string TxtVarH {
            get {
                return ResourceManager.GetString("TxtVarH", resourceCulture);
            }
        }
        
        internal static string TxtVariablesForThe {
            get {
                return ResourceManager.GetString("TxtVariablesForThe", resourceCulture);
            }
        }
        
        internal static string TxtVarS {
            get {
                return ResourceManager.GetString("TxtVarS", resourceCulture);
            }
        }
        
        internal static string TxtVarT {
            get {
                return ResourceManager.GetString("TxtVarT", resourceCulture);
            }
        }
        
        internal static string TxtWarningYourAuthentication {
            get {
                return ResourceManager.GetString("TxtWarningYourAuthentication", resourceCulture);
            }
        }
        
        internal static string TxtYouWouldLikeTo {
            get {
                return ResourceManager.GetString("TxtYouWouldLikeTo", resourceCulture);
            }
        }
    }
}
