using System.Threading.Tasks;
using System.Threading;
using System.Net.WebSockets;
using System.Text.Json;
using System.Net.Http;

namespace dralaria.driver.suprema.module.api
{
    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.18.0.0 (NJsonSchema v10.8.0.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IBioStar2Client
    {
        System.Threading.Tasks.Task<Response> Access_groupsPOSTAsync(Body body);

        /// <param name="body">access group data to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response> Access_groupsPOSTAsync(Body body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response2> Access_groupsDELETEAsync(string id);

        /// <param name="id">access group IDs: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response2> Access_groupsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response3> Access_groupsGETAsync(string full_users, string id);

        /// <param name="full_users">Add "full_users" parameter to return the user information belonging to the access group.</param>
        /// <param name="id">access group ID</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response3> Access_groupsGETAsync(string full_users, string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response4> Access_groupsPUTAsync(string id, Body2 body);

        /// <param name="id">access group ID</param>
        /// <param name="body">modified data of the access group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response4> Access_groupsPUTAsync(string id, Body2 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response5> UsersGETAsync(string limit, string offset, string id);

        System.Threading.Tasks.Task<Response5> UsersGETAsync(string limit, string offset, string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response6> Access_levelsGETAsync(string limit, string offset, string order_by, string query, string total);

        System.Threading.Tasks.Task<Response6> Access_levelsGETAsync(string limit, string offset, string order_by, string query, string total, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response7> Access_levelsPOSTAsync(Body3 body);

        /// <param name="body">Defines the access level that assigns access rights that the user can open the door using fingerprints</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response7> Access_levelsPOSTAsync(Body3 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response8> Access_levelsDELETEAsync(string id);

        /// <param name="id">access group IDs: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response8> Access_levelsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response9> Access_levelsPUTAsync(string id, Body4 body);

        /// <param name="id">access grouip ID</param>
        /// <param name="body">modified data of the access group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response9> Access_levelsPUTAsync(string id, Body4 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response10> AttachmentsAsync(FileParameter file);

        System.Threading.Tasks.Task<Response10> AttachmentsAsync(FileParameter file, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response11> SearchPOSTAsync(Body5 body);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response11> SearchPOSTAsync(Body5 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response12> CardsGETAsync(string limit, string offset);

        System.Threading.Tasks.Task<Response12> CardsGETAsync(string limit, string offset, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response13> CardsPOSTAsync(Body6 body);

        /// <param name="body">The card number of the smart card to be registered</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response13> CardsPOSTAsync(Body6 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response14> AssignedAsync(string limit, string offset);

        System.Threading.Tasks.Task<Response14> AssignedAsync(string limit, string offset, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response15> BlacklistGETAsync(string limit, string offset, string total);

        System.Threading.Tasks.Task<Response15> BlacklistGETAsync(string limit, string offset, string total, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response16> BlacklistPOSTAsync(Body7 body);

        /// <param name="body">card data to register in the blacklist</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response16> BlacklistPOSTAsync(Body7 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response17> BlacklistDELETEAsync(string id);

        /// <param name="id">blacklist IDs: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response17> BlacklistDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response18> LayoutsGETAsync(string limit, string offset, string timestamp);

        System.Threading.Tasks.Task<Response18> LayoutsGETAsync(string limit, string offset, string timestamp, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response19> LayoutsPOSTAsync(Body8 body);

        /// <param name="body">The card number of the smart card to be registered </param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response19> LayoutsPOSTAsync(Body8 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response20> LayoutsGET2Async(string id);

        System.Threading.Tasks.Task<Response20> LayoutsGET2Async(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response21> UnassignedAsync(string card_type, string group_id, string limit, string offset);

        System.Threading.Tasks.Task<Response21> UnassignedAsync(string card_type, string group_id, string limit, string offset, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response22> Wiegand_formatsAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response22> Wiegand_formatsAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response23> Wiegand_formats2Async(string id);

        System.Threading.Tasks.Task<Response23> Wiegand_formats2Async(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response24> Device_groupsPOSTAsync(Body9 body);

        /// <param name="body">device group to be created</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response24> Device_groupsPOSTAsync(Body9 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response25> Device_groupsDELETEAsync(string id);

        /// <param name="id">access group IDs: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response25> Device_groupsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response26> Device_groupsPUTAsync(string id, Body10 body);

        /// <param name="id">devcie group ID</param>
        /// <param name="body">modified data of the device group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response26> Device_groupsPUTAsync(string id, Body10 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response27> Device_typesAsync();

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response27> Device_typesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response28> DevicesPOSTAsync(Body11 body);

        /// <param name="body">device data to add</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response28> DevicesPOSTAsync(Body11 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task DevicesDELETEAsync(string id);

        /// <param name="id">device IDs to delete: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task DevicesDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response29> DevicesGETAsync(string monitoring_permission, string query);

        System.Threading.Tasks.Task<Response29> DevicesGETAsync(string monitoring_permission, string query, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response30> CapabilityAsync(Body12 body);

        /// <param name="body">required capability</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response30> CapabilityAsync(Body12 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response31> EnrollmentAsync(string type);

        System.Threading.Tasks.Task<Response31> EnrollmentAsync(string type, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response32> SyncAsync(string clean, Body13 body);

        /// <param name="clean">{
        ///       "default": false,
        ///       "enableSchemaDefault": true,
        ///       "example": false,
        ///       "type": "boolean"
        ///     }</param>
        /// <param name="body">id of device to sync data</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response32> SyncAsync(string clean, Body13 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response33> Tcp_searchAsync(Body14 body);

        /// <param name="body">search data</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response33> Tcp_searchAsync(Body14 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response34> Udp_searchAsync(Body15 body);

        /// <param name="body">search data</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response34> Udp_searchAsync(Body15 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response35> UnlockAsync(Body16 body);

        /// <param name="body">lock key setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response35> UnlockAsync(Body16 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response36> DevicesPUTAsync(string id, Body17 body);

        /// <param name="id">device ID</param>
        /// <param name="body">modified information of the device</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response36> DevicesPUTAsync(string id, Body17 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response37> DevicesGET2Async(string id);

        System.Threading.Tasks.Task<Response37> DevicesGET2Async(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response38> ConfigAsync(string id);

        System.Threading.Tasks.Task<Response38> ConfigAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response39> ConnectAsync(string id, Body18 body);

        /// <param name="id">device ID</param>
        /// <param name="body">device ID to connect</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response39> ConnectAsync(string id, Body18 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response40> FaceAsync(string pose_sensitivity, string id);

        System.Threading.Tasks.Task<Response40> FaceAsync(string pose_sensitivity, string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response41> Discover_userdataAsync(string id);

        System.Threading.Tasks.Task<Response41> Discover_userdataAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response42> Discover_wiegandAsync(string id);

        System.Threading.Tasks.Task<Response42> Discover_wiegandAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response43> Scan_cardAsync(string id, Body19 body);

        /// <param name="id">device ID</param>
        /// <param name="body">scan card setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response43> Scan_cardAsync(string id, Body19 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response44> Scan_fingerprintAsync(string id, Body20 body);

        /// <param name="id">device ID</param>
        /// <param name="body">fingerprint scan setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response44> Scan_fingerprintAsync(string id, Body20 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response45> UsersGET2Async(string limit, string page, string id);

        System.Threading.Tasks.Task<Response45> UsersGET2Async(string limit, string page, string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response46> UsersDELETEAsync(string idQuery, string idPath);

        /// <param name="idQuery">device IDs to delete all users</param>
        /// <param name="idPath">user IDs to delete</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response46> UsersDELETEAsync(string idQuery, string idPath, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response47> Verify_fingerprintAsync(string id, Body21 body);

        /// <param name="id">device ID</param>
        /// <param name="body">fingerprint scan setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response47> Verify_fingerprintAsync(string id, Body21 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response48> Write_cardAsync(string id, Body22 body);

        /// <param name="id">device ID</param>
        /// <param name="body">write card setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response48> Write_cardAsync(string id, Body22 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response49> Door_groupsPOSTAsync(Body23 body);

        /// <param name="body">door data of the door group to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response49> Door_groupsPOSTAsync(Body23 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response50> Door_groupsDELETEAsync(string id);

        /// <param name="id">door group ID</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response50> Door_groupsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response51> Door_groupsPUTAsync(string id, Body24 body);

        /// <param name="id">door group ID</param>
        /// <param name="body">modified inforation of the door group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response51> Door_groupsPUTAsync(string id, Body24 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response52> DoorsPOSTAsync(Body25 body);

        /// <param name="body">door data to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response52> DoorsPOSTAsync(Body25 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response53> DoorsDELETEAsync(string id);

        /// <param name="id">door IDs to delete ID1,ID2,ID3, …</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response53> DoorsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response54> Clear_alarmAsync(Body26 body);

        /// <param name="body">door IDs to clear active alarm</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response54> Clear_alarmAsync(Body26 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response55> Clear_apb_exAsync(Body27 body);

        /// <param name="body">door IDs to clear Interlock/Anti-passback zone</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response55> Clear_apb_exAsync(Body27 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response56> LockAsync(Body28 body);

        /// <param name="body">door IDs to set the door status to locked</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response56> LockAsync(Body28 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response57> OpenAsync(Body29 body);

        /// <param name="body">door IDs to set the door status to open</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response57> OpenAsync(Body29 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response58> ReleaseAsync(Body30 body);

        /// <param name="body">door IDs to set the door status to released</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response58> ReleaseAsync(Body30 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response59> SearchPOST2Async(Body31 body);

        System.Threading.Tasks.Task<Response59> SearchPOST2Async(Body31 body, System.Threading.CancellationToken cancellationToken);

        Task<Response59> DoorsSearchV2Async(DoorsSearchV2 body, CancellationToken cancellationToken);
        Task<ResponseDeviceV2> DevicesSearchV2Async(DevicesSearchV2 body, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response60> StatusAsync(Body32 body);

        /// <param name="body">door IDs</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response60> StatusAsync(Body32 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response61> Unlock2Async(Body33 body);

        /// <param name="body">door IDs to unlock</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response61> Unlock2Async(Body33 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response62> DoorsPUTAsync(string id, Body34 body);

        /// <param name="id">door IDs</param>
        /// <param name="body">modified information of the door to update</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response62> DoorsPUTAsync(string id, Body34 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response63> DoorsGETAsync(string id);

        System.Threading.Tasks.Task<Response63> DoorsGETAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response64> Elevator_groupsPOSTAsync(Body35 body);

        /// <param name="body">elevator data to creage a elevator group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response64> Elevator_groupsPOSTAsync(Body35 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response65> Elevator_groupsPUTAsync(string id, Body36 body);

        /// <param name="id">elevaotr group ID</param>
        /// <param name="body">modified information of the elevator group to update</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response65> Elevator_groupsPUTAsync(string id, Body36 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response66> ElevatorsPOSTAsync(Body37 body);

        /// <param name="body">elevator data to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response66> ElevatorsPOSTAsync(Body37 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response67> ElevatorsDELETEAsync(string id);

        /// <param name="id">elevator IDs to delete: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response67> ElevatorsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response68> Lock2Async(Body38 body);

        /// <param name="body">lock elevator setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response68> Lock2Async(Body38 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response69> Open2Async(Body39 body);

        /// <param name="body">open elevator setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response69> Open2Async(Body39 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response70> Release2Async(Body40 body);

        /// <param name="body">release elevator setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response70> Release2Async(Body40 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response71> Status2Async(Body41 body);

        /// <param name="body">elevator IDs to read elevator status</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response71> Status2Async(Body41 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response72> Unlock3Async(Body42 body);

        /// <param name="body">unlock elevator setting</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response72> Unlock3Async(Body42 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response73> ElevatorsGETAsync(string id);

        System.Threading.Tasks.Task<Response73> ElevatorsGETAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response74> ElevatorsPUTAsync(string id, Body43 body);

        /// <param name="id">elevator ID</param>
        /// <param name="body">modified information of elevator</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response74> ElevatorsPUTAsync(string id, Body43 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response75> Event_typesAsync(string is_break_glass, string setting_alert, string setting_all);

        System.Threading.Tasks.Task<Response75> Event_typesAsync(string is_break_glass, string setting_alert, string setting_all, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response76> SearchPOST3Async(Body44 body);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response76> SearchPOST3AsyncFixed(Body44 body, System.Threading.CancellationToken cancellationToken);
        System.Threading.Tasks.Task<Response76> SearchPOST3Async(Body44 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response77> ThermalAsync(Body45 body);

        /// <param name="body">search filter</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response77> ThermalAsync(Body45 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response78> Floor_levelsGETAsync(string limit, string offset, string order_by, string query, string total);

        System.Threading.Tasks.Task<Response78> Floor_levelsGETAsync(string limit, string offset, string order_by, string query, string total, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response79> Floor_levelsPOSTAsync(Body46 body);

        /// <param name="body">floor level information to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response79> Floor_levelsPOSTAsync(Body46 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response80> Floor_levelsDELETEAsync(string id);

        /// <param name="id">floor level IDs to delete: ID1,ID2,ID3,…</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response80> Floor_levelsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response81> Holiday_groupsGETAsync(string limit, string offset);

        System.Threading.Tasks.Task<Response81> Holiday_groupsGETAsync(string limit, string offset, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response82> Holiday_groupsPOSTAsync(Body47 body);

        /// <param name="body">holiday group information to add</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response82> Holiday_groupsPOSTAsync(Body47 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response83> Holiday_groupsDELETEAsync(string id);

        /// <param name="id">holiday group IDs to delete: ID1,ID2,ID3,…</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response83> Holiday_groupsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response84> Holiday_groupsPUTAsync(string id, Body48 body);

        /// <param name="id">holiday group ID</param>
        /// <param name="body">modified information of the holiday group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response84> Holiday_groupsPUTAsync(string id, Body48 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response85> LoginAsync(Body49 body);

        /// <param name="body">User information to login</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response85> LoginAsync(Body49 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response86> LogoutAsync();

        System.Threading.Tasks.Task<Response86> LogoutAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response87> PermissionsAsync();

        System.Threading.Tasks.Task<Response87> PermissionsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response88> PreferencesPOSTAsync(Body50 body);

        /// <param name="body">Preference option information for the User to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response88> PreferencesPOSTAsync(Body50 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response89> PreferencesGETAsync(string id);

        System.Threading.Tasks.Task<Response89> PreferencesGETAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response90> PreferencesPUTAsync(string id, Body51 body);

        /// <param name="id">preference setting ID</param>
        /// <param name="body">modified information of the preference</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response90> PreferencesPUTAsync(string id, Body51 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response91> SchedulesGETAsync(string limit, string unnamed, string offset);

        System.Threading.Tasks.Task<Response91> SchedulesGETAsync(string limit, string unnamed, string offset, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response92> SchedulesPOSTAsync(Body52 body);

        /// <param name="body">schedule information to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response92> SchedulesPOSTAsync(Body52 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response93> SchedulesDELETEAsync(string id);

        /// <param name="id">schedule IDs to delete: ID1,ID2,ID3,…</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response93> SchedulesDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response94> SchedulesGET2Async(string id);

        System.Threading.Tasks.Task<Response94> SchedulesGET2Async(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response95> SchedulesPUTAsync(string id, Body53 body);

        /// <param name="id">schedule ID</param>
        /// <param name="body">moified information of schedule</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response95> SchedulesPUTAsync(string id, Body53 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response96> Alarm_smtpsGETAsync();

        System.Threading.Tasks.Task<Response96> Alarm_smtpsGETAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response97> Alarm_smtpsPUTAsync(string id, Body54 body);

        /// <param name="id">alarm SMTP ID</param>
        /// <param name="body">modified information of the alarm SMTP</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response97> Alarm_smtpsPUTAsync(string id, Body54 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response98> BiostarGETAsync();

        System.Threading.Tasks.Task<Response98> BiostarGETAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response99> BiostarPUTAsync(Body55 body);

        /// <param name="body">basic setting to modify.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response99> BiostarPUTAsync(Body55 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response100> Server_matchingAsync(Body56 body);

        /// <param name="body">server matching setting information</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response100> Server_matchingAsync(Body56 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response101> Output_signalsGETAsync();

        System.Threading.Tasks.Task<Response101> Output_signalsGETAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response102> Output_signalsPOSTAsync(Body57 body);

        /// <param name="body">door IDs and array of output signals</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response102> Output_signalsPOSTAsync(Body57 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response103> Setting_emailGETAsync();

        System.Threading.Tasks.Task<Response103> Setting_emailGETAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response104> Setting_emailPUTAsync(string email_type, Body58 body);

        /// <param name="email_type">email type.
        ///                     Available value is email_change, user_info, card_change, card_unassigned or user_register_qr.</param>
        /// <param name="body">modified setting information of the email.</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response104> Setting_emailPUTAsync(string email_type, Body58 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response105> Trigger_actionsGETAsync(string limit, string offset, string timestamp);

        System.Threading.Tasks.Task<Response105> Trigger_actionsGETAsync(string limit, string offset, string timestamp, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response106> Trigger_actionsPOSTAsync(Body59 body);

        /// <param name="body">trigger information to create a trigger and actions</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response106> Trigger_actionsPOSTAsync(Body59 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response107> Trigger_actionsDELETEAsync(string id);

        /// <param name="id">IDs to delete: ID1,ID2,ID3…</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response107> Trigger_actionsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response108> User_groupsDELETEAsync(string id);

        /// <param name="id">user group IDs: ID1,ID2,ID3,...</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response108> User_groupsDELETEAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response109> User_groupsPOSTAsync(Body60 body);

        /// <param name="body">group name of user group to create</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response109> User_groupsPOSTAsync(Body60 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response110> User_groupsPUTAsync(string id, Body61 body);

        /// <param name="id">user group ID</param>
        /// <param name="body">modified data of the user group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response110> User_groupsPUTAsync(string id, Body61 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response111> UsersPOSTAsync(Body62 body);

        /// <param name="body">user data to add</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response111> UsersPOSTAsync(Body62 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response112> UsersDELETE2Async(string id, string group_id);

        /// <param name="id">device ID to delet users from a specific device: devcie_id:deviceId1,ID2,…</param>
        /// <param name="group_id">delete all users by user group ID: user_group_id:group_id1,ID2,…</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response112> UsersDELETE2Async(string id, string group_id, System.Threading.CancellationToken cancellationToken);

        Task<Response113> UsersGET3Async(string group_id, string limit, string offset, string order_by, string userId, string last_modified);
        System.Threading.Tasks.Task<Response113> UsersGET3Async(string group_id, string limit, string offset, string order_by, string userId, string last_modified, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response114> AbsenceAsync(string search_month, Body63 body);

        /// <param name="search_month">search date</param>
        /// <param name="body">search condition to filter user’s attendance data</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response114> AbsenceAsync(string search_month, Body63 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response115> Upload_pictureAsync(Body64 body);

        /// <param name="body">upload picture to server</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response115> Upload_pictureAsync(Body64 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response116> Csv_exportAsync(string id, Body65 body);

        /// <param name="id">file ID</param>
        /// <param name="body">Setting parameter to export CSV file</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response116> Csv_exportAsync(string id, Body65 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response117> Csv_importAsync(Body66 body);

        /// <param name="body">attachment file and import parameter</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response117> Csv_importAsync(Body66 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response118> ExportAsync(string overwrite, string id, Body67 body);

        /// <param name="overwrite">overwrite query.
        /// {
        ///       "default": false,
        ///       "enableSchemaDefault": true,
        ///       "example": false,
        ///       "type": "boolean"
        ///     }</param>
        /// <param name="id">export file id</param>
        /// <param name="body">object to export</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response118> ExportAsync(string overwrite, string id, Body67 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response119> UsersGET4Async(string id);

        System.Threading.Tasks.Task<Response119> UsersGET4Async(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response120> UsersPUTAsync(string id, Body68 body);

        /// <param name="id">user ID</param>
        /// <param name="body">modified information of the user</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response120> UsersPUTAsync(string id, Body68 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response121> SearchPOST4Async(Body69 body);

        /// <param name="body">filter to search</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response121> SearchPOST4Async(Body69 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response122> SearchPOST5Async(Body70 body);

        /// <param name="body">push token filter</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response122> SearchPOST5Async(Body70 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response123> SearchPOST6Async(Body71 body);

        /// <param name="body">filter to search coccupied users</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response123> SearchPOST6Async(Body71 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response124> SearchPOST7Async(Body72 body);

        /// <param name="body">filter to search all users</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response124> SearchPOST7Async(Body72 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response125> SearchPOST8Async(Body73 body);

        /// <param name="body">filter to search events</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response125> SearchPOST8Async(Body73 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response126> SearchPOST9Async(object body);

        /// <param name="body">filter to search events in the specified device group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response126> SearchPOST9Async(object body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response127> SearchPOST10Async(Body74 body);

        /// <param name="body">filter to search events within a specific device</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response127> SearchPOST10Async(Body74 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response128> SearchPOST11Async(Body75 body);

        /// <param name="body">filter to search</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response128> SearchPOST11Async(Body75 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response129> SearchPOST12Async(object body);

        /// <param name="body">filter to search the alerts for a device group</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response129> SearchPOST12Async(object body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response130> SearchPOST13Async(Body76 body);

        /// <param name="body">filter to search the alerts for a specific device</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response130> SearchPOST13Async(Body76 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response131> Send_emailAsync(Body77 body);

        /// <param name="body">QR image</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response131> Send_emailAsync(Body77 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response132> Send_email_qrAsync(Body78 body);

        /// <param name="body">user ID</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response132> Send_email_qrAsync(Body78 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response133> SearchPOST14Async(Body79 body);

        /// <param name="body">device ID</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response133> SearchPOST14Async(Body79 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response134> SearchPOST15Async(object body);

        /// <param name="body">device ID</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response134> SearchPOST15Async(object body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response135> SearchPOST16Async(Body80 body);

        /// <param name="body">filter to search devices</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response135> SearchPOST16Async(Body80 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response136> OccupancyPOSTAsync(string time_zone, Body81 body);

        /// <param name="time_zone">occupancy time zone</param>
        /// <param name="body">occupancy zone</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response136> OccupancyPOSTAsync(string time_zone, Body81 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response137> OccupancyGETAsync();

        System.Threading.Tasks.Task<Response137> OccupancyGETAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response138> OccupancyDELETEAsync(Body82 body);

        /// <param name="body">occupancy zone IDs</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response138> OccupancyDELETEAsync(Body82 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response139> DecreaseAsync(string id);

        System.Threading.Tasks.Task<Response139> DecreaseAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response140> IncreaseAsync(string id);

        System.Threading.Tasks.Task<Response140> IncreaseAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response141> SetAsync(string id, Body83 body);

        /// <param name="id">occupancy zone ID</param>
        /// <param name="body">Change the maximum user count in an occupancy zone physically</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response141> SetAsync(string id, Body83 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response142> DualAsync();

        System.Threading.Tasks.Task<Response142> DualAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response143> DevicesGET3Async(string id);

        System.Threading.Tasks.Task<Response143> DevicesGET3Async(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response144> DisableAsync(Body84 body);

        /// <param name="body">array of IDs of devices with dual authentication feature</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response144> DisableAsync(Body84 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response145> EnableAsync(Body85 body);

        /// <param name="body">array of IDs of devices to enable dual authentication feature</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response145> EnableAsync(Body85 body, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response146> ResetAsync(Body86 body);

        /// <param name="body">request digit of the User</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response146> ResetAsync(Body86 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response147> SearchGETAsync(string id);

        System.Threading.Tasks.Task<Response147> SearchGETAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Response148> OccupancyPUTAsync(string time_zone, string id, Body87 body);

        /// <param name="time_zone">occupancy time zone</param>
        /// <param name="id">occupancy zone ID</param>
        /// <param name="body">modified information of the occupancy zone</param>
        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response148> OccupancyPUTAsync(string time_zone, string id, Body87 body, System.Threading.CancellationToken cancellationToken);

        /// <returns>OK</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<Response149> OccupancyGET2Async(string time_zone, string id);

        System.Threading.Tasks.Task<Response149> OccupancyGET2Async(string time_zone, string id, System.Threading.CancellationToken cancellationToken);
        string SessionId { get; }
        string BaseUrl { get; set; }
        Task<EventsStartResponse> StartEventsAsync(CancellationToken token);
    }
}
