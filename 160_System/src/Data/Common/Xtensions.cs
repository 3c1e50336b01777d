/*
 * Extensions over ADO.NET commands, connections and readers. The With* methods change a command
 * and return that same command, so they can be chained inside the customize delegates that the
 * Execute* helpers accept. Each Execute* helper creates a command on the connection, sets its
 * text, hands it to the delegate, runs it and disposes it. None of them opens the connection;
 * EnsureIsOpen can do that beforehand.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using System.Json.Serialization;

namespace System.Data.Common
{
    public static class Xtensions
    {
        public static DbCommand WithParameter<T>(this DbCommand @this, string name, T value, DbType? dbType = null)
        {
            var parameter = @this.CreateParameter();
            parameter.ParameterName = name;
            // A null value becomes DBNull.Value, which ADO.NET providers send as SQL NULL.
            parameter.Value = value ?? (object)DBNull.Value;
            // Without an explicit DbType, the provider infers the type from the value.
            if( dbType.IsNotNull() )
                parameter.DbType = dbType.Value;
            @this.Parameters.Add(parameter);
            return @this;
        }

        public static DbCommand WithParameters(this DbCommand @this, params DbParameter[] parameters)
        {
            @this.Parameters.AddRange(parameters);
            return @this;
        }

        public static DbCommand WithTransaction(this DbCommand @this, DbTransaction transaction)
        {
            @this.Transaction = transaction;
            return @this;
        }

        public static DbCommand WithTimeout(this DbCommand @this, int value)
        {
            @this.CommandTimeout = value;
            return @this;
        }

        
        public static T EnsureIsOpen<T>(this T @this) where T : DbConnection
        {
            // Only Closed and Broken states lead to Open; a connection that is already open or
            // busy is returned untouched.
            switch( @this.State )
            {
                case ConnectionState.Broken:
                case ConnectionState.Closed:
                    @this.Open();
                    break;
            }
            return @this;
        }

        public static bool TableExists(this DbConnection @this, string tableName)
        {
            var succeed = true;
            try
            {
                // A closing bracket in the name is doubled so it stays inside the bracket quoting:
                // a]b becomes [a]]b].
                @this.ExecuteNonQuery("SELECT NULL FROM [" + tableName?.Replace("]", "]]") + "]");
            }
            catch
            {
                // Any exception, whatever its cause, is read as a missing table.
                succeed = false;
            }
            return succeed;
        }

        public static DbConnection DropTable(this DbConnection @this, string tableName)
        {
            @this.ExecuteNonQuery("DROP TABLE [" + tableName?.Replace("]", "]]") + "]");
            return @this;
        }

        public static DbCommand CreateCommand(this DbConnection @this, string commandText)
        {
            var result = @this.CreateCommand();
            result.CommandText = commandText;
            return result;
        }

        public static int ExecuteNonQuery(this DbConnection @this,
                                          string commandText,
                                          Action<DbCommand> customizeDelegate = null)
        {
            using var command = @this.CreateCommand();
            command.CommandText = commandText;
            // The delegate runs after CommandText is set and before execution, so it can add
            // parameters, a transaction or a timeout.
            customizeDelegate?.Invoke(command);
            return command.ExecuteNonQuery();
        }

        public static object ExecuteScalar(this DbConnection @this,
                                           string commandText,
                                           Action<DbCommand> customizeDelegate = null)
        {
            using var command = @this.CreateCommand();
            command.CommandText = commandText;
            customizeDelegate?.Invoke(command);
            return command.ExecuteScalar();
        }

        public static T ExecuteScalar<T>(this DbConnection @this,
                                         string commandText,
                                         Action<DbCommand> customizeDelegate = null)
        {
            var result = @this.ExecuteScalar(commandText, customizeDelegate);
            // This is a plain cast of the boxed result, so its runtime type must match T: a boxed
            // long read as int, or a DBNull, throws InvalidCastException.
            return (T)result;
        }

        public static T ExecuteScalarOrDefault<T>(this DbConnection @this,
                                                  string commandText,
                                                  Action<DbCommand> customizeDelegate = null)
        {
            var result = @this.ExecuteScalar(commandText, customizeDelegate);
            // A null or DBNull result gives default(T); any other value is cast just as in
            // ExecuteScalar<T>.
            return result.IsNull() || result == DBNull.Value ? default : (T)result;
        }

        public static async Task<object> ExecuteScalarAsync(this DbConnection @this,
                                                            string commandText,
                                                            Action<DbCommand> customizeDelegate = null)
        {
            using var command = @this.CreateCommand();
            command.CommandText = commandText;
            customizeDelegate?.Invoke(command);
            // The await sits inside the using, so the command is disposed only after the query
            // finishes.
            return await command.ExecuteScalarAsync();
        }

        public static async Task<T> ExecuteScalarAsync<T>(this DbConnection @this,
                                                          string commandText,
                                                          Action<DbCommand> customizeDelegate = null)
        {
            return (T)await @this.ExecuteScalarAsync(commandText, customizeDelegate);
        }

        public static T GetFieldValueOrDefault<T>(this DbDataReader @this, int ordinal)
        {
            return @this.IsDBNull(ordinal) is true ? default : @this.GetFieldValue<T>(ordinal);
        }

        public static JRaw GetJRaw(this DbDataReader @this, int ordinal)
        {
            // A database null gives null, so GetString is only called on fields that hold a value.
            return @this.IsDBNull(ordinal) is false ? @this.GetString(ordinal).ToJsonRaw() : null;
        }

        /// <summary>
        /// Lazily yields the same reader object once per row, so each row's fields must be read
        /// before the next step. With dispose true, the reader is disposed when enumeration ends or
        /// the enumerator is disposed. Nothing runs until enumeration starts.
        /// </summary>
        public static IEnumerable<T> AsEnumerable<T>(this T @this, bool dispose = true)
            where T : IDataReader
        {
            using var _ = !dispose ? null : (IDisposable)@this;
            while( @this.Read() )
                yield return @this;
        }
    }
}
