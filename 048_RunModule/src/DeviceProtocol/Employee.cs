/*
 * Links a staff-system user to a row of the PERSONAL table and to a virtual card; the user is
 * found in SprParser.Get().IntellectUsers by the digits in the employee name. Instances come from
 * a device packet (Parse) or from database rows (GetUsers, FindByName, FindBySideParam), or are
 * refreshed in place by UpdateUser. GetRuleBinds and GetDevBinds then turn the employee into
 * insert packets that bind it to schedule modes and device access points. Several paths need
 * IntellectLink to be resolved, because IntellectID throws while it is null.
 */
using dralaria.brivirio.module.services;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace RunModule.DeviceProtocol
{
    [DebuggerDisplay("Name = {Name}")]
    class Employee : IDateBaseObject<Employee>
    {
        #region Sql queries

        /// <summary>
        /// Readers depend on this column order: 0 is the id, 1 the name, 2 the card display format
        /// and 3 the card code bytes.
        /// </summary>
        internal const string GET_ALL_USERS = "select id,name,codekey_disp_format,codekey from `PERSONAL`";

        /// <summary>
        /// UpdateUser appends the name filter so that it counts only matching rows before reading
        /// them.
        /// </summary>
        internal const string GET_COUNT_USERS = "select count(*) from `PERSONAL`";

        internal const string FIND_BY_SIDEPARAM = "select p.id,p.name,p.codekey_disp_format,p.codekey, spt.name, spv.value from `PERSONAL` p right join `SIDEPARAMVALUES` spv on spv.obj_id = p.id right join `SIDEPARAMTYPES` spt on spt.param_idx = spv.param_idx where spt.table_id = 0 and spt.name = @pname and spt.type = 'STRING' and spv.value = @pval and p.status = 'AVAILABLE'";

        /// <summary>
        /// limit 1 makes the reader return at most one row, even when a name is repeated.
        /// </summary>
        internal const string FIND_BY_NAME = "select id,name,codekey_disp_format,codekey from `PERSONAL` where name = @pname limit 1";

        private const string DRAREREX_USER_FILTER = " where name like @pfilter";

        /// <summary>
        /// With IntellectID 42 the LIKE pattern becomes "DRAREREX42|%", matching every name that starts
        /// with that prefix.
        /// </summary>
        private const string DRAREREX_USER_PATTERN_FORMAT = "DRAREREX{0}|%";

        #endregion

        #region public properties

        public int DataBaseID { get; set; }

        public string Name { get; private set; }

        internal string Type { get; private set; }

        internal VirtualCard Card { get; private set; }

        /// <summary>
        /// Throws ArgumentException while no linked user is resolved; GetUsers relies on this to
        /// drop rows that have no match.
        /// </summary>
        public string IntellectID { get { if (IntellectLink == null) { throw new System.ArgumentException("User not found"); } return IntellectLink.Id; } }

        public User IntellectLink { get; private set; }

        #endregion

        #region constructors

        public Employee()
        {

        }

        /// <summary>
        /// Rejects an empty name, a zero database id and a null user, so IntellectID on the result
        /// never throws.
        /// </summary>
        internal Employee(string name, int dbId, User user)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("wrong parametr \"name\"");
            }
            if (dbId == 0)
            {
                throw new ArgumentException("wrong parametr \"date base id\"");
            }
            if (user == null)
            {
                throw new NullReferenceException("user is null");
            }

            IntellectLink = user;
            Name = name;
            DataBaseID = dbId;
        }

        /// <summary>
        /// Does no validation; when intellectId is not a key in IntellectUsers, IntellectLink stays
        /// null and IntellectID will throw.
        /// </summary>
        internal Employee(string name, string intellectId, int dbId, VirtualCard card)
        {
            Name = name;
            DataBaseID = dbId;
            Card = card;
            if (SprParser.Get().IntellectUsers.TryGetValue(intellectId, out var user))
            {
                IntellectLink = user;
            }
        }

        #endregion

        #region public mrthods

        public Employee Parse(IList<byte> data)
        {
            // The text starts at byte 12 and splits on NUL into the type and then the name; later
            // parts, including the card bytes at the tail, are ignored.
            string[] split = Encoding.UTF8.GetString(data.ToArray(), 12, data.Count - 12).Split('\0');
            Type = split[0];
            Name = split[1];
            // The card type is the byte 12 from the end, followed by 8 card bytes; a 40-byte
            // packet gives the type at index 28 and the card bytes at 29 to 36.
            Card = new VirtualCard(data.Skip(data.Count - 11).Take(8),(CardType)data.Skip(data.Count - 12).FirstOrDefault());
            // Skips the leading non-digit characters and takes the following digits as the
            // staff-system id; "DRAREREX42|x" gives "42".
            Match match = Regex.Match(Name, @"\D*(?<id>\d*)");
            // Groups[1] is the named id group; when no user has that id, IntellectLink is left as
            // it was.
            if (SprParser.Get().IntellectUsers.TryGetValue(match.Groups[1].Value, out var user))
            {
                IntellectLink = user;
            }
            return this;
        }

        /// <summary>
        /// One BIND_U_R insert per mode, pairing this employee with each schedule record.
        /// </summary>
        internal List<PktDb> GetRuleBinds(IEnumerable<Mode> mods)
        {
            return mods.Select(x => (PktDb)new PktDbInsert(PktDbInsert.BIND_U_R, DataBaseID, x.DataBaseID)).ToList();
        }

        /// <summary>
        /// Needs IntellectLink to be set. Without -1 in the level list, the user's levels are
        /// resolved to access points and repeated Id and Type pairs are removed. Each remaining
        /// point is matched to the SphinxAp with the same CoreId and CoreType, and points with no
        /// match are dropped.
        /// </summary>
        internal List<PktDb> GetDevBinds(IEnumerable<SphinxAp> all)
        {
            var aps = all;
            // A -1 in the level list binds every point in all.
            if (!IntellectLink.LevelList.Contains(-1))
            {
                aps = IntellectLink.LevelList.Select((int l) =>
                {
                    // Unknown level numbers yield null and are filtered out in the next step.
                    SprParser.Get().IntellectLevels.TryGetValue(l, out var value);
                    return value;
                }).Where((Level l) => l != null).SelectMany((Level l) => l.AccessPoints).Distinct(new AccessPointComparer())
                    .Select((dralaria.brivirio.module.services.AccessPoint ap) => all.FirstOrDefault((SphinxAp o) => o.CoreId == ap.Id && o.CoreType == ap.Type))
                    .Where((SphinxAp ap) => ap != null);
            }
            // BIND_U_D inserts pair the device point id with this employee's database id.
            return aps.Select((SphinxAp ap) => (PktDb)new PktDbInsert(PktDbInsert.BIND_U_D, (int)ap.ApId, DataBaseID)).ToList();
        }

        /// <summary>
        /// Requires an open connection and a command that returns the GET_ALL_USERS columns.
        /// Results are keyed by IntellectID, so an employee whose id has no staff-system user is
        /// skipped.
        /// </summary>
        internal static async Task<IEnumerable<KeyValuePair<string, Employee>>> GetUsers(DbConnection dbConnection, string command, CancellationToken token)
        {
            if (dbConnection.State != System.Data.ConnectionState.Open)
            {
                throw new System.ArgumentException("Connection was not opened");                
            }
            if (string.IsNullOrEmpty(command))
            {
                throw new System.ArgumentException("Command is empty");
            }            
            var cmd = dbConnection.CreateCommand();
            cmd.CommandText = command;
            List<KeyValuePair<string, Employee>> users = new List<KeyValuePair<string, Employee>>();
            using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
            {
                while (await reader.ReadAsync(token))
                {
                    // Only rows whose name contains "drarerex" in any case are taken; other staff are
                    // skipped.
                    if (reader.GetString(1).ToLower().Contains("drarerex"))
                    {
                        byte[] cardBuffer = new byte[8];
                        // Copies the first 8 bytes of the codekey column into the card buffer.
                        reader.GetBytes(3, 0, cardBuffer, 0, 8);
                        string intellectId = Regex.Match(reader.GetString(1), @"\D*(?<id>\d*)").Groups[1].Value;
                        // The card type is the digit run in the display format; int.Parse throws
                        // when there is none, which ends the whole read.
                        string cardType = Regex.Match(reader.GetString(2), @"\D*(?<id>\d*)").Groups[1].Value;
                        Employee employee = new Employee(reader.GetString(1), intellectId, reader.GetInt32(0), new VirtualCard(cardBuffer,(CardType)int.Parse(cardType)));
                        // IntellectID throws for an unresolved user; the catch drops that employee
                        // and reading continues.
                        try
                        {
                            users.Add(new KeyValuePair<string, Employee>(employee.IntellectID, employee));
                        }
                        catch (System.Exception) { }
                    }
                }
                return users;
            }
        }

        /// <summary>
        /// Reads the first row with exactly this name and returns null when there is none.
        /// </summary>
        internal static async Task<Employee> FindByName(DbConnection dbConnection, string name, CancellationToken token)
        {
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = FIND_BY_NAME;
                DbParameter param = cmd.CreateParameter();
                param.ParameterName = "@pname";
                param.Value = name;
                cmd.Parameters.Add(param);
                using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
                {
                    if (!await reader.ReadAsync(token))
                    {
                        return null;
                    }
                    VirtualCard card = null;
                    // A card is built only when both card columns are non-NULL; otherwise the
                    // employee has no card.
                    if (!reader.IsDBNull(2) && !reader.IsDBNull(3))
                    {
                        byte[] cardBuffer = new byte[8];
                        reader.GetBytes(3, 0, cardBuffer, 0, 8);
                        Match matchCard = Regex.Match(reader.GetString(2), @"\D*(?<id>\d*)");
                        if (matchCard.Success && matchCard.Groups[1].Success)
                        {
                            card = new VirtualCard(cardBuffer, (CardType)int.Parse(matchCard.Groups[1].Value));
                        }                        
                    }
                    Match matchId = Regex.Match(reader.GetString(1), @"\D*(?<id>\d*)");
                    // The digit run after the leading non-digits becomes the staff-system id; the
                    // constructor leaves IntellectLink null when no user has that id.
                    return new Employee(reader.GetString(1), matchId.Success && matchId.Groups[1].Success ? matchId.Groups[1].Value : string.Empty, reader.GetInt32(0), card);
                }
            }
        }

        /// <summary>
        /// Handles rows the same way as FindByName but selects the employee by a side parameter
        /// name and value; only the first row is read, and null is returned when none match.
        /// </summary>
        internal static async Task<Employee> FindBySideParam(DbConnection dbConnection, string sideParamName, string sideParamValue, CancellationToken token)
        {
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = FIND_BY_SIDEPARAM;
                DbParameter nameParam = cmd.CreateParameter();
                nameParam.ParameterName = "@pname";
                nameParam.Value = sideParamName;
                cmd.Parameters.Add(nameParam);
                DbParameter valueParam = cmd.CreateParameter();
                valueParam.ParameterName = "@pval";
                valueParam.Value = sideParamValue;
                cmd.Parameters.Add(valueParam);
                using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
                {
                    if (!await reader.ReadAsync(token))
                    {
                        return null;
                    }
                    VirtualCard card = null;
                    if (!reader.IsDBNull(2) && !reader.IsDBNull(3))
                    {                        
                        byte[] cardBuffer = new byte[8];
                        reader.GetBytes(3, 0, cardBuffer, 0, 8);
                        Match matchCard = Regex.Match(reader.GetString(2), @"\D*(?<id>\d*)");
                        if (matchCard.Success && matchCard.Groups[1].Success)
                        {
                            card = new VirtualCard(cardBuffer, (CardType)int.Parse(matchCard.Groups[1].Value));
                        }
                    }
                    Match matchId = Regex.Match(reader.GetString(1), @"\D*(?<id>\d*)");
                    return new Employee(reader.GetString(1), matchId.Success && matchId.Groups[1].Success ? matchId.Groups[1].Value : string.Empty, reader.GetInt32(0), card);
                }
            }
        }

        /// <summary>
        /// Refreshes Name, Card and DataBaseID from the single PERSONAL row whose name starts with
        /// this employee's DRAREREX prefix. It counts the matches first: zero throws IsNotFound,
        /// more than one throws Duplicate with every matching id, and only exactly one row is read.
        /// IntellectLink must be set, because the filter uses IntellectID.
        /// </summary>
        internal async Task<Employee> UpdateUser(DbConnection dbConnection, CancellationToken token)
        {
            if (dbConnection.State != System.Data.ConnectionState.Open)
            {
                throw new System.ArgumentException("Connection was not opened");
            }
            var cmd = dbConnection.CreateCommand();
            cmd.CommandText = GET_COUNT_USERS + DRAREREX_USER_FILTER;
            // Each of the three commands needs @pfilter bound, so AddUserFilter is called for each
            // one.
            AddUserFilter(cmd);
            int count = 0;
            using (DbDataReader reader = await cmd.ExecuteReaderAsync(token))
            {
                if (await reader.ReadAsync(token))
                {
                    count = reader.GetInt32(0);
                }
                else
                {
                    // A count query that returns no row is reported as UndefinedBehavior.
                    throw new EmpException(DBError.UndefinedBehavior, "");
                }
            }

            if (count == 0)
            {
                throw new EmpException(DBError.IsNotFound, "Employee is not found");
            }
            if (count > 1)
            {
                var duplicatesCmd = dbConnection.CreateCommand();
                duplicatesCmd.CommandText = GET_ALL_USERS + DRAREREX_USER_FILTER;
                AddUserFilter(duplicatesCmd);
                // Capacity is set to the counted number of matching rows.
                List<int> problemsIDS = new List<int>(count);
                using (DbDataReader reader = await duplicatesCmd.ExecuteReaderAsync(token))
                {
                    while (await reader.ReadAsync(token))
                    {
                        problemsIDS.Add(reader.GetInt32(0));
                    }
                }
                throw new EmpException(DBError.Duplicate, problemsIDS, "Duplicates was found in DB");
            }
            
            var userCmd = dbConnection.CreateCommand();
            userCmd.CommandText = GET_ALL_USERS + DRAREREX_USER_FILTER;
            AddUserFilter(userCmd);
            using (DbDataReader reader = await userCmd.ExecuteReaderAsync(token))
            {
                if (await reader.ReadAsync(token))
                {
                    Name = reader.GetString(1);
                    byte[] cardBuffer = new byte[8];
                    reader.GetBytes(3, 0, cardBuffer, 0, 8);
                    // The card type is taken from the stored display format, or w32 when it
                    // holds no digits.
                    Match matchCard = Regex.Match(reader.GetString(2), @"\D*(?<id>\d*)");
                    var card = new VirtualCard(cardBuffer, int.TryParse(matchCard.Groups[1].Value, out var cardType) ? (CardType)cardType : CardType.w32);
                    if (!card.Equals(Card))
                    {
                        Card = card;
                    }                    
                    // The row's id replaces DataBaseID, so later bind packets refer to the stored
                    // record.
                    DataBaseID = reader.GetInt32(0);
                }
            }
            return this;
        }

        private void AddUserFilter(DbCommand cmd)
        {
            DbParameter param = cmd.CreateParameter();
            param.ParameterName = "@pfilter";
            param.Value = string.Format(DRAREREX_USER_PATTERN_FORMAT, IntellectID);
            cmd.Parameters.Add(param);
        }
        #endregion
    }
}
