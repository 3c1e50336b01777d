/*
 * Helpers for DataRow and DataSet. FieldValue and FieldValueOriginal both read through one private
 * reader, which tries row versions in a fixed order and returns the caller's default instead of
 * throwing. FindByPrimaryKey searches only the tables whose primary key matches the given values
 * in count and exact types.
 */
using System;
using System.System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace System.Data
{
    public static class Xtensions
    {
        public static object[] PrimaryKey(this DataRow me)
        {
            // Null when the row or its table is null; otherwise the key column values in key
            // order, and an empty array if the table has no primary key.
            object[] result = null;
            if( me is not null && me.Table is not null )
                result = me.Table.PrimaryKey
                           .Select(x => me[x])
                           .ToArray();
            return result;
        }

        public static bool ContainsColumn(this DataRow @this, string columnName)
        {
            return @this.Table.Columns.Contains(columnName);
        }

        public static T FieldValue<T>(this DataRow @this, string columnName, T defaultValue = default)
        {
            return @this._FieldValue(columnName, _rowVersions, defaultValue);
        }
        
        public static T FieldValueOriginal<T>(this DataRow @this, string columnName, T defaultValue = default)
        {
            return @this._FieldValue(columnName, _rowVersionsOriginal, defaultValue);
        }
        
        private static T _FieldValue<T>(this DataRow @this, 
                                        string columnName, 
                                        DataRowVersion[] versionSequenceToTry, 
                                        T defaultValue = default)
        {
            var result = defaultValue;
            if( @this is null 
             || !@this.Table.Columns.Contains(columnName) )
                return result;

            // The first version the row holds wins. If it holds none, FirstOrDefault yields the
            // enum's zero default, which is none of the listed versions.
            var rowVersion = versionSequenceToTry.FirstOrDefault(@this.HasVersion);
            if( rowVersion is 0U )
                return result;

            var value = @this[columnName, rowVersion];
            if( value is null || value == DBNull.Value )
                return result;
            try
            {
                // A failed cast leaves the default in place, so a column holding a boxed int read
                // as long gives defaultValue.
                result = (T)value;
            }
            catch( Exception )
            {
            }
            return result;
        }

        public static DataRow FindByPrimaryKey(this DataSet me, object primaryKey)
        {
            return me.FindByPrimaryKey(new object[] { primaryKey });
        }

        public static DataRow FindByPrimaryKey(this DataSet me, object[] primaryKey)
        {
            DataRow result = null;
            // The result comes from the first table whose key passes ValidatePrimaryKey, and it is
            // null when no table passes.
            if( me is not null && primaryKey is not null )
                result = me.Tables
                           .Cast<DataTable>()
                           .Where(x => x.ValidatePrimaryKey(primaryKey))
                           .Select(x => x.Rows)
                           .Select(x => x.Find(primaryKey))
                           .FirstOrDefault();
            return result;
        }

        public static bool ValidatePrimaryKey(this DataTable me, object[] primaryKey)
        {
            // Types must match exactly, so an Int32 key column accepts 5 but rejects 5L.
            return me is not null 
                && primaryKey is not null 
                && me.PrimaryKey.Length == primaryKey.Length 
                && me.PrimaryKey
                     .Zip(primaryKey, (lhs, rhs) => new { Column = lhs, Key = rhs })
                     .All(x => x.Column.DataType == x.Key.GetType());
        }

        /// <summary>
        /// Current comes first; a deleted row has no Current version, so its Original value is read
        /// instead.
        /// </summary>
        private static readonly DataRowVersion[] _rowVersions = { 
            DataRowVersion.Current,
            DataRowVersion.Original,
            DataRowVersion.Proposed
        };

        /// <summary>
        /// Original comes first; an added row has no Original version, so its Current value is read
        /// instead.
        /// </summary>
        private static readonly DataRowVersion[] _rowVersionsOriginal = {
            DataRowVersion.Original,
            DataRowVersion.Current,
            DataRowVersion.Proposed
        };
    }
    
}
