/*
 * Turns a deserialized configuration into a flat, depth-first stream of unit-tree nodes, each
 * paired with the Uid of its parent. The public extension walks serial lines first and network
 * groups second, building a ZARYA_LINE unit for each under the root. The two createController
 * overloads build controller units under each line, and constructChildren builds sensor, relay,
 * lamp and group units under each controller. A parent is always constructed and yielded before
 * its children, so a consumer can attach units in the order it receives them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Extensions.Localization;

using dralaria.driver.zarya.module.api;
using dralaria.driver.zarya.module.api.model;

using dralaria.lib.driver;

using dralaria.primitives.poco.interfaces;


namespace dralaria.driver.zarya.module.service
{
    internal static class ConfigReader
    {
        /// <summary>
        /// Nothing is built until the result is enumerated, and stopping early leaves later lines
        /// unbuilt. The localizer only supplies the type label stored on each line unit.
        /// </summary>
        internal static async IAsyncEnumerable<(string, IUnit)> ConstructUnits(this ZaryaConfiguration config, IStringLocalizer localizer, IUnit root, IUnitConstructor constructor)
        {
            foreach(Line line in config.Lines.Line)
            {
                // Line units keep the address and id from the configuration, plus a localized
                // label that tells serial lines from network lines.
                IUnit lineUnit = await constructor.Construct(root.Uid, "ZARYA_LINE", line.Name, new Dictionary<string, object>(){
                    {"address", line.Addr},
                    {"zarya_id", line.ID},
                    {"zarya_line_type", localizer["rs_line"].Value},
                }, root);
                // This is yielded before any of its controllers, whose Uid pairs refer to this
                // unit.
                yield return (root.Uid, lineUnit);

                await foreach((string, IUnit) unit in createController(line, lineUnit, constructor))
                    yield return unit;
            }

            foreach(NetGroup netGroup in config.NetGroups.NetGroup)
            {
                // Network groups reuse the same unit type as serial lines, and only the localized
                // label differs.
                IUnit lineUnit = await constructor.Construct(root.Uid, "ZARYA_LINE", netGroup.Name, new Dictionary<string, object>(){
                    {"address", netGroup.Addr},
                    {"zarya_id", netGroup.ID},
                    {"zarya_line_type", localizer["net_line"].Value},
                }, root);
                yield return (root.Uid, lineUnit);

                await foreach((string, IUnit) unit in createController(netGroup, lineUnit, constructor))
                    yield return unit;
            }
        }


        /// <summary>
        /// Yields each controller paired with the line's Uid, then that controller's children
        /// paired with the controller's Uid. For example, a line with two controllers that each
        /// have one input yields controller, sensor, controller, sensor.
        /// </summary>
        private static async IAsyncEnumerable<(string, IUnit)> createController(Line line, IUnit parent, IUnitConstructor constructor)
        {
            foreach(Controller cntr in line.Controllers.Controller)
            {
                IUnit controllerUnit = await constructor.Construct(parent.Uid, "ZARYA_KLS", cntr.Name, new Dictionary<string, object>(){
                    {"address", cntr.Addr},
                    {"zarya_id", cntr.ID},
                }, parent);

                yield return (parent.Uid, controllerUnit);

                // constructChildren yields bare units, so the controller's Uid is added here as
                // the parent key.
                await foreach(IUnit unit in ConfigReader.constructChildren(cntr, controllerUnit, constructor))
                    yield return (controllerUnit.Uid, unit);
            }
        }


        /// <summary>
        /// Reads the controllers of a network group and otherwise matches the Line overload.
        /// </summary>
        private static async IAsyncEnumerable<(string, IUnit)> createController(NetGroup netGroup, IUnit parent, IUnitConstructor constructor)
        {
            foreach(Controller cntr in netGroup.Controllers.Controller)
            {
                IUnit controllerUnit = await constructor.Construct(parent.Uid, "ZARYA_KLS", cntr.Name, new Dictionary<string, object>(){
                    {"address", cntr.Addr},
                    {"zarya_id", cntr.ID},
                }, parent);

                yield return (parent.Uid, controllerUnit);

                await foreach(IUnit unit in ConfigReader.constructChildren(cntr, controllerUnit, constructor))
                    yield return (controllerUnit.Uid, unit);
            }
        }


        /// <summary>
        /// Children come out in a fixed order: all inputs, then outputs, then lanterns, then
        /// lantern groups, each built with the controller as parent.
        /// </summary>
        private static async IAsyncEnumerable<IUnit> constructChildren(Controller cntr, IUnit parent, IUnitConstructor constructor)
        {
            foreach(Input input in cntr.Inputs.Input)
            {
                 yield return await constructor.Construct(parent.Uid, "ZARYA_SENSOR", input.Name, new Dictionary<string, object>(){
                    {"address", input.Addr},
                    {"zarya_id", input.ID}
                }, parent);
            }

            foreach(Output output in cntr.Outputs.Output)
            {
                yield return await constructor.Construct(parent.Uid, "ZARYA_RELAY", output.Name, new Dictionary<string, object>(){
                    {"address", output.Addr},
                    {"zarya_id", output.ID}
                }, parent);
            }

            foreach(Lantern lantern in cntr.Lanterns.Lantern)
            {
                yield return await constructor.Construct(parent.Uid, "ZARYA_LAMP", lantern.Name, new Dictionary<string, object>(){
                    {"address", lantern.Addr},
                    {"zarya_id", lantern.ID}
                }, parent);
            }

            foreach(LanternGroup lanternGroup in cntr.LanternGroups.LanternGroup)
            {
                yield return await constructor.Construct(parent.Uid, "ZARYA_GROUP", lanternGroup.Name, new Dictionary<string, object>(){
                    {"address", lanternGroup.Addr},
                    {"zarya_id", lanternGroup.ID}
                }, parent);
            }
        }
    }
}
