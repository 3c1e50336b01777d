/*
 * A reader under a device that turns its PARTS and GROUPS parameter lists into access point table
 * rows.
 */
using System.Collections.Generic;
using System.Linq;
using DRAREREX.Misc;
using Microsoft.Extensions.Logging;
using dralaria.primitives.consts;

namespace RunModule
{
    internal class Reader : DeviceChild
    {
        internal Reader(Msg message, ILogger logger)
            : base(message, logger)
        {
        }

        internal override DeviceListParser.ChildType OrionType => DeviceListParser.ChildType.Reader;

        internal override List<TablesHelper.TableRaw> GetRdrAccessPointTableRaws()
        {
            var result = new List<TablesHelper.TableRaw>();
            // Partitions named in the PARTS parameter are resolved against all partitions under
            // the root. Each match gives one row with MODE 2.
            var partitions = Utils.ParseSyncLib(DrarerexParams,
                GetParent<OrionRoot>().FindAllChildren<Partition>(c => true, false), "PARTS", "type", "id");
            // Every row gets a new ID from FakeIDGenerator, one call per row. READERID is this
            // reader's OrionID, which PultReader overrides.
            result.AddRange(partitions.Select(p => new TablesHelper.TableRaw(new List<TablesHelper.TableParam> {
                new TablesHelper.TableParam("ID", new RPCInt(FakeIDGenerator.GetNextID())),
                new TablesHelper.TableParam("READERID", new RPCInt(OrionID)),
                new TablesHelper.TableParam("ACCESSPOINTID", new RPCInt(p.OrionID)),
                new TablesHelper.TableParam("ACCESSMODE", new RPCInt(3)),
                new TablesHelper.TableParam("MODE", new RPCInt(2)) })));

            // Group rows follow the partition rows and differ only in their source list and MODE
            // 17. When both lists are empty, the result is empty.
            var groups = Utils.ParseSyncLib(DrarerexParams,
                GetParent<OrionRoot>().FindAllChildren<Group>(c => true, false), "GROUPS", "type", "id");
            result.AddRange(groups.Select(g => new TablesHelper.TableRaw(new List<TablesHelper.TableParam> {
                new TablesHelper.TableParam("ID", new RPCInt(FakeIDGenerator.GetNextID())),
                new TablesHelper.TableParam("READERID", new RPCInt(OrionID)),
                new TablesHelper.TableParam("ACCESSPOINTID", new RPCInt(g.OrionID)),
                new TablesHelper.TableParam("ACCESSMODE", new RPCInt(3)),
                new TablesHelper.TableParam("MODE", new RPCInt(17)) })));
            return result;
        }


        public override UnitType Type => UnitType.Reader;
    }
}
