/*
 * Groups people into one user-database message whose JSON stays under 16384 UTF-8 bytes. TryAdd
 * appends a person's user, rights and card identifiers to a trial database, serializes it and
 * measures the size. If it fits, the entries are kept in the committed lists. If not, the trial
 * database is rebuilt from the committed lists and false is returned. Build hands out the
 * committed entries and empties both sets.
 */
using dralaria.driver.perco.module.services.transports.models.v3.access;

namespace dralaria.driver.perco.module.services.api.api_v3;

using boilerplate.data.model;
using driver.perco.module.services.repository.models;
using driver.perco.module.interfaces.resource;
using extensions;
using System.Text.Json;
using System.Text;

public record struct TimeZoneLinks(string ProductTz, int PercoTz)
{
    public string ProductTz { get; set; } = ProductTz;
    public int PercoTz { get; set; } = PercoTz;
}

internal class UserDbBuilder
{
    /// <summary>
    /// True when any committed list holds entries.
    /// </summary>
    public bool HasValue => _users.Count != 0 || _userRights.Count != 0 ||  _rightsExdev.Count != 0 ||  _uids.Count != 0;
    private readonly List<User> _users = [];
    private readonly List<RightUser> _userRights = [];
    private readonly List<RightAccess> _rightsExdev = [];
    private readonly List<Uid> _uids = [];

    /// <summary>
    /// Trial database: the committed entries plus the person currently being measured.
    /// </summary>
    private UserDb _temp;
    private static Options _options = new(false, false);
    
    public UserDbBuilder()
    {
        _temp = new UserDb(_options, [],[],[],[]);
    }

    public bool TryAdd(Person person, PercoDevice device, IEnumerable<IAccessPoint> accessPoints)
    {
        var acct = AccessFactories.ToAcct(person);
        var user = AccessFactories.CreateUser(acct, person.Bio);

        var userRight = AccessFactories.CreateRightUser(person, device.DeviceTimeZoneOffset);

        var rightExdevMessages = AccessFactories.CreateRightAccessMessages(person, device, accessPoints);

        var rightExdev = rightExdevMessages
            .Select(x => x.RightExdev)
            .ToList();

        // Only Wiegand and smart-card identifiers become Uid entries. Other identifier types are
        // skipped.
        var uid = person.AccessData.Identifiers
            .Where(x => x is Identifier<Wiegand> or Identifier<SmartCard>)
            .Select(x => AccessFactories.CreateUid(acct, x))
            .ToList();

        _temp.User.Add(user);
        _temp.RightUser.Add(userRight);
        _temp.RightExdev.AddRange(rightExdev);
        _temp.Uid.AddRange(uid);

        var dbMessage = AccessFactories.CreateUserDbMessage(_temp);
        // Default values are left out of the JSON, so the size is measured on this compact form.
        var json = JsonSerializer.Serialize(dbMessage, typeof(DbMessage), new JsonSerializerOptions() {DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingDefault});

        var size = Encoding.UTF8.GetByteCount(json);
        
        // The limit is strict. A 16383-byte payload is accepted; a 16384-byte one is rejected.
        if (size < 16384)
        {
            _users.Add(user);
            _userRights.Add(userRight);
            _rightsExdev.AddRange(rightExdev);
            _uids.AddRange(uid);

            return true;
        }

        // Drops the rejected person from the trial database. Copies keep the trial lists apart
        // from the committed ones.
        _temp = new UserDb(_options, _users.ToList(), _userRights.ToList(), _rightsExdev.ToList(), _uids.ToList());
        return false;
        
    }
    
    public UserDb Build()
    {
        // Copies let the lists be cleared below without emptying the result.
        var result = new UserDb(_options, _users.ToList(), _userRights.ToList(),  _rightsExdev.ToList(), _uids.ToList());

        _temp.User.Clear();
        _temp.RightUser.Clear();
        _temp.RightExdev.Clear();
        _temp.Uid.Clear();

        _users.Clear();
        _userRights.Clear();
        _rightsExdev.Clear();
        _uids.Clear();
        
        return result;
    }
}
