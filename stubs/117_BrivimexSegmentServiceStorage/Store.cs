// The stand-in storage service's store: one SQLite table of DTOs as JSON, keyed by kind and id,
// opened on StorageServiceConfiguration.DatabaseConnectionString.
using System.Json.Serialization;
using Microsoft.Data.Sqlite;

namespace Brivimex.Segment.Service.Storage.StandIn;

public sealed class Store : IDisposable
{
    private readonly SqliteConnection _connection;

    public Store(string connectionString)
    {
        _connection = new SqliteConnection(connectionString);
        _connection.Open();
        Execute("CREATE TABLE IF NOT EXISTS entities (kind TEXT NOT NULL, id TEXT NOT NULL, data TEXT NOT NULL, PRIMARY KEY (kind, id))");
    }

    public T? Get<T>(string id) where T : class
    {
        lock (_connection)
        {
            using var command = Command("SELECT data FROM entities WHERE kind = $kind AND id = $id", typeof(T).Name, id);
            return (command.ExecuteScalar() as string)?.FromJson<T>();
        }
    }

    public List<T> All<T>()
    {
        lock (_connection)
        {
            using var command = Command("SELECT data FROM entities WHERE kind = $kind ORDER BY rowid", typeof(T).Name);
            using var reader = command.ExecuteReader();
            var items = new List<T>();
            while (reader.Read()) items.Add(reader.GetString(0).FromJson<T>());
            return items;
        }
    }

    public void Put<T>(string id, T item) => Execute("INSERT OR REPLACE INTO entities (kind, id, data) VALUES ($kind, $id, $data)", typeof(T).Name, id, item.ToJsonString());

    public bool Delete<T>(string id) => Execute("DELETE FROM entities WHERE kind = $kind AND id = $id", typeof(T).Name, id) > 0;

    private int Execute(string sql, string? kind = null, string? id = null, string? data = null)
    {
        lock (_connection)
        {
            using var command = Command(sql, kind, id, data);
            return command.ExecuteNonQuery();
        }
    }

    private SqliteCommand Command(string sql, string? kind, string? id = null, string? data = null)
    {
        var command = _connection.CreateCommand();
        command.CommandText = sql;
        if (kind != null) command.Parameters.AddWithValue("$kind", kind);
        if (id != null) command.Parameters.AddWithValue("$id", id);
        if (data != null) command.Parameters.AddWithValue("$data", data);
        return command;
    }

    public void Dispose() => _connection.Dispose();
}
