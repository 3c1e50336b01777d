/*
 * Builds RefreshTablesData packets that tell the receiver to insert, update or delete rows of
 * named tables. A TableData holds an action, a table name and rows, and each row's column/value
 * pairs become one struct in DataList. GetDropTablesPacket sends Delete with an empty DataList for
 * each name. GetRefreshTablesPacket puts several tables into one packet. GetRefreshTablePackets
 * splits one table's rows into packets of bounded size. Each packet also names the method the
 * receiver should answer with.
 */
using System.Linq;
using System.Collections.Generic;

namespace RunModule
{
    internal static class TablesHelper
    {
        /// <summary>
        /// Item types of the tables: partitions and partition groups as in OrionObjectTypes.
        /// </summary>
        internal enum TableType
        {
            RZD = 2,
            INPUT_VD = 3,
            GROUPRZD = 17
        }

        internal class TableParam
        {
            internal string ColumnName { get; private set; }
            internal RPCValue Value { get; private set; }

            internal TableParam(string columnName, RPCValue value)
            {
                this.ColumnName = columnName;
                this.Value = value;
            }
        }

        /// <summary>
        /// Stores the given array or sequence as is, without copying it.
        /// </summary>
        internal class TableRaw
        {
            internal IEnumerable<TableParam> TableParams { get; private set; }

            internal TableRaw(IEnumerable<TableParam> tableParams)
            {
                this.TableParams = tableParams;
            }

            internal TableRaw(params TableParam[] tableParams)
            {
                this.TableParams = tableParams;
            }
        }

        internal class TableData
        {
            /// <summary>
            /// The packets send these members as their numeric values 0, 1 and 2 in the Action
            /// field.
            /// </summary>
            internal enum Actions
            {
                Insert,
                Update,
                Delete
            }

            internal Actions Action { get; private set; }
            internal string TableName { get; private set; }

            internal IEnumerable<TableRaw> Raws { get; private set; }

            internal TableData(Actions action, string tableName, IEnumerable<TableRaw> raws)
            {
                this.Action = action;
                this.TableName = tableName;
                this.Raws = raws;
            }

            /// <summary>
            /// Wraps a single row in a one-element list.
            /// </summary>
            internal TableData(Actions action, string tableName, TableRaw raw)
            {
                this.Action = action;
                this.TableName = tableName;
                this.Raws = new List<TableRaw> { raw };
            }
        }

        /// <summary>
        /// Each name yields a Delete entry with an empty DataList, answered via DropTablesResult.
        /// Passing no names gives an empty TableList.
        /// </summary>
        internal static OrionPacket GetDropTablesPacket(params string[] tablesName)
        {
            return new OrionPacket("RefreshTablesData", true, new[]
            {
                new RPCStruct(new[]
                {
                    new RPCMember("MethodNameForAnswer", new RPCString("DropTablesResult")),
                    new RPCMember("TableList", new RPCArray(tablesName.Select(name => new RPCStruct(new []
                    {
                        new RPCMember("DataList", new RPCArray()),
                        new RPCMember("Action", new RPCInt((int)TableData.Actions.Delete)),
                        new RPCMember("TableName", new RPCString(name))
                    })))),
                })
            });
        }

        /// <summary>
        /// All tables and rows go into one packet, so its size grows with the total row count; the
        /// answer comes via RefreshTablesResult.
        /// </summary>
        internal static OrionPacket GetRefreshTablesPacket(params TableData[] tablesData)
        {
            return new OrionPacket("RefreshTablesData", true, new[]
            {
                new RPCStruct(new[]
                {
                    new RPCMember("MethodNameForAnswer", new RPCString("RefreshTablesResult")),
                    new RPCMember("TableList", new RPCArray(tablesData.Select(data => new RPCStruct(new []
                    {
                        new RPCMember("DataList", new RPCArray(data.Raws.Select(raw => new RPCStruct(raw.TableParams.Select(param => new RPCMember(param.ColumnName, param.Value)))))),
                        new RPCMember("Action", new RPCInt((int)data.Action)),
                        new RPCMember("TableName", new RPCString(data.TableName))
                    })))),
                })
            });
        }

        internal static List<OrionPacket> GetRefreshTablePackets(int maxRowsInPacket, TableData tableData)
        {
            // Zero would keep the loop below from ever advancing, and a negative count would make
            // GetRange throw, so both are rejected here.
            if (maxRowsInPacket < 1)
            {
                throw new System.ArgumentException("Invalid `div` rows!");
            }

            var packets = new List<OrionPacket>();
            // The rows are materialized once so that GetRange can slice them by index.
            var raws = tableData.Raws.ToList();
            // A table with no rows gives an empty list and therefore no packets.
            for (int i = 0; i < raws.Count; i += maxRowsInPacket)
            {
                // The last slice takes only what remains. With 250 rows and a limit of 100, slices
                // start at 0, 100 and 200 with counts 100, 100 and 50.
                var div = raws.GetRange(i, System.Math.Min(maxRowsInPacket, raws.Count - i));
                // The answer method name carries the table name and the half-open row range, such
                // as 200-250 for the last slice above, so it differs for each slice.
                packets.Add(new OrionPacket("RefreshTablesData", true, new[]
                {
                    new RPCStruct(new[]
                    {
                        new RPCMember("MethodNameForAnswer", new RPCString($"Refresh table {tableData.TableName} ({i}-{i + div.Count})")),
                        new RPCMember("TableList", new RPCArray(new[]
                        {
                            new RPCStruct(new[]
                            {
                                new RPCMember("DataList", new RPCArray(div.Select(raw => new RPCStruct(raw.TableParams.Select(param => new RPCMember(param.ColumnName, param.Value)))))),
                                new RPCMember("Action", new RPCInt((int)tableData.Action)),
                                new RPCMember("TableName", new RPCString(tableData.TableName))
                            })
                        })),
                    })
                }));
            }
            return packets;
        }
    }
}
