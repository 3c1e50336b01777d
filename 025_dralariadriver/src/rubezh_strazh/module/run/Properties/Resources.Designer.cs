namespace dralaria.driver.rubezh_strazh.module.run.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("dralaria.driver.rubezh_strazh.module.run.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AccessProfDelete {
            get {
                return ResourceManager.GetString("AccessProfDelete", resourceCulture);
            }
        }
        
        internal static string AccessProfDeleteFailed {
            get {
                return ResourceManager.GetString("AccessProfDeleteFailed", resourceCulture);
            }
        }
        
        internal static string AccessProfileAdded {
            get {
                return ResourceManager.GetString("AccessProfileAdded", resourceCulture);
            }
        }
        
        internal static string AccessProfileChanged {
            get {
                return ResourceManager.GetString("AccessProfileChanged", resourceCulture);
            }
        }
        
        internal static string AccessProfileChangeFailed {
            get {
                return ResourceManager.GetString("AccessProfileChangeFailed", resourceCulture);
            }
        }
        
        internal static string AccessProfileFailed {
            get {
                return ResourceManager.GetString("AccessProfileFailed", resourceCulture);
            }
        }
        
        internal static string act_allow_access {
            get {
                return ResourceManager.GetString("act_allow_access", resourceCulture);
            }
        }
        
        internal static string act_blocked {
            get {
                return ResourceManager.GetString("act_blocked", resourceCulture);
            }
        }
        
        internal static string act_blocked_side_a {
            get {
                return ResourceManager.GetString("act_blocked_side_a", resourceCulture);
            }
        }
        
        internal static string act_blocked_side_b {
            get {
                return ResourceManager.GetString("act_blocked_side_b", resourceCulture);
            }
        }
        
        internal static string act_deny_access {
            get {
                return ResourceManager.GetString("act_deny_access", resourceCulture);
            }
        }
        
        internal static string act_find_ctrls {
            get {
                return ResourceManager.GetString("act_find_ctrls", resourceCulture);
            }
        }
        
        internal static string act_get_date_time {
            get {
                return ResourceManager.GetString("act_get_date_time", resourceCulture);
            }
        }
        
        internal static string act_guarded {
            get {
                return ResourceManager.GetString("act_guarded", resourceCulture);
            }
        }
        
        internal static string act_load_users {
            get {
                return ResourceManager.GetString("act_load_users", resourceCulture);
            }
        }
        
        internal static string act_normal {
            get {
                return ResourceManager.GetString("act_normal", resourceCulture);
            }
        }
        
        internal static string act_request_access_a {
            get {
                return ResourceManager.GetString("act_request_access_a", resourceCulture);
            }
        }
        
        internal static string act_request_access_b {
            get {
                return ResourceManager.GetString("act_request_access_b", resourceCulture);
            }
        }
        
        internal static string act_reset_alert {
            get {
                return ResourceManager.GetString("act_reset_alert", resourceCulture);
            }
        }
        
        internal static string act_reset_all_alerts {
            get {
                return ResourceManager.GetString("act_reset_all_alerts", resourceCulture);
            }
        }
        
        internal static string act_reset_all_warns {
            get {
                return ResourceManager.GetString("act_reset_all_warns", resourceCulture);
            }
        }
        
        internal static string act_reset_warn {
            get {
                return ResourceManager.GetString("act_reset_warn", resourceCulture);
            }
        }
        
        internal static string act_set_date_time {
            get {
                return ResourceManager.GetString("act_set_date_time", resourceCulture);
            }
        }
        
        internal static string act_unblocked {
            get {
                return ResourceManager.GetString("act_unblocked", resourceCulture);
            }
        }
        
        internal static string CmdDoneFmt {
            get {
                return ResourceManager.GetString("CmdDoneFmt", resourceCulture);
            }
        }
        
        internal static string CmdFailedFmt {
            get {
                return ResourceManager.GetString("CmdFailedFmt", resourceCulture);
            }
        }
        
        internal static string ErrorBadPasswordChars {
            get {
                return ResourceManager.GetString("ErrorBadPasswordChars", resourceCulture);
            }
        }
        
        internal static string ErrorBadPasswordLength {
            get {
                return ResourceManager.GetString("ErrorBadPasswordLength", resourceCulture);
            }
        }
        
        internal static string ErrorBadUri {
            get {
                return ResourceManager.GetString("ErrorBadUri", resourceCulture);
            }
        }
        
        internal static string ErrorDeserialization {
            get {
                return ResourceManager.GetString("ErrorDeserialization", resourceCulture);
            }
        }
        
        internal static string ErrorHttpResponseStatusFmt {
            get {
                return ResourceManager.GetString("ErrorHttpResponseStatusFmt", resourceCulture);
            }
        }
        
        internal static string ErrorIncorrectConnectParameters {
            get {
                return ResourceManager.GetString("ErrorIncorrectConnectParameters", resourceCulture);
            }
        }
        
        internal static string ErrorNetworkFailure {
            get {
                return ResourceManager.GetString("ErrorNetworkFailure", resourceCulture);
            }
        }
        
        internal static string ErrorNoAlert {
            get {
                return ResourceManager.GetString("ErrorNoAlert", resourceCulture);
            }
        }
        
        internal static string ErrorNoConnection {
            get {
                return ResourceManager.GetString("ErrorNoConnection", resourceCulture);
            }
        }
        
        internal static string ErrorNoWarn {
            get {
                return ResourceManager.GetString("ErrorNoWarn", resourceCulture);
            }
        }
        
        internal static string ErrorUnauthorizedCheckLoginAndPass {
            get {
                return ResourceManager.GetString("ErrorUnauthorizedCheckLoginAndPass", resourceCulture);
            }
        }
        
        internal static string evt_access_in {
            get {
                return ResourceManager.GetString("evt_access_in", resourceCulture);
            }
        }
        
        internal static string evt_access_out1 {
            get {
                return ResourceManager.GetString("evt_access_out1", resourceCulture);
            }
        }
        
        internal static string evt_alert {
            get {
                return ResourceManager.GetString("evt_alert", resourceCulture);
            }
        }
        
        internal static string evt_allowed_access_point {
            get {
                return ResourceManager.GetString("evt_allowed_access_point", resourceCulture);
            }
        }
        
        internal static string evt_allowed_access_point_unblocked {
            get {
                return ResourceManager.GetString("evt_allowed_access_point_unblocked", resourceCulture);
            }
        }
        
        internal static string evt_allowed_access_profile {
            get {
                return ResourceManager.GetString("evt_allowed_access_profile", resourceCulture);
            }
        }
        
        internal static string evt_allowed_button_pressed {
            get {
                return ResourceManager.GetString("evt_allowed_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_allowed_duress_pin_code {
            get {
                return ResourceManager.GetString("evt_allowed_duress_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_allowed_pin_code {
            get {
                return ResourceManager.GetString("evt_allowed_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_allowed_remote_button_pressed {
            get {
                return ResourceManager.GetString("evt_allowed_remote_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_connected {
            get {
                return ResourceManager.GetString("evt_connected", resourceCulture);
            }
        }
        
        internal static string evt_disconnected {
            get {
                return ResourceManager.GetString("evt_disconnected", resourceCulture);
            }
        }
        
        internal static string evt_executed_access_point {
            get {
                return ResourceManager.GetString("evt_executed_access_point", resourceCulture);
            }
        }
        
        internal static string evt_executed_access_point_unblocked {
            get {
                return ResourceManager.GetString("evt_executed_access_point_unblocked", resourceCulture);
            }
        }
        
        internal static string evt_executed_access_profile {
            get {
                return ResourceManager.GetString("evt_executed_access_profile", resourceCulture);
            }
        }
        
        internal static string evt_executed_button_pressed {
            get {
                return ResourceManager.GetString("evt_executed_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_executed_duress_pin_code {
            get {
                return ResourceManager.GetString("evt_executed_duress_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_executed_pin_code {
            get {
                return ResourceManager.GetString("evt_executed_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_executed_remote_button_pressed {
            get {
                return ResourceManager.GetString("evt_executed_remote_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_access_point_blocked {
            get {
                return ResourceManager.GetString("evt_forbidden_access_point_blocked", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_access_point_side_blocked {
            get {
                return ResourceManager.GetString("evt_forbidden_access_point_side_blocked", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_apb {
            get {
                return ResourceManager.GetString("evt_forbidden_apb", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_card_expired {
            get {
                return ResourceManager.GetString("evt_forbidden_card_expired", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_disposable_cards_forbidden {
            get {
                return ResourceManager.GetString("evt_forbidden_disposable_cards_forbidden", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_duress_pin_code {
            get {
                return ResourceManager.GetString("evt_forbidden_duress_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_low_card_privilege {
            get {
                return ResourceManager.GetString("evt_forbidden_low_card_privilege", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_no_card_user {
            get {
                return ResourceManager.GetString("evt_forbidden_no_card_user", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_no_profile {
            get {
                return ResourceManager.GetString("evt_forbidden_no_profile", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_no_schedule {
            get {
                return ResourceManager.GetString("evt_forbidden_no_schedule", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_not_in_profile {
            get {
                return ResourceManager.GetString("evt_forbidden_not_in_profile", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_not_in_schedule {
            get {
                return ResourceManager.GetString("evt_forbidden_not_in_schedule", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_request_timeout {
            get {
                return ResourceManager.GetString("evt_forbidden_request_timeout", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_unknown_card {
            get {
                return ResourceManager.GetString("evt_forbidden_unknown_card", resourceCulture);
            }
        }
        
        internal static string evt_forbidden_wrong_pin_code {
            get {
                return ResourceManager.GetString("evt_forbidden_wrong_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_info {
            get {
                return ResourceManager.GetString("evt_info", resourceCulture);
            }
        }
        
        internal static string evt_request_access_request {
            get {
                return ResourceManager.GetString("evt_request_access_request", resourceCulture);
            }
        }
        
        internal static string evt_request_button_pressed {
            get {
                return ResourceManager.GetString("evt_request_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_request_remote_button_pressed {
            get {
                return ResourceManager.GetString("evt_request_remote_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_sys_info {
            get {
                return ResourceManager.GetString("evt_sys_info", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_access_point {
            get {
                return ResourceManager.GetString("evt_unexecuted_access_point", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_access_point_unblocked {
            get {
                return ResourceManager.GetString("evt_unexecuted_access_point_unblocked", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_access_profile {
            get {
                return ResourceManager.GetString("evt_unexecuted_access_profile", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_button_pressed {
            get {
                return ResourceManager.GetString("evt_unexecuted_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_duress_pin_code {
            get {
                return ResourceManager.GetString("evt_unexecuted_duress_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_pin_code {
            get {
                return ResourceManager.GetString("evt_unexecuted_pin_code", resourceCulture);
            }
        }
        
        internal static string evt_unexecuted_remote_button_pressed {
            get {
                return ResourceManager.GetString("evt_unexecuted_remote_button_pressed", resourceCulture);
            }
        }
        
        internal static string evt_warn {
            get {
                return ResourceManager.GetString("evt_warn", resourceCulture);
            }
        }
        
        internal static string img_barrier {
            get {
                return ResourceManager.GetString("img_barrier", resourceCulture);
            }
        }
        
        internal static string img_cluster {
            get {
                return ResourceManager.GetString("img_cluster", resourceCulture);
            }
        }
        
        internal static string img_door {
            get {
                return ResourceManager.GetString("img_door", resourceCulture);
            }
        }
        
        internal static string img_gateway {
            get {
                return ResourceManager.GetString("img_gateway", resourceCulture);
            }
        }
        
        internal static string img_turnstile {
            get {
                return ResourceManager.GetString("img_turnstile", resourceCulture);
            }
        }
        
        internal static string MsgWorkCycleStopped {
            get {
                return ResourceManager.GetString("MsgWorkCycleStopped", resourceCulture);
            }
        }
        
        internal static string NameProfileFullAccess {
            get {
                return ResourceManager.GetString("NameProfileFullAccess", resourceCulture);
            }
        }
        
        internal static string NameProfileNoAccess {
            get {
                return ResourceManager.GetString("NameProfileNoAccess", resourceCulture);
            }
        }
        
        internal static string NameScheduleAlways {
            get {
                return ResourceManager.GetString("NameScheduleAlways", resourceCulture);
            }
        }
        
        internal static string NameScheduleNever {
            get {
                return ResourceManager.GetString("NameScheduleNever", resourceCulture);
            }
        }
        
        internal static string NameUserSoftwareSurname {
            get {
                return ResourceManager.GetString("NameUserSoftwareSurname", resourceCulture);
            }
        }
        
        internal static string NameUserSoftwareName {
            get {
                return ResourceManager.GetString("NameUserSoftwareName", resourceCulture);
            }
        }
        
        internal static string obj_ap {
            get {
                return ResourceManager.GetString("obj_ap", resourceCulture);
            }
        }
        
        internal static string obj_device {
            get {
                return ResourceManager.GetString("obj_device", resourceCulture);
            }
        }
        
        internal static string obj_rubezh_strazh {
            get {
                return ResourceManager.GetString("obj_rubezh_strazh", resourceCulture);
            }
        }
        
        internal static string prm_address {
            get {
                return ResourceManager.GetString("prm_address", resourceCulture);
            }
        }
        
        internal static string prm_default_privilege_level {
            get {
                return ResourceManager.GetString("prm_default_privilege_level", resourceCulture);
            }
        }
        
        internal static string prm_dynamic {
            get {
                return ResourceManager.GetString("prm_dynamic", resourceCulture);
            }
        }
        
        internal static string prm_user_id {
            get {
                return ResourceManager.GetString("prm_user_id", resourceCulture);
            }
        }
        
        internal static string prm_from_side {
            get {
                return ResourceManager.GetString("prm_from_side", resourceCulture);
            }
        }
        
        internal static string prm_card {
            get {
                return ResourceManager.GetString("prm_card", resourceCulture);
            }
        }
        
        internal static string prm_facility_code {
            get {
                return ResourceManager.GetString("prm_facility_code", resourceCulture);
            }
        }
        
        internal static string prm_host {
            get {
                return ResourceManager.GetString("prm_host", resourceCulture);
            }
        }
        
        internal static string prm_login {
            get {
                return ResourceManager.GetString("prm_login", resourceCulture);
            }
        }
        
        internal static string prm_model {
            get {
                return ResourceManager.GetString("prm_model", resourceCulture);
            }
        }
        
        internal static string prm_number {
            get {
                return ResourceManager.GetString("prm_number", resourceCulture);
            }
        }
        
        internal static string prm_password {
            get {
                return ResourceManager.GetString("prm_password", resourceCulture);
            }
        }
        
        internal static string prm_privilege_level {
            get {
                return ResourceManager.GetString("prm_privilege_level", resourceCulture);
            }
        }
        
        internal static string prm_region_id {
            get {
                return ResourceManager.GetString("prm_region_id", resourceCulture);
            }
        }
        
        internal static string prm_region_in {
            get {
                return ResourceManager.GetString("prm_region_in", resourceCulture);
            }
        }
        
        internal static string prm_region_out {
            get {
                return ResourceManager.GetString("prm_region_out", resourceCulture);
            }
        }
        
        internal static string prm_serial {
            get {
                return ResourceManager.GetString("prm_serial", resourceCulture);
            }
        }
        
        internal static string prm_side_a_terra {
            get {
                return ResourceManager.GetString("prm_side_a_terra", resourceCulture);
            }
        }
        
        internal static string prm_side_b_terra {
            get {
                return ResourceManager.GetString("prm_side_b_terra", resourceCulture);
            }
        }
        
        internal static string prm_terra {
            get {
                return ResourceManager.GetString("prm_terra", resourceCulture);
            }
        }
        
        internal static string prm_time_zone {
            get {
                return ResourceManager.GetString("prm_time_zone", resourceCulture);
            }
        }
        
        internal static string prm_uuid {
            get {
                return ResourceManager.GetString("prm_uuid", resourceCulture);
            }
        }
        
        internal static string PrmNotSetFmt {
            get {
                return ResourceManager.GetString("PrmNotSetFmt", resourceCulture);
            }
        }
        
        internal static string reason_access_point {
            get {
                return ResourceManager.GetString("reason_access_point", resourceCulture);
            }
        }
        
        internal static string reason_access_point_unblocked {
            get {
                return ResourceManager.GetString("reason_access_point_unblocked", resourceCulture);
            }
        }
        
        internal static string reason_access_profile {
            get {
                return ResourceManager.GetString("reason_access_profile", resourceCulture);
            }
        }
        
        internal static string reason_button_pressed {
            get {
                return ResourceManager.GetString("reason_button_pressed", resourceCulture);
            }
        }
        
        internal static string reason_pin_code {
            get {
                return ResourceManager.GetString("reason_pin_code", resourceCulture);
            }
        }
        
        internal static string reason_remote_button_pressed {
            get {
                return ResourceManager.GetString("reason_remote_button_pressed", resourceCulture);
            }
        }
        
        internal static string rst_download_config_from_device {
            get {
                return ResourceManager.GetString("download_config_from_device", resourceCulture);
            }
        }
        
        internal static string rst_sync_time {
            get {
                return ResourceManager.GetString("rst_sync_time", resourceCulture);
            }
        }
        
        internal static string rst_upload_data {
            get {
                return ResourceManager.GetString("rst_upload_data", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_alert {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_alert", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_blocked {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_blocked", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_blocked_side_a {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_blocked_side_a", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_blocked_side_b {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_blocked_side_b", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_guarded {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_guarded", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_normal {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_normal", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_unblocked {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_unblocked", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_unknown {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_unknown", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_ap_warn {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_ap_warn", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_connected {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_connected", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_alert {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_alert", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_connected {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_connected", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_disconnected {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_disconnected", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_tamper {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_tamper", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_trouble {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_trouble", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_unknown {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_unknown", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_device_warn {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_device_warn", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_disconnected {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_disconnected", resourceCulture);
            }
        }
        
        internal static string state_rubezh_strazh_unknown {
            get {
                return ResourceManager.GetString("state_rubezh_strazh_unknown", resourceCulture);
            }
        }
        
        internal static string TimeZoneAdded {
            get {
                return ResourceManager.GetString("TimeZoneAdded", resourceCulture);
            }
        }
        
        internal static string TimeZoneAddFailed {
            get {
                return ResourceManager.GetString("TimeZoneAddFailed", resourceCulture);
            }
        }
        
        internal static string TimeZoneChanged {
            get {
                return ResourceManager.GetString("TimeZoneChanged", resourceCulture);
            }
        }
        
        internal static string TimeZoneChangeFailed {
            get {
                return ResourceManager.GetString("TimeZoneChangeFailed", resourceCulture);
            }
        }
        
        internal static string TimeZoneDeleted {
            get {
                return ResourceManager.GetString("TimeZoneDeleted", resourceCulture);
            }
        }
        
        internal static string TimeZoneDeleteFailed {
            get {
                return ResourceManager.GetString("TimeZoneDeleteFailed", resourceCulture);
            }
        }
        
        internal static string UserAdded {
            get {
                return ResourceManager.GetString("UserAdded", resourceCulture);
            }
        }
        
        internal static string UserAddFailed {
            get {
                return ResourceManager.GetString("UserAddFailed", resourceCulture);
            }
        }
        
        internal static string UserChanged {
            get {
                return ResourceManager.GetString("UserChanged", resourceCulture);
            }
        }
        
        internal static string UserChangeFailed {
            get {
                return ResourceManager.GetString("UserChangeFailed", resourceCulture);
            }
        }
        
        internal static string UserDeleted {
            get {
                return ResourceManager.GetString("UserDeleted", resourceCulture);
            }
        }
        
        internal static string UserDeleteFailed {
            get {
                return ResourceManager.GetString("UserDeleteFailed", resourceCulture);
            }
        }
    }
}
