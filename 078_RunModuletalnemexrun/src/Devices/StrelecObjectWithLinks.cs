/*
 * Base for objects that carry a list of linked objects as (type, id) pairs read from the LINKS
 * parameters. The base init or parameter handler runs first. Then the list is rebuilt from scratch
 * from LINKS.type.count indexed entries.
 */
using DRAREREX.Misc;
using dralaria.primitives.consts;
using System.Collections.Concurrent;
using System;

namespace RunModule.talnemex_run.Devices
{
    /// <summary>
    /// Объект со связанными объектами
    /// </summary>
    class StrelecObjectWithLinks : StrelecObject
    {
        internal BlockingCollection<Tuple<string, string>> Links { get; private set; }

        internal StrelecObjectWithLinks(Msg message, UnitType unitType) : base(message, unitType)
        {
            Links = new BlockingCollection<Tuple<string, string>>();
        }

        protected override void onInit(Msg msg)
        {
            base.onInit(msg);
            setParams(msg);
        }
        protected override void onSetParams(Msg oldParams)
        {
            base.onSetParams(oldParams);
            setParams(DrarerexParams);
        }

        void setParams(Msg msg)
        {
            // Replacing the collection instead of adding to it keeps a parameter change from
            // leaving old links behind; a count of zero yields an empty list.
            Links = new BlockingCollection<Tuple<string, string>>();
            var count = msg.GetParamAsInt32("LINKS.type.count");
            for (int i = 0; i < count; i++)
            {
                var type = msg.GetParam($"LINKS.type.{i}");
                var id = msg.GetParam($"LINKS.id.{i}");
                Links.Add(Tuple.Create(type, id));
            }
        }
    }
}
